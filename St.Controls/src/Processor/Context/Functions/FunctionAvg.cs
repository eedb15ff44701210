using St.Controls.Processor.Visitor;

namespace St.Controls.Processor.Context.Functions
{
	/// <summary>
	/// Provides functionality for avg sql function
	/// </summary>
	internal sealed class FunctionAvg : IFunctionDescription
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
				return "avg";
			}
		}

		/// <summary>
		/// Invokes function
		/// </summary>
		/// <param name="arguments">Function arguments</param>
		/// <returns>Function return value</returns>
		public double? Invoke(params double?[] arguments)
		{
			// Nulls are skipped in both the sum and the count: (2, null, 4) gives 6 / 2 = 3.
			if (arguments == null)
				return null;
			int num = 0;
			double? res = null;
			foreach (double? v in arguments)
			{
				if (v != null)
				{
					num++;
					if (res == null)
					{
						res = v;
					}
					else
					{
						res = res + v.Value;
					}
				}
			}
			// An empty array or all-null arguments give null, not zero.
			if (num == 0)
				return null;
			return res / num;
		}
	}
}
