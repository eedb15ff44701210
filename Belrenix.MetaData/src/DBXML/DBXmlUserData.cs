/*
 * Stores XmlUserData reports in SQL Server instead of plain files. Each report is one s_report row
 * keyed by form, object, year and period, with the XML kept in the content column. Reading and
 * saving locate the row with FindReport, open a DBFileStream over its content and hand that stream
 * to the base XML code through a DBXmlSurrogateContext. The _isSaved, _savedYear and _savedPeriod
 * fields record which row this object came from. Because of them, saving after the year or period
 * has changed moves that row to the new period instead of adding a second row.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System.IO;
using Belrenix.Common;
using Belrenix.DB.DBFiles;

namespace Belrenix.MetaData.DBXML
{
    public class DBXmlUserData : XML.XmlUserData
    {
        /// <summary>
        /// Set after a successful read or save. Together with the two fields below, it identifies
        /// the row the data currently lives in.
        /// </summary>
        private bool _isSaved;
        private int _savedYear;
        private int _savedPeriod;

        public bool IsSaved
        {
            get { return _isSaved; }
        }

        public DBXmlUserData(ISession session)
            : base(session)
        {
        }

        public DBXmlUserData(ISession session, bool readOnly)
            : base(session, readOnly)
        {
        }

        private long FormCode
        {
            get
            {
                return Form.Kod;
            }
        }

        /// <summary>
        /// Looks up the row for this form and object at the given year and period, returning its
        /// text pointer, content length, compression and status. When no row matches, the outputs
        /// are null, 0, 0 and status 1, and the method returns false.
        /// </summary>
        private bool FindReport(IDBContext context, short god, short mes, out byte[] pointer, out int fileLength, out byte compression, out byte status)
        {
            using (SqlCommand command = new SqlCommand()) 
            {                
                command.Connection = (SqlConnection)context.Connection;
                command.Transaction = (SqlTransaction)context.Transaction;
                // TEXTPTR and DATALENGTH give the pointer and the byte length that DBFileStream
                // needs to read or write the content column in place.
                command.CommandText = "select god,mes,compression,status,TEXTPTR(content) as pointer,DATALENGTH(content) as fileLength from s_report where okpo=@OKPO and form=@FORM and god=@GOD and mes=@MES";
                command.Parameters.AddWithValue("@FORM", FormCode);
                command.Parameters.AddWithValue("@OKPO", Obj);
                command.Parameters.AddWithValue("@GOD", god);
                command.Parameters.AddWithValue("@MES", mes);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        compression = (Byte)reader["compression"];
                        pointer = (Byte[])reader["pointer"];
                        fileLength = (Int32)reader["fileLength"];
                        status = (Byte)reader["status"];
                        return true;
                    }
                }
            }            
            
            pointer = null;
            fileLength = 0;
            compression = 0;
            status = (byte)1;
            return false;
        }

        /// <summary>
        /// A zero Year, or data that has not yet been saved, always counts as a change; otherwise
        /// only a year that differs from the saved one does. IsChangePeriod applies the same rule
        /// to the period.
        /// </summary>
        public override bool IsChangeYear(Int32 year) 
        {
            if (Year == 0) return true;
            return (!_isSaved || year != _savedYear);
        }

        public override bool IsChangePeriod(Int32 period)
        {
            if (Period == 0) return true;
            return (!_isSaved || period != _savedPeriod);
        }

        public override void ReadData(IContext context)
        {
            short god = (short)Year;
            short mes = (short)Period;

            byte[] pointer;
            int fileLength;
            byte compression;
            byte status;

            IDBContext dbc = context as IDBContext;
            // When the context is not an IDBContext or no row exists for this year and period,
            // nothing is loaded, but the form is still marked as read.
            if (dbc != null && FindReport(dbc, god, mes, out pointer, out fileLength, out compression, out status))
            {
                // The stream is opened for reading, outside any transaction, using the compression
                // stored on the row.
                using (DBFileStream fs = new DBFileStream((SqlConnection)dbc.Connection, null,
                    FileAccess.Read,
                    compression,
                    "s_report",
                    "content",
                    pointer,
                    fileLength))
                {
                    using (DBXmlSurrogateContext dbxmlContext = new DBXmlSurrogateContext(context))
                    {
                        dbxmlContext.SetFile(fs);
                        base.ReadData(dbxmlContext);

                        // A stored status of 0 or 2 leaves the data editable; any other status
                        // makes it read-only.
                        if (status == (byte)0 || status == (byte)2)
                            _readOnly = false;
                        else
                            _readOnly = true;

                        _isSaved = true;
                        _savedYear = Year;
                        _savedPeriod = Period;
                    }
                }
            }
            m_FormRead = true;
        }

        public override void SaveData(IContext context, XmlDocument xdoc)
        {
            IDBContext dbc = context as IDBContext;
            if (dbc != null)
            {
                short god = (short)Year;
                short mes = (short)Period;

                // Every lookup and write below runs in this transaction, and each refusal rolls it
                // back before throwing.
                IDbTransaction dbTransaction = dbc.BeginTransaction();

                byte[] findPointer;
                int findFileLength;
                byte findCompression;
                byte findStatus;

                // After the year or period has changed, the new period must not already have a
                // row. The lookup then goes back to the saved period, so the existing row is found
                // and later moved. Example: data saved for period 3, Period now 4, and no row for
                // period 4: the row for period 3 is rewritten and its mes is set to 4.
                if (_isSaved)
                {
                    if (Year != _savedYear || Period != _savedPeriod)
                    {
                        if (FindReport(dbc, god, mes, out findPointer, out findFileLength, out findCompression, out findStatus))
                        {
                            dbc.Rollback();
                            throw new MetaDataEngineException("Отчет за указанный период уже существует");
                        }
                    }
                    
                    god = (short)_savedYear;
                    mes = (short)_savedPeriod;
                    
                }

                short newGod = (short)Year;
                short newMes = (short)Period;

                // Saving with an explicit document stores status 1, and saving without one stores
                // 0. A stored status of 1 blocks any later save of that row.
                byte status = (xdoc != null) ? (byte)1 : (byte)0;

                bool fileExists = FindReport(dbc, god, mes, out findPointer, out findFileLength, out findCompression, out findStatus);

                if (fileExists && findStatus == (byte)1)
                {
                    dbc.Rollback();
                    throw new MetaDataEngineException("Отчет уже отправлен");
                }

                // A new row is inserted with a one-byte placeholder content so that TEXTPTR
                // returns a pointer the stream can write through. New rows always use compression
                // 1. The SELECT matches status and compression as well as the key when it fetches
                // that pointer.
                if (!fileExists)
                {
                    findCompression = 1;

                    //insert
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = (SqlConnection)dbc.Connection;
                        command.Transaction = (SqlTransaction)dbTransaction;
                        command.CommandText = " set @DTM=getdate(); \r\n" +
                            "insert into [s_report]([form],[okpo],[god],[mes],[compression],[status],[dt],[content]) \r\n" +
                            "values(@FORM,@OKPO,@GOD,@MES,@COMPRESSION,@STATUS,@DTM,0X0)\r\n" +
                            "select @POINTER=TEXTPTR(content),@LENGTH=DATALENGTH(content) from s_report where form=@FORM and okpo=@OKPO and god=@GOD and mes=@MES and status=@STATUS and compression=@COMPRESSION";

                        command.Parameters.AddWithValue("@FORM", FormCode);
                        command.Parameters.AddWithValue("@OKPO", Obj);
                        command.Parameters.AddWithValue("@GOD", newGod);
                        command.Parameters.AddWithValue("@MES", newMes);
                        command.Parameters.AddWithValue("@COMPRESSION", findCompression);
                        command.Parameters.AddWithValue("@STATUS", status);

                        SqlParameter pPointer = command.Parameters.Add("@POINTER", SqlDbType.VarBinary, 16);
                        SqlParameter pLength = command.Parameters.Add("@LENGTH", SqlDbType.Int);
                        SqlParameter pDtm = command.Parameters.Add("@DTM", SqlDbType.DateTime);
                        pDtm.Direction = ParameterDirection.Output;
                        pPointer.Direction = ParameterDirection.Output;
                        pLength.Direction = ParameterDirection.Output;

                        command.ExecuteNonQuery();

                        findPointer = (byte[])pPointer.Value;
                        findFileLength = (int)pLength.Value;
                        // The server time from getdate() becomes the save time.
                        _savedTime = (DateTime) pDtm.Value;
                    }
                }

                // The content is written inside the transaction by the base XML writer, using the
                // pointer of the row that was found or just inserted.
                using (DBFileStream fs = new DBFileStream((SqlConnection)dbc.Connection, (SqlTransaction)dbTransaction,
                    FileAccess.Write, 
                    findCompression,
                    "s_report",
                    "content",
                    findPointer,
                    findFileLength))
                {
                    using (DBXmlSurrogateContext dbxmlContext = new DBXmlSurrogateContext(context))
                    {
                        dbxmlContext.SetFile(fs);
                        
                        base.SaveData(dbxmlContext, xdoc);
                    }
                }

                // An existing row gets its status and time updated and is moved to the new year
                // and period. It is located by the old values still held in god and mes.
                if (fileExists)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = (SqlConnection)dbc.Connection;
                        command.Transaction = (SqlTransaction)dbTransaction;
                        command.CommandText = " set @DTM=getdate(); \r\n" +
                            "update [s_report] set [status]=@STATUS, [dt]=@DTM,[god]=@NEWGOD, [mes]=@NEWMES where [form]=@FORM and [okpo]=@OKPO and [mes]=@MES and [god]=@GOD ";

                        command.Parameters.AddWithValue("@STATUS", status);
                        command.Parameters.AddWithValue("@MES", mes);
                        command.Parameters.AddWithValue("@GOD", god);
                        command.Parameters.AddWithValue("@NEWGOD", newGod);
                        command.Parameters.AddWithValue("@NEWMES", newMes);
                        command.Parameters.AddWithValue("@FORM", FormCode);
                        command.Parameters.AddWithValue("@OKPO", Obj);
                        SqlParameter pDtm = command.Parameters.Add("@DTM", SqlDbType.DateTime);
                        pDtm.Direction = ParameterDirection.Output;
                        
                        command.ExecuteNonQuery();

                        _savedTime = (DateTime) pDtm.Value ;
                    }                
                }

                _isSaved = true;
                // After a save with status 1 the data becomes read-only, which matches what
                // ReadData sets for such a row.
                if (status != (byte)0)
                    _readOnly = true;
                _savedYear = Year;
                _savedPeriod = Period;            
            }
        }

        /// <summary>
        /// The form's dictionary is fetched through a surrogate built over the given context, and
        /// the key is then looked up among the entries returned for value.
        /// </summary>
        public override bool CheckDicKey(IContext context, MetaCell cell, string key, string value)
        {
            using (DBXmlSurrogateContext dbxmlContext = new DBXmlSurrogateContext(context))
            {
                return Form.GetDictionary(dbxmlContext, cell, value).ContainsKey(key);
            }
        }
    }
}
