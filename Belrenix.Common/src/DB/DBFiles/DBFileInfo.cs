/*
 * Carries what is needed to reach a stored file: its connection, compression flag, text pointer
 * and length. Only code in the same assembly can create one or read the pointer.
 */
using System;
using System.Data;

namespace Belrenix.DB.DBFiles
{
    /// <summary>
    /// Summary description for DBFileInfo.
    /// </summary>
    public class DBFileInfo : IDisposable
    {
        bool _closed;
        string _dsc;
        byte[] _pointer;
        byte _compress;
        int _length;
        IDbConnection _con;

        internal DBFileInfo(IDbConnection con, byte compress, byte[] pointer, int length)
        {
            _con = con;
            _compress = compress;
            _pointer = pointer;
            _length = length;
            _closed = false;
        }

        /// <summary>
        /// True only when the stored flag equals 1; any other byte means the data is not
        /// compressed.
        /// </summary>
        public bool Compress { get { return _compress == 1; } }
        internal byte[] Pointer { get { return _pointer; } }
        public int Length { get { return _length; } }
        public IDbConnection Connection { get { return _con; } }

        public void Close()
        {
            if (_closed)
                return;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
