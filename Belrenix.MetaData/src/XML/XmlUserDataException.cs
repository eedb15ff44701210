/*
 * UserDataException that also carries an XmlLoadErrorType, read through Type; each constructor
 * stores it and passes any message and inner exception to the base.
 */
using System;

namespace Belrenix.MetaData.XML
{
	public class XmlUserDataException : UserDataException
	{
		#region Fields
		private XmlLoadErrorType _type;
		#endregion // Fields

		#region Properties
		public XmlLoadErrorType Type
		{
			get { return _type; }
		}
		#endregion // Properties

		#region Constructors
		public XmlUserDataException(XmlLoadErrorType type)
		{
			_type = type;
		}

		public XmlUserDataException(XmlLoadErrorType type, string message) : base(message)
		{
			_type = type;
		}

		public XmlUserDataException(XmlLoadErrorType type, string message, Exception innerException) : base(message, innerException)
		{
			_type = type;
		}
		#endregion // Constructors
	}
}
