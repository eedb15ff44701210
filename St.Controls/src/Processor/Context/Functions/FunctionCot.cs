/*
 * Registers cot as a non-aggregate, unprefixed function returning 1 / tan(x) for exactly one
 * non-null argument; at x = 0 the result is positive infinity, not null.
 */
using System;

namespace St.Controls.Processor.Context.Functions {
	internal sealed class FunctionCot : IFunctionDescription {
		#region Члены IFunctionDescription

		public string Prefix {
			get { return null; }
		}

		public string Name {
			get { return "cot"; }
		}

		public bool IsAggregate {
			get { return false; }
		}
		public double? Invoke(params double?[] arguments) {
			if (arguments == null || arguments.Length != 1)
				return null;
			var x = arguments[0];
			if (!x.HasValue)
				return null;
			return 1d / Math.Tan(x.Value);
		}

		#endregion
	}
}
