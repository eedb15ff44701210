/*
 * Maps one section record, whose fields are filled through DBBind, onto ISection. Rows, Columns
 * and Cells each build a new collection object on every access, scoped by the form id and this
 * section's code, so callers that need the same collection twice should keep the returned
 * instance.
 */
using Belrenix.Common.DB;
using System.Data;

namespace Belrenix.MetaData.DB
{
    /// <summary>
    /// Функции выборки данных из базы для секции.
    /// </summary>
    public class DBSection : DBObject, ISection
    {
        [DBBind]
        int _idf;

        [DBBind]
        string _code;

        [DBBind]
        long _sectionCode;

        [DBBind]
        string _name;

        [DBBind]
        int _nb;

        [DBBind]
        string _codeType;

        [DBBind]
        byte _gr_st;

        [DBBind]
        string _grv;

        [DBBind]
        string _fld;

        [DBBind]
        int _nt;

        public DBSection(Common.IContext context)
            : base(context)
        {
        }

        public DBSection(Common.IContext context, IDataRecord record)
            : base(context, record)
        {
        }

        #region ISection Members

        /// <summary>
        /// Code comes from the bound numeric section code, not from the string _code field.
        /// </summary>
        public long Code
        {
            get
            {
                return _sectionCode;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public int NB
        {
            get
            {
                return _nb;
            }
        }

        public IRowCollection Rows
        {
            get
            {
                // The form id goes to the constructor and the section code is set right after,
                // which limits the collection to this section.
                return new DBRowCollection(Context, _idf) { SectionCode = _sectionCode };
            }
        }

        public IColumnCollection Columns
        {
            get
            {
                return new DBColumnCollection(Context, _idf) { SectionCode = _sectionCode };
            }
        }

        public ICellCollection Cells
        {
            get
            {
                return new DBCellCollection(Context, _idf) { SectionCode = _sectionCode };
            }
        }
        /// <summary>
        /// Возвращает тип кода, T–Территория, O–Объект, B–Без привязки.
        /// </summary>
        public string CodeType
        {
            // Returned as stored, with no trimming and no check against the T, O and B values.
            get
            {
                return _codeType;
            }
        }

        #endregion
    }
}
