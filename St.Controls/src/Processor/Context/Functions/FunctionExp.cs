/*
 * Exponential under the name exp, with no prefix and not aggregate; Invoke returns null unless
 * given exactly one non-null argument, otherwise Math.Exp, so 1 gives about 2.718 and very large
 * inputs give infinity.
 */
using System;

namespace St.Controls.Processor.Context.Functions
{
    internal sealed class FunctionExp : IFunctionDescription
    {
        public string Prefix
        {
            get { return null; }
        }

        public string Name
        {
            get { return "exp"; }
        }

        public bool IsAggregate
        {
            get { return false; }
        }

        public double? Invoke(params double?[] arguments)
        {
            if (arguments == null || arguments.Length != 1)
            {
                return null;
            }

            double? power = arguments[0];
            if (!power.HasValue)
            {
                return null;
            }

            return Math.Exp(power.Value);
        }
    }
}
