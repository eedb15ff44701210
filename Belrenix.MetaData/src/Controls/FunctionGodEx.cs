/*
 * Registers as the non-aggregate function dbo.godex, which passes an integer offset taken from its
 * arguments to the shared FunctionGodX.Calc.
 */
using St.Controls;

namespace Belrenix.MetaData.Controls
{
	public class FunctionGodEx : IFunctionDescription
	{
		FunctionGodX _god;
		public FunctionGodEx (FunctionGodX god) {
			_god = god;
		}

		#region IFunctionDescription Members

		public double? Invoke(params double?[] arguments) {
			// Only the second argument is read. With fewer than two arguments, or a null there,
			// the offset is 0, and the cast truncates, so 2.7 gives 2 and -1.5 gives -1.
			double offset = 0;
			if (arguments != null && arguments.Length > 1) {
				double? argument = arguments[1];
				if (argument.HasValue) {
					offset = argument.Value;
				}
			}

			return _god.Calc((int)offset);
		}

		public bool IsAggregate {
			get { return false; }
		}

		public string Name {
			get { return "godex"; }
		}

		public string Prefix {
			get { return "dbo"; }
		}

		#endregion
	}
}
