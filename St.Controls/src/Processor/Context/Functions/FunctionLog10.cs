/*
 * Base-10 logarithm under the name log10, with no prefix and not aggregate; Invoke returns null
 * unless given exactly one non-null argument, otherwise Math.Log10, so 1000 gives 3, zero gives
 * negative infinity and negatives give NaN.
 */
using System;

namespace St.Controls.Processor.Context.Functions
{
    internal sealed class FunctionLog10 : IFunctionDescription
    {
        public string Prefix
        {
            get { return null; }
        }

        public string Name
        {
            get { return "log10"; }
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

            double? value = arguments[0];
            if (!value.HasValue)
            {
                return null;
            }

            return Math.Log10(value.Value);
        }
    }
}
