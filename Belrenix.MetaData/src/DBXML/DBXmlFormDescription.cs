/*
 * Describes one stored form. Bound fields give its code, name and date, plus the location,
 * compression and length of its stored content. Form parses that content into a MetaForm on first
 * use. Obj, OKUD, Idp_name and IDP all read through Form, so reading any of them triggers that
 * load.
 */
using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.DB.DBFiles;
using Belrenix.MetaData.XML;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;

namespace Belrenix.MetaData.DBXML
{
    public class DBXmlFormDescription : DBObject, IFormDescription
    {
        [DBBind]
        private long _form;
        [DBBind]
        private string _name;
        [DBBind]
        private byte[] _pointer;
        [DBBind]
        private byte _compression;
        [DBBind]
        private int _fileLength;
        [DBBind]
        private DateTime _dt;

        /// <summary>
        /// Дата документа.
        /// </summary>
        public DateTime Date
        {
            get { return _dt; }
        }

        public long FormCode
        {
            get { return _form; }
        }
        public string Name
        {
            get { return _name; }
        }

        public string Obj
        {
            get { return Form.Obj; }
        }

        public string OKUD
        {
            get { return Form.OKUD; }
        }

        public string Idp_name
        {
            get { return Form.IDPeriod; }
        }

        public int IDP
        {
            get { return Form.IDP; }
        }


        public DBXmlFormDescription(IContext context)
            : base(context)
        {
        }

        public DBXmlFormDescription(IContext context, IDataRecord record)
            : base(context, record)
        {
        }

        private MetaForm m_form;
        /// <summary>
        /// m_form is tested both before and inside the lock on this, so concurrent first readers
        /// parse the content only once.
        /// </summary>
        public MetaForm Form
        {
            get
            {
                if (m_form == null)
                {
                    lock (this)
                    {
                        if (m_form != null) return m_form;
                        XmlForm xmlForm;
                        // The context must be an IDBContext whose Connection is a SqlConnection,
                        // or the casts here throw.
                        using (DBFileStream fs = new DBFileStream((SqlConnection)((IDBContext)Context).Connection, null,
                            FileAccess.Read, _compression, "s_form", "content", _pointer, _fileLength))
                        using (XmlTextReader reader = new XmlTextReader(fs))
                        {
                            // ReadToFollowing skips ahead to the first metaForm element. If the
                            // content has none, m_form stays null and Form returns null.
                            if (reader.ReadToFollowing("metaForm"))
                            {
                                xmlForm = new XmlForm(reader,_dt);
                            }
                            else
                            {
                                xmlForm = null;
                            }
                        }
                        if (xmlForm != null)
                        {
                            MetaForm form = new MetaForm();
                            form.ReadData(xmlForm);
                            m_form = form;
                        }
                        // The pointer is cleared after every read attempt, whether or not a form
                        // was built.
                        _pointer = null;
                    }
                }
                return m_form;
            }
        }



    }
}
