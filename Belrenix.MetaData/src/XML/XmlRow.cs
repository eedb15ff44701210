/*
 * Represents a form row as read from or written to the XML form description: its code, type, grv,
 * name and cells. A row is built either by copying another IRow, with its cells copied into a new
 * XmlCellCollection, or from the current XML element. In the second case the attributes are read
 * before XmlCellCollection reads the cells from the same reader.
 */
using System;
using System.Xml;
using Belrenix.Common;
using Belrenix.Common.Xml;

namespace Belrenix.MetaData.XML
{
    internal class XmlRow : IRow
    {
        private XmlCellCollection _cells;

        public ICellCollection Cells
        {
            get { return this._cells; }
        }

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

        private string _grv;
        public string Grv
        {
            get { return this._grv; }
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

        public XmlRow(IRow row)
        {
            // A source row without cells keeps null cells, and Save then writes none.
            if (row.Cells != null)
                this._cells = new XmlCellCollection(row.Cells);
            else
                this._cells = null;
            this._code = row.Code;
            this._codeType = row.CodeType;
            this._grv = row.Grv;
            this._name = row.Name;
            this._nb = row.NB;
            this._sectionCode = row.SectionCode;
        }

        public XmlRow(XmlReader reader, long sectionCode)
        {
            this._code = reader.GetAttribute("code");
            this._codeType = reader.GetAttribute("type");
            this._grv = reader.GetAttribute("grv");
            this._name = reader.GetAttribute("name");
            // NB is fixed at 1 for rows read from XML and is not written by Save; the section code
            // comes from the caller.
            this._nb = 1;
            this._sectionCode = sectionCode;
            this._cells = new XmlCellCollection(reader, sectionCode);
        }

        public void Save(XmlWriter writer)
        {
            // The attributes must come before the cell content written by the collection; grv is
            // optional and written only when non-empty.
            writer.WriteAttributeString("code", this._code);
            writer.WriteAttributeString("type", this._codeType);
            if (!String.IsNullOrEmpty(this._grv))
                writer.WriteAttributeString("grv", this._grv);
            writer.WriteAttributeString("name", this._name);

            if (this._cells != null)
                this._cells.Save(writer);
        }
    }
}
