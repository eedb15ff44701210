using System;
using St.Controls.Processor.Visitor;

namespace St.Controls.Processor.Context.Functions
{
	/// <summary>
	/// Provides functionality for asin sql function
	/// </summary>
	internal sealed class FunctionAsin : IFunctionDescription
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
				return "asin";
			}
		}

		/// <summary>
		/// Invokes function
		/// </summary>
		/// <param name="arguments">Function arguments</param>
		/// <returns>Function return value</returns>
		public double? Invoke(params double?[] arguments)
		{
			// Any call with other than exactly one argument yields null rather than an error.
			if (arguments == null || arguments.Length != 1)
				return null;
			double? v = arguments[0];
			if (v == null)
				return null;
			// Inputs outside the range -1 to 1 give NaN from Math.Asin, not null.
			return Math.Asin(v.Value);
		}
	}
}
