/*
 * Tests whether a value matches a list expression whose items are separated by ';' or ','; a null,
 * empty or "*" expression matches anything. The numeric overload also accepts ranges written in
 * either order, while the string overload compares items exactly.
 */
using System;

namespace Belrenix.MetaData
{
	public sealed class ExprAnalyzer
	{
		public static bool CheckInclude(string expr, double val)
		{
			if (string.IsNullOrEmpty(expr))
				return true;
			if (expr == "*")
				return true;
			
			string[] values = expr.Split(';', ',');
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == null) continue;
				if (values[i].Trim() == "") continue;
				// Example: expr "1;5-3" with val 4: "1" fails, then "5-3" gives min 3 and max 5,
				// so it returns true. Items holding more than one '-' split into more than two
				// parts and are skipped.
				if (values[i].IndexOf('-') != -1)
				{
					string[] range = values[i].Split('-');
					if (range.Length == 2)
					{
						double from = Core.ParseDouble(range[0]);
						double to = Core.ParseDouble(range[1]);
						double min, max;
						if (from > to)
						{
							max = from;
							min = to;
						}
						else
						{
							max = to;
							min = from;
						}
						if (min <= val && val <= max)
							return true;
					}
				}
				else
				{
					double check = Core.ParseDouble( values[i] );
					if (check == val)
						return true;
				}
			}
			
			return false;
		}

		public static bool CheckInclude(string expr, string val)
		{
			if (string.IsNullOrEmpty(expr))
				return true;
			if (expr == "*")
				return true;
			
			string[] values = expr.Split(';', ',');
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == null) continue;
				if (values[i].Trim() == "") continue;
				// Items are not trimmed, so the item " a" does not match "a".
				if (values[i] == val)
					return true;
			}
			
			return false;
		}
	}
}
