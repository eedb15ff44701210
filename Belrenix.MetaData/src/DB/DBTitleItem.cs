using System.Data;

using Belrenix.Common;
using Belrenix.Common.DB;

namespace Belrenix.MetaData.DB
{
    /// <summary>
    /// Описывает одно поле титула формы
    /// </summary>
    internal class DBTitleItem : DBObject, ITitleItem
    {
        public string Name
        {
            get { return _name; }
        }

        public string Field
        {
            get { return _field; }
        }

        public string Table
        {
            get { return _table; }
        }

        public string Dictionary
        {
            get { return _dictionary; }
        }

        /// <summary>
        /// Создает экземпляр класса DBTitleItem
        /// </summary>
        /// <param name="context">Контекст, в котором создается объект</param>
        public DBTitleItem(IContext context):base(context)
        {
        }

        /// <summary>
        /// Создает экземпляр класса DBTitleItem
        /// </summary>
        /// <param name="context">Контекст, в котором создается объект</param>
        /// <param name="record">Данные для инициализации объекта</param>
        public DBTitleItem(IContext context, IDataRecord record)
            : base(context, record)
        {
        }

        /// <summary>
        /// Filled from the data record by the DBBind mapping in the base class; stays null when
        /// built from context alone.
        /// </summary>
        [DBBind]
        string _name = null;

        [DBBind]
        string _field = null;

        [DBBind]
        string _table = null;

        [DBBind]
        string _dictionary = null;
    }
}
