/*
 * Exception type for database API errors, carrying only a message.
 */
using System;

namespace Belrenix.Common.DB.API
{
    public class DBException : Exception
    {
        public DBException(string msg) : base(msg) {}
    }
}
