/*
 * Holds one cell's description: section, row, column, dictionary, format, input type, validation
 * type and validation text. It is built either by copying another ICell or by reading attributes
 * of the current XML element. Save writes the same attributes back, omitting the optional ones
 * that are empty or zero.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Belrenix.MetaData.XML
{
    class XmlCell: ICell
    {
        String _columnCode;
        public string ColumnCode
        {
            get { return _columnCode; }
            set { _columnCode = value; }
        }

        String _defVal;
        public string DefaultValue
        {
            get { return _defVal; }
            set { _defVal = value; }
        }

        String _dictionaryName;
        public string DictionaryName
        {
            get { return _dictionaryName; }
            set { _dictionaryName = value; }
        }

        String _format;
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        int _inputTypeCode;
        public int InputTypeCode
        {
            get { return _inputTypeCode; }
            set { _inputTypeCode = value; }
        }


        Int64 _rowCode;
        public long RowCode
        {
            get { return _rowCode; }
            set { _rowCode = value; }
        }

        Int64 _sectionCode;
        public long SectionCode
        {
            get { return _sectionCode; }
            set { _sectionCode = value; }
        }

        Int32 _vldTypeCode;
        public int ValidateTypeCode
        {
            get { return _vldTypeCode; }
            set { _vldTypeCode = value; }
        }

        String _vld;
        public string Validation
        {
            get { return _vld; }
            set { _vld = value; }
        }
        
        public XmlCell(ICell cell)
        {
            _sectionCode = cell.SectionCode;
            _rowCode = cell.RowCode;
            _columnCode = cell.ColumnCode;
            _dictionaryName = cell.DictionaryName;
            _format = cell.Format;
            _inputTypeCode = cell.InputTypeCode;
            _vldTypeCode = cell.ValidateTypeCode;
            _defVal = cell.DefaultValue;
            _vld = cell.Validation;
        }

        /// <summary>
        /// Reads attributes from the element the reader is positioned on. The section and row codes
        /// come from the caller, not from this element.
        /// </summary>
        public XmlCell(XmlReader reader,
            Int64 sectionCode, Int64 rowCode)
        {
            _sectionCode = sectionCode;
            _rowCode = rowCode;
            _columnCode = reader.GetAttribute("column");
            _dictionaryName = reader.GetAttribute("dic");
            _format = reader.GetAttribute("format");
            _defVal = reader.GetAttribute("default");

            // Both numbers are parsed with the invariant culture. When an attribute is missing or
            // not an integer, TryParse leaves 0, so inputType and vldType both end up 0.
            Int32.TryParse(reader.GetAttribute("inputType"),
          NumberStyles.Integer, CultureInfo.InvariantCulture, out _inputTypeCode);

            if (!Int32.TryParse(reader.GetAttribute("vldType"),
          NumberStyles.Integer, CultureInfo.InvariantCulture, out _vldTypeCode))
            {
                _vldTypeCode = 0;
            }
            _vld = reader.GetAttribute("vld");
        }

        /// <summary>
        /// Column, format and inputType are always written. dic, default and vld are written only
        /// when non-empty, and vldType only when non-zero. A cell with vldType 0 therefore has no
        /// such attribute, and reading it back gives 0 again.
        /// </summary>
        public void Save(XmlWriter writer)
        {
            writer.WriteAttributeString("column", _columnCode);
            if (!String.IsNullOrEmpty(_dictionaryName))
                writer.WriteAttributeString("dic", _dictionaryName);
            writer.WriteAttributeString("format", _format);
            if (!String.IsNullOrEmpty(_defVal))
                writer.WriteAttributeString("default", _defVal);
            writer.WriteAttributeString("inputType", _inputTypeCode.ToString());
            if (_vldTypeCode != 0)
                writer.WriteAttributeString("vldType", _vldTypeCode.ToString());
            if (!String.IsNullOrEmpty(_vld))
                writer.WriteAttributeString("vld", _vld);
        }
    }
}
