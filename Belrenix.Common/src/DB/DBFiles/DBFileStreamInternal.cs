/*
 * Moves a column's bytes in chunks of at most DBFiles.BufferLength using the SQL Server
 * text-pointer statements. Writes are collected in a buffer and sent with updatetext, while each
 * read issues one readtext. A stream is either read-only or write-only, fixed at construction.
 * _offset counts the bytes that have gone through in either direction and serves as the next
 * statement's offset and as Length and Position. One command is built lazily with the mode's
 * parameters and reused for every chunk until Close disposes it.
 */
using System;
using System.IO;
using System.Data.SqlClient;

namespace Belrenix.DB.DBFiles
{
    /// <summary>
    /// Summary description for DBFileStreamInternal.
    /// </summary>
    public class DBFileStreamInternal : Stream
    {
        /// <summary>
        /// Holds the pending write bytes, with _bufferoffset counting how many are filled. The
        /// count never exceeds the buffer length because Write flushes as soon as the buffer fills.
        /// </summary>
        byte[] _buffer = new byte[DBFiles.BufferLength];
        int _offset;
        /// <summary>
        /// Stays true until the first chunk is sent, and that chunk also deletes the old content.
        /// </summary>
        bool _firstWrite;
        SqlTransaction _transaction;
        SqlCommand _command;
        byte[] _pointer;
        string _table;
        string _field;
        bool _isWrite;
        int _bufferoffset;
        int _fileLength;
        SqlConnection _sqlConnection;

        SqlCommand Command
        {
            get
            {
                if (_command == null)
                {
                    _command = new SqlCommand();
                    _command.Connection = _sqlConnection;
                    _command.Transaction = _transaction;
                    if (_isWrite)
                    {
                        // Table and column names cannot be parameters, so they go into the text in
                        // brackets, with closing brackets doubled by QuoteName. Only the pointer,
                        // offsets, counts and data are parameters.
                        _command.CommandText = "updatetext [" + QuoteName(_table) + "].[" + QuoteName(_field) + "] @POINTER @OFFSET @DEL @BYTES";
                        _command.Parameters.Add("@DEL", System.Data.SqlDbType.Int);
                        _command.Parameters.Add("@BYTES", System.Data.SqlDbType.VarBinary, DBFiles.BufferLength);
                    }
                    else
                    {
                        _command.CommandText = "readtext [" + QuoteName(_table) + "].[" + QuoteName(_field) + "] @POINTER @OFFSET @COUNT holdlock";
                        _command.Parameters.Add("@COUNT", System.Data.SqlDbType.Int);
                    }
                    // The pointer is sent as binary(16) on every statement and never changes.
                    _command.Parameters.Add("@POINTER", System.Data.SqlDbType.Binary, 16).Value = _pointer;
                    _command.Parameters.Add("@OFFSET", System.Data.SqlDbType.Int);
                }
                return _command;
            }
        }

        static string QuoteName(string name)
        {
            // Inside brackets, a ] in a name must be written as ]]; a table named a]b becomes
            // [a]]b].
            return name == null ? null : name.Replace("]", "]]");
        }

        public DBFileStreamInternal(SqlConnection con, SqlTransaction trans, System.IO.FileAccess access, string table, string field, byte[] pointer, int fileLength)
        {
            _offset = 0;
            _pointer = pointer;
            _table = table;
            _field = field;
            _firstWrite = true;
            _transaction = trans;
            _sqlConnection = con;
            _fileLength = fileLength;

            // The single command is built for one mode only, so ReadWrite is refused.
            switch (access)
            {
                case System.IO.FileAccess.Read:
                    _isWrite = false;
                    break;

                case System.IO.FileAccess.Write:
                    _isWrite = true;
                    break;

                case System.IO.FileAccess.ReadWrite:
                    throw new System.IO.IOException("Cannot read and write DB file in same time");
            }
        }

        /// <summary>
        /// Example with the 8000-byte buffer: writing 12000 bytes fills and sends 8000, then keeps
        /// 4000 pending until a later fill, Flush or Close.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int avail = _buffer.Length - _bufferoffset;
                int length = Math.Min(count, avail);
                Array.Copy(buffer, offset, _buffer, _bufferoffset, length);
                _bufferoffset += length;
                offset += length;
                count -= length;

                if (length == avail)
                    Flush();
            }
        }

        public override bool CanRead { get { return !_isWrite; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return _isWrite; } }

        public override void Close()
        {
            // Sends any pending bytes. In read mode the buffer is never filled, so nothing is
            // sent.
            Flush();

            if (_command != null)
                _command.Dispose();
            
            base.Close();
        }

        /// <summary>
        /// Each chunk is written at _offset, and the first chunk also deletes _fileLength bytes
        /// there, replacing the old content. For example, rewriting a 5000-byte file with 20000
        /// bytes sends offset 0 deleting 5000, then offsets 8000 and 16000 deleting 0, ending with
        /// Length 20000.
        /// </summary>
        public override void Flush()
        {
            if (_bufferoffset > 0)
            {
                Command.Parameters["@OFFSET"].Value = _offset;
                Command.Parameters["@DEL"].Value = (_firstWrite ? _fileLength : 0);
                SqlParameter par = Command.Parameters["@BYTES"];
                // The whole buffer is passed as the value, and Size limits the bytes sent to the
                // filled part.
                par.Size = _bufferoffset;
                par.Value = _buffer;
                Command.ExecuteNonQuery();
                _offset += _bufferoffset;
                _firstWrite = false;
                _bufferoffset = 0;
            }
        }

        public override long Length { get { return _offset; } }
        public override long Position 
        {
            get
            {
                return _offset;
            }
            set
            {
                throw new NotSupportedException("DBFileInputStream not support setting Position");
            }
        }
 
        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            throw new NotSupportedException("DBFileInputStream not support method BeginRead");
        }

        public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            throw new NotSupportedException("DBFileInputStream not support method BeginWrite");
        }

        #region Stream members
        /// <summary>
        /// Each call runs one readtext at the current offset and returns what it produced, which
        /// may be fewer bytes than asked. Callers loop until 0 is returned.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            SqlParameter par = Command.Parameters["@COUNT"];
            Command.Parameters["@OFFSET"].Value = _offset;
            // Clamps the request to the remaining bytes: length 1000, offset 900 and a request of
            // 500 reads 100. At the end nothing is asked and 0 is returned.
            if (count + _offset > _fileLength)
                par.Value = _fileLength - _offset;
            else
                par.Value = count;
            if ((int)par.Value == 0)
                return 0;
            // ExecuteScalar yields the chunk as a byte array from the first column, and the
            // caller's buffer must have room for it at offset.
            byte[] chunk = (byte[])Command.ExecuteScalar();
            _offset += chunk.Length;
            chunk.CopyTo(buffer, offset);
            return chunk.Length;
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            throw new NotSupportedException("DBFileInputStream not support method Seek");
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException("DBFileInputStream not support method SetLength");
        }
        #endregion
    }
}
