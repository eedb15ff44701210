/*
 * Floor under the name floor, with no prefix and not aggregate; Invoke returns null unless given
 * exactly one non-null argument, otherwise Math.Floor rounds toward negative infinity, so 2.7
 * gives 2 and -2.3 gives -3.
 */
using System;

namespace St.Controls.Processor.Context.Functions
{
    internal sealed class FunctionFloor : IFunctionDescription
    {
        public string Prefix
        {
            get { return null; }
        }

        public string Name
        {
            get { return "floor"; }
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

            return Math.Floor(value.Value);
        }
    }
}
