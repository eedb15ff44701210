/*
 * Registers sin as a non-aggregate, unprefixed function; Invoke gives null unless passed exactly
 * one non-null argument, taken in radians, so 0 gives 0.
 */
using System;

namespace St.Controls.Processor.Context.Functions {
	internal sealed class FunctionSin : IFunctionDescription {
		#region Члены IFunctionDescription

		public string Prefix {
			get { return null; }
		}

		public string Name {
			get { return "sin"; }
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
			return Math.Sin(x.Value);
		}

		#endregion
	}
}
