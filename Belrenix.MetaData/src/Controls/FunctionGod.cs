/*
 * Exposes a non-aggregate function named god with prefix dbo that ignores its arguments and
 * returns the year from the control context's data.
 */
using St.Controls;

namespace Belrenix.MetaData.Controls
{
	/// <summary>
	/// Выводит год из данных.
	/// </summary>
	public class FunctionGod : IFunctionDescription
	{
		private ControlContext _context;

		public FunctionGod(ControlContext context)
		{
			_context = context;
		}

		public double? Invoke(params double?[] arguments)
		{
			return _context.Data.Year;
		}

		public bool IsAggregate
		{
			get { return false; }
		}

		public string Name
		{
			get { return "god"; }
		}

		public string Prefix
		{
			get { return "dbo"; }
		}
	}
}
