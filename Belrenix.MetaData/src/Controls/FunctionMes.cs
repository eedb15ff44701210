/*
 * Exposes the period of the context's user data as the non-aggregate function dbo.mes; any
 * arguments passed in are ignored.
 */
using St.Controls;

namespace Belrenix.MetaData.Controls
{
	public class FunctionMes : IFunctionDescription
	{
		ControlContext _context;
		public FunctionMes(ControlContext context) {
			_context = context;
		}

		#region IFunctionDescription Members

		public double? Invoke(params double?[] arguments) {
			return _context.Data.Period;
		}

		public bool IsAggregate {
			get { return false; }
		}

		public string Name {
			get { return "mes"; }
		}

		public string Prefix {
			get { return "dbo"; }
		}

		#endregion
	}
}
