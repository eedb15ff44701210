/*
 * Tangent under the name tan, with no prefix and not aggregate; Invoke returns null unless given
 * exactly one non-null argument, otherwise Math.Tan of radians, so π/4 gives about 1.
 */
using System;

namespace St.Controls.Processor.Context.Functions
{
    internal sealed class FunctionTan : IFunctionDescription
    {
        public string Prefix
        {
            get { return null; }
        }

        public string Name
        {
            get { return "tan"; }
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

            return Math.Tan(value.Value);
        }
    }
}
