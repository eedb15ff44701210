using System;
using St.Controls.Processor.Visitor;

namespace St.Controls.Processor.Context.Functions
{
	/// <summary>
	/// Provides functionality for ceiling sql function
	/// </summary>
	internal sealed class FunctionCeiling : IFunctionDescription
	{
		/// <summary>
		/// Gets function prefix
		/// </summary>
		public string Prefix
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Gets function type
		/// </summary>
		public bool IsAggregate
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets function name
		/// </summary>
		public string Name
		{
			get
			{
				return "ceiling";
			}
		}

		/// <summary>
		/// Invokes function
		/// </summary>
		/// <param name="arguments">Function arguments</param>
		/// <returns>Function return value</returns>
		public double? Invoke(params double?[] arguments)
		{
			if (arguments == null || arguments.Length != 1)
				return null;
			double? v = arguments[0];
			if (v == null)
				return null;
			// Round then step up: 2.3 rounds to 2, below 2.3, so gives 3; 2.7 rounds to 3 and
			// gives 3. Math.Round rounds halves to even, and 2.5 rounds to 2, which then becomes
			// 3.
			double value = Math.Round(v.Value);
			if (value < v.Value)
				return value + 1;
			return value;
		}
	}
}
