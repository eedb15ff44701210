using St.Controls.Processor.Visitor;

namespace St.Controls.Processor.Context.Functions
{
	/// <summary>
	/// Provides functionality for coalesce sql function
	/// </summary>
	internal sealed class FunctionCoalesce : IFunctionDescription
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
				return "coalesce";
			}
		}

		/// <summary>
		/// Invokes function
		/// </summary>
		/// <param name="arguments">Function arguments</param>
		/// <returns>Function return value</returns>
		public double? Invoke(params double?[] arguments)
		{
			// A null argument array yields null rather than throwing. Arguments are scanned left
			// to right, so the first non-null wins: coalesce(null, 3, 5) gives 3.
			if (arguments == null)
				return null;
			foreach (double? v in arguments)
			{
				if (v != null)
				{
					return v;
				}
			}
			// Returned when the array is empty or every argument is null.
			return null;
		}
	}
}
