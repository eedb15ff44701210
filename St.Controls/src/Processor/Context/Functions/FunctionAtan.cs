/*
 * Arc tangent under the name atan, with no prefix and not aggregate; Invoke returns null for a
 * null array, a count other than one or a null argument, otherwise Math.Atan in radians between
 * -π/2 and π/2.
 */
using System;

namespace St.Controls.Processor.Context.Functions
{
    internal sealed class FunctionAtan : IFunctionDescription
    {
        public string Prefix
        {
            get { return null; }
        }

        public string Name
        {
            get { return "atan"; }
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

            return Math.Atan(value.Value);
        }
    }
}
