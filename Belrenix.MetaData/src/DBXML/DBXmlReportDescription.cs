/*
 * Describes one report record taken from the database: form code, object, god, period, a status
 * byte with its name, and a date, all exposed read-only. The DBBind fields get their values
 * through the DBObject base: the second constructor passes it the IDataRecord, and the first
 * passes only the context.
 */
using System;
using System.Data;
using Belrenix.Common.DB;
using Belrenix.Common;

namespace Belrenix.MetaData.DBXML
{
    public class DBXmlReportDescription : DBObject
    {
        [DBBind]
        long _form;

        [DBBind]
        long _obj;

        [DBBind]
        short _god;

        [DBBind]
        short _period;

        [DBBind]
        byte _status;

        [DBBind]
        DateTime _dt;

        [DBBind]
        string _statusName;

        public long FormCode
        {
            get { return _form; }
        }

        public long Obj
        {
            get { return _obj; }
        }

        /// <summary>
        /// The short column is widened to int, so every stored value fits.
        /// </summary>
        public int God
        {
            get { return _god; }
        }

        public int Period
        {
            get { return _period; }
        }

        public byte Status
        {
            get { return _status; }
        }

        public DateTime Date
        {
            get { return _dt; }
        }

        public string StatusName
        {
            get { return _statusName; }
        }

        public DBXmlReportDescription(IContext context)
            : base(context)
        {
        }

        public DBXmlReportDescription(IContext context, IDataRecord record)
            : base(context, record)
        {
        }
    }
}
