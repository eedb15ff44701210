/*
 * Represents a form column as read from or written to the XML form description. A column is either
 * copied from another IColumn, with a separate XmlCell copy of its default cell, or read from the
 * current element's attributes plus an optional default-cell child. Save writes back the same
 * attributes and child.
 */
using System;
using System.Xml;
using Belrenix.Common;
using Belrenix.Common.Xml;

namespace Belrenix.MetaData.XML
{
    internal class XmlColumn : IColumn
    {
        private const string elementName = "default-cell";

        private string _code;
        public string Code
        {
            get { return this._code; }
        }

        private string _codeType;
        public string CodeType
        {
            get { return this._codeType; }
        }

        private XmlCell _defaultCell;
        public ICell DefaultCell
        {
            get { return this._defaultCell; }
        }

        private string _fld;
        public string Fld
        {
            get { return this._fld; }
        }

        private string _name;
        public string Name
        {
            get { return this._name; }
        }

        private int _nb;
        public int NB
        {
            get { return this._nb; }
        }

        private long _sectionCode;
        public long SectionCode
        {
            get { return this._sectionCode; }
        }

        public XmlColumn(IColumn column)
        {
            this._code = column.Code;
            this._codeType = column.CodeType;
            // A missing default cell stays null, so Save then leaves out the default-cell element.
            this._defaultCell = column.DefaultCell == null ? null : new XmlCell(column.DefaultCell);
            this._fld = column.Fld;
            this._name = column.Name;
            this._nb = column.NB;
            this._sectionCode = column.SectionCode;
        }

        public XmlColumn(XmlReader reader, long sectionCode)
        {
            this._sectionCode = sectionCode;
            this._code = reader.GetAttribute("code");
            this._codeType = reader.GetAttribute("type");
            this._fld = reader.GetAttribute("fld");
            this._name = reader.GetAttribute("name");

            // Columns read from XML always get NB 1. Save writes neither NB nor the section code,
            // which comes from the caller.
            this._nb = 1;

            // ReadToDescendant moves the reader onto the default-cell element, so the column's own
            // attributes must be read first; Skip then moves past that element.
            if (reader.ReadToDescendant(elementName)) {
                this._defaultCell = new XmlCell(reader, sectionCode, 0);
                reader.Skip();
            }
        }

        public void Save(XmlWriter writer)
        {
            // Attributes are written before the child element because XmlWriter rejects attributes
            // once element content has started; fld is written only when non-empty.
            writer.WriteAttributeString("code", this._code);
            writer.WriteAttributeString("type", this._codeType);
            if (!String.IsNullOrEmpty(_fld)) {
                writer.WriteAttributeString("fld", this._fld);
            }
            writer.WriteAttributeString("name", this._name);

            if (_defaultCell != null) {
                writer.WriteStartElement(elementName);
                _defaultCell.Save(writer);
                writer.WriteEndElement();
            }
        }
    }
}
