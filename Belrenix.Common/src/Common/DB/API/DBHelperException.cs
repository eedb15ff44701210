using System;

namespace Belrenix.Common.DB.API
{
	/// <summary>
	/// Summary description for DBHelperException.
	/// </summary>
	internal class DBHelperException : Exception
	{
        /// <summary>
        /// Raised for bad mapping XML or requests the helper cannot turn into a command.
        /// </summary>
        internal DBHelperException(string msg) : base(msg) {}
	}
}
