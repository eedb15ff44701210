/*
 * Registers atn2 as a non-aggregate function with no prefix. Invoke returns null unless given
 * exactly two non-null arguments, and passes the first as Y and the second as X to Math.Atan2, so
 * (1, 0) gives π/2.
 */
using System;

namespace St.Controls.Processor.Context.Functions {
	internal sealed class FunctionAtn2 : IFunctionDescription {
		#region Члены IFunctionDescription

		public string Prefix {
			get { return null; }
		}

		public string Name {
			get { return "atn2"; }
		}

		public bool IsAggregate {
			get { return false; }
		}
		public double? Invoke(params double?[] arguments) {
			if (arguments == null || arguments.Length != 2)
				return null;
			var x = arguments[0];
			if (!x.HasValue)
				return null;
			var y = arguments[1];
			if (!y.HasValue)
				return null;
			return Math.Atan2(x.Value, y.Value);
		}

		#endregion
	}
}
