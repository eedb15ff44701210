/*
 * Wraps a FunctionMesX as a non-aggregate SQL-style function named mesex under the dbo prefix.
 * Invoke passes its second argument to Calc as an integer offset.
 */
using St.Controls;

namespace Belrenix.MetaData.Controls
{
	public class FunctionMesEx : IFunctionDescription
	{
		#region Fields

		private FunctionMesX _mes;
		#endregion


		public FunctionMesEx(FunctionMesX mes)
		{
			_mes = mes;
		}

		#region IFunctionDescription Members

		public double? Invoke(params double?[] arguments)
		{
			// Only arguments[1] is read. A null array, a single argument or a null second value
			// gives offset 0, and the int cast drops any fraction, so 2.7 becomes 2.
			double offset = 0;
			if (arguments != null && arguments.Length > 1 && arguments[1].HasValue)
				offset = arguments[1].Value;
			return _mes.Calc((int)offset);
		}

		public bool IsAggregate
		{
			get { return false; }
		}

		public string Name
		{
			get { return "mesex"; }
		}

		public string Prefix
		{
			get { return "dbo"; }
		}

		#endregion
	}
}
