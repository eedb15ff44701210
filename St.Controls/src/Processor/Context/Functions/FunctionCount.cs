using St.Controls.Processor.Visitor;

namespace St.Controls.Processor.Context.Functions
{
	/// <summary>
	/// Provides functionality for count sql function
	/// </summary>
	internal sealed class FunctionCount : IFunctionDescription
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
				return true;
			}
		}

		/// <summary>
		/// Gets function name
		/// </summary>
		public string Name
		{
			get
			{
				return "count";
			}
		}

		/// <summary>
		/// Invokes function
		/// </summary>
		/// <param name="arguments">Function arguments</param>
		/// <returns>Function return value</returns>
		public double? Invoke(params double?[] arguments)
		{
			// Counts only non-null arguments; a null or empty array gives 0, never null.
			int num = 0;
			if (arguments == null)
				return num;
			foreach (double? v in arguments)
			{
				if (v != null)
				{
					num++;
				}
			}
			return num;
		}
	}
}
