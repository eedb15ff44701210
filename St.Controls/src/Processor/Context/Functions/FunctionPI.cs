/*
 * Constant pi under the name pi, with no prefix and not aggregate; Invoke ignores its arguments,
 * even a null array or extra values, and always returns Math.PI.
 */
using System;

namespace St.Controls.Processor.Context.Functions
{
    internal sealed class FunctionPI : IFunctionDescription
    {
        public string Prefix
        {
            get { return null; }
        }

        public string Name
        {
            get { return "pi"; }
        }

        public bool IsAggregate
        {
            get { return false; }
        }

        public double? Invoke(params double?[] arguments)
        {
            return Math.PI;
        }
    }
}
