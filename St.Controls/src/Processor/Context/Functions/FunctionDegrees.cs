/*
 * Registers degrees as a non-aggregate, unprefixed function that converts radians to degrees.
 */
using System;

namespace St.Controls.Processor.Context.Functions {
	internal sealed class FunctionDegrees : IFunctionDescription{
		#region Члены IFunctionDescription

		public string Prefix {
			get { return null; }
		}

		public string Name {
			get { return "degrees"; }
		}

		public bool IsAggregate {
			get{ return false; }
		}
		/// <summary>
		/// Converts radians to degrees, so -0.5 rad gives about -28.65.
		/// </summary>
		public double? Invoke(params double?[] arguments) {
			// Any argument count other than one, or a null argument, yields null instead of
			// throwing.
			if (arguments == null || arguments.Length != 1)
				return null;
			var x = arguments[0];
			if (!x.HasValue)
				return null;
			// π/π is exactly 1 in double arithmetic, so an input of Math.PI gives exactly 180.
			return x.Value / Math.PI * 180d;
		}

		#endregion
	}
}
