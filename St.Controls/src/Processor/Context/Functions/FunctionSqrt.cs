using System;
using St.Controls.Processor.Visitor;

namespace St.Controls.Processor.Context.Functions
{
	/// <summary>
	/// Provides functionality for sqrt sql function
	/// </summary>
	internal sealed class FunctionSqrt : IFunctionDescription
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
				return "sqrt";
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
			// Negative inputs give NaN from Math.Sqrt, not null.
			return Math.Sqrt(v.Value);
		}
	}
}
