/*
 * Exception that carries a numeric code and a stack string beside its message, and serializes both
 * so they survive formatter round trips.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace St.Signature {
	
	[Serializable()]
	public class SignatureException : System.Exception {

		/// <summary>
		/// Both fields keep their defaults of 0 and null when the parameterless constructor is
		/// used.
		/// </summary>
		private int _code;
		private string _stack;

		public SignatureException() : base() {
		}

		/// <summary>
		/// Reads the code under the key "_info", which is the key GetObjectData writes, so renaming
		/// it on only one side breaks deserialization.
		/// </summary>
		public SignatureException(SerializationInfo info, StreamingContext context) : base(info, context) {
			_code = info.GetInt32("_info");
			_stack = info.GetString("_stack");
		}

		public SignatureException(string message, int code, string stack) : base(message) {
			_code = code;
			_stack = stack;
		}

		public SignatureException(string message, int code, string stack, Exception innerException) : base(message, innerException) {
			_code = code;
			_stack = stack;
		}

		public int Code {
			get { return _code; }
		}

		public string Stack {
			get { return _stack; }
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("_info", _code);
			info.AddValue("_stack", _stack);
		}

	}
}
