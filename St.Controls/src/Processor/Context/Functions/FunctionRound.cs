/*
 * Rounding under the name round, with no prefix and not aggregate; Invoke returns null unless it
 * gets exactly two non-null values, the number and then the digit count.
 */
using System;

namespace St.Controls.Processor.Context.Functions
{
    internal sealed class FunctionRound : IFunctionDescription
    {
        public string Prefix
        {
            get { return null; }
        }

        public string Name
        {
            get { return "round"; }
        }

        public bool IsAggregate
        {
            get { return false; }
        }

        public double? Invoke(params double?[] arguments)
        {
            if (arguments == null || arguments.Length != 2)
            {
                return null;
            }

            double? number = arguments[0];
            if (!number.HasValue)
            {
                return null;
            }

            double? digits = arguments[1];
            if (!digits.HasValue)
            {
                return null;
            }

            // The cast truncates the digit count, so 2.9 means 2; Math.Round rounds midpoints to
            // even, so 2.5 with 0 digits gives 2, and throws for a count outside 0 to 15.
            return Math.Round(number.Value, (int)digits.Value);
        }
    }
}
