/*
 * Holds one cell definition, tying a section code, row code and column code to a dictionary name,
 * format, input and validation type codes, default value and validation text. Each backing field
 * carries DBBind. Every property setter writes only while the inherited CanEdit is true and
 * otherwise drops the assignment silently. A cell is either created empty from a context or built
 * from a data record that is passed to the base class.
 */
using System.Data;
using Belrenix.Common.DB;
using Belrenix.Common;

namespace Belrenix.MetaData.DB
{
    public class DBCell : DBObject, ICell
    {
        /// <summary>
        /// The properties below store nothing of their own; each reads and writes exactly one of
        /// these marked fields.
        /// </summary>
        [DBBind]
        int _idf;
        [DBBind]
        long _sectionCode;
        [DBBind]
        long _rowCode;
        [DBBind]
        string _columnCode;
        [DBBind]
        string _dictionaryName;
        [DBBind]
        string _format;
        [DBBind]
        int _inputTypeCode;
        [DBBind]
        int _vldTypeCode;
        [DBBind]
        string _defVal;
        [DBBind]
        string _vld;

        public long SectionCode
        {
            get
            {
                return _sectionCode;
            }
            set
            {
                // When CanEdit is false the setter returns without error, so a caller that must
                // know whether a write took effect has to check CanEdit itself; every setter in
                // this class follows the same pattern.
                if (CanEdit)
                {
                    _sectionCode = value;
                }
            }
        }

        public long RowCode
        {
            get
            {
                return _rowCode;
            }
            set
            {
                if (CanEdit)
                {
                    _rowCode = value;
                }
            }
        }

        public string ColumnCode
        {
            get
            {
                return _columnCode;
            }
            set
            {
                if (CanEdit)
                {
                    _columnCode = value;
                }
            }
        }

        public string DictionaryName
        {
            get
            {
                return _dictionaryName;
            }
            set
            {
                if (CanEdit)
                {
                    _dictionaryName = value;
                }
            }
        }

        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                if (CanEdit)
                {
                    _format = value;
                }
            }
        }

        public int InputTypeCode
        {
            get
            {
                return _inputTypeCode;
            }
            set
            {
                if (CanEdit)
                {
                    _inputTypeCode = value;
                }
            }
        }

        /// <summary>
        /// Exposed under a longer name than its field _vldTypeCode; DefaultValue and Validation
        /// likewise map to _defVal and _vld.
        /// </summary>
        public int ValidateTypeCode
        {
            get
            {
                return _vldTypeCode;
            }
            set
            {
                if (CanEdit)
                {
                    _vldTypeCode = value;
                }
            }
        }

        public string DefaultValue
        {
            get
            {
                return _defVal;
            }
            set
            {
                if (CanEdit)
                {
                    _defVal = value;
                }
            }
        }

        public string Validation
        {
            get
            {
                return _vld;
            }
            set
            {
                if (CanEdit)
                {
                    _vld = value;
                }
            }
        }

        /// <summary>
        /// Starts a cell with every field at its default, meaning zero codes and null strings,
        /// ready to be filled through the setters.
        /// </summary>
        public DBCell(IContext context)
            : base(context)
        { }

        /// <summary>
        /// Used for cells read from storage; the record goes to the base constructor unchanged.
        /// </summary>
        public DBCell(IContext context, IDataRecord record)
            : base(context, record)
        { }
    }
}
