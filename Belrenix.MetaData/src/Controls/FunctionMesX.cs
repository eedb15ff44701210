/*
 * Shifts the current period by an offset within a cycle as long as the largest key of the form's
 * MesCell dictionary, wrapping past either end; Invoke feeds Calc its first argument.
 */
using St.Controls;

namespace Belrenix.MetaData.Controls
{
	public class FunctionMesX : IFunctionDescription
	{
		private ControlContext _context;
		public FunctionMesX(ControlContext context)
		{
			_context = context;
		}

		public int Calc(int offset)
		{
			int period = _context.Data.Period;
			
			if (offset == 0) return period;
			
			IMetaDictionary dic = _context.Data.Form.GetDictionary(_context.Context,
				_context.Data.Form.MesCell,null);
			int keyCount = Tools.GetMaxDictionaryKey(dic); 
			
			// Worked example: period 11, 12 keys, offset 3 gives 14, wrapped to 2; period 1,
			// offset -2 gives -1, wrapped to 11.
			period += offset % keyCount;
			if (period < 1)
				period += keyCount;
			else if (period > keyCount)
				period -= keyCount;
			
			return period;
		}
		#region IFunctionDescription Members

		public double? Invoke(params double?[] arguments)
		{
			double offset = 0;
			if (arguments != null && arguments.Length > 0)
			{
				double? argument = arguments[0];
				if (argument.HasValue)
					offset = argument.Value;
			}

			return Calc((int)offset);
		}

		public bool IsAggregate
		{
			get	{return false;}
		}
		public string Name
		{
			get { return "mesx"; }
		}
		public string Prefix
		{
			get { return "dbo"; }
		}

		#endregion
	}
}
