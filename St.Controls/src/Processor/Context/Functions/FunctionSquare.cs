/*
 * Registers square as a non-aggregate, unprefixed function returning x times x for exactly one
 * non-null argument, so -3 gives 9; otherwise it returns null.
 */
namespace St.Controls.Processor.Context.Functions {
	internal sealed class FunctionSquare : IFunctionDescription {
		#region Члены IFunctionDescription

		public string Prefix {
			get { return null; }
		}

		public string Name {
			get { return "square"; }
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
			return x.Value * x.Value;
		}

		#endregion
	}
}
