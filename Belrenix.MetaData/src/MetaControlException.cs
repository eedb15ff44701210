/*
 * Exception carrying a message and a MetaControlExceptionStatus kept in a private field.
 */
using System;

namespace Belrenix.MetaData
{
	public class MetaControlException : Exception
	{
		private MetaControlExceptionStatus _status;

		public MetaControlException(string message, MetaControlExceptionStatus status) : base(message)
		{
			_status = status;
		}
	}
}
