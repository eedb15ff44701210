/*
 * Exposes a file stored in a SQL Server column as a forward-only Stream. DBFileStream wraps
 * DBFileStreamInternal, which moves the stored bytes in chunks. When compression is 1, it puts a
 * DeflateStream between the caller and the column, compressing on write and decompressing
 * otherwise. Seeking and setting the length are not supported.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Data.SqlClient;

namespace Belrenix.DB.DBFiles
{
    public static class DBFiles
    {
        /// <summary>
        /// Bytes sent or read in one text-pointer command.
        /// </summary>
        public const int BufferLength = 8000;
    }

    /// <summary>
    /// A file kept in a text or image column; compression 1 means the stored bytes are deflated.
    /// </summary>
    public class DBFileStream : Stream
    {
        Stream _inner;
        Stream _stream;

        public DBFileStream(SqlConnection con, SqlTransaction trans, FileAccess access, byte compression, string table, string field, byte[] pointer, int fileLength)
        {
            _inner = new DBFileStreamInternal(con, trans, access, table, field, pointer, fileLength);
            _stream = compression == 1
                ? new DeflateStream(_inner, access == FileAccess.Write ? CompressionMode.Compress : CompressionMode.Decompress)
                : _inner;
        }

        public override bool CanRead { get { return _stream.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return _stream.CanWrite; } }
        /// <summary>
        /// Length and Position report the column stream's offset, the count of stored bytes moved
        /// so far. For a deflated file this differs from the bytes the caller has read or written.
        /// </summary>
        public override long Length { get { return _inner.Length; } }

        public override long Position
        {
            get { return _inner.Position; }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _stream.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            _stream.Flush();
        }

        /// <summary>
        /// Closing twice is allowed: the compressor is closed before the column stream, once.
        /// </summary>
        public override void Close()
        {
            if (_stream != null)
            {
                // Closing the deflater first lets it push its last compressed block into the
                // column stream before that stream sends its final chunk. Without compression both
                // fields hold the same stream, so the second Close finds an empty buffer and sends
                // nothing.
                _stream.Close();
                _inner.Close();
                _stream = null;
            }
            base.Close();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
