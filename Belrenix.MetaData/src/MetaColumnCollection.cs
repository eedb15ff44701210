namespace Belrenix.MetaData
{
    /// <summary>
    /// Класс коллекции колонок раздела.
    /// </summary>
    public class MetaColumnCollection : InternalCollection<string, MetaColumn>
    {
        /// <summary>
        /// Создает новый экземпляр MetaColumnCollection.
        /// </summary>
        /// <param name="parent">раздел.</param>
        public MetaColumnCollection(MetaSection parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Добавляет колонку к коллекции.
        /// </summary>
        /// <param name="column">колонка.</param>
        /// <returns>элемент.</returns>
        public MetaColumn Add(IColumn column)
        {
            MetaColumn item = new MetaColumn(column.Code, _parent.Form);
            item.Set(column);
            Add(item.KodName, item);
            return item;
        }
		
        /// <summary>
        /// раздел.
        /// </summary>
        private MetaSection _parent;
    }
}
