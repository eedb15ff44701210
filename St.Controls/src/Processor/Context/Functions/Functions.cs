/*
 * Built-in functions the calculator can call by name. Each takes nullable double arguments and
 * returns null when it cannot produce a value. Max and min are flagged aggregate and skip null
 * arguments. The others check their argument count and return null on any null input, except
 * isnull, which substitutes its second argument.
 */
using System;

namespace St.Controls.Processor.Context.Functions {
    sealed class FunctionMax : IFunctionDescription {

        #region IFunctionDescription Members

        public string Prefix {
            get { return null; }
        }

        public string Name {
            get { return "max"; }
        }

        public bool IsAggregate {
            get { return true; }
        }

        /// <summary>
        /// Nulls are skipped, so max(3, null, 7) is 7. An empty array or all-null arguments give
        /// null, because result is never set.
        /// </summary>
        public double? Invoke(params double?[] arguments) {
            if (arguments == null)
                return null;
            double? result = null;
            foreach (var arg in arguments) {
                if (arg.HasValue) {
                    if (!result.HasValue || arg > result) {
                        result = arg;
                    }
                }
            }
            return result;
        }

        #endregion
    }

    sealed class FunctionPower : IFunctionDescription {

        #region IFunctionDescription Members

        public string Prefix {
            get { return null; }
        }

        public string Name {
            get { return "power"; }
        }

        public bool IsAggregate {
            get { return false; }
        }

        /// <summary>
        /// Exactly two arguments are needed; power(2, 3) gives 8. Math.Pow returns NaN instead of
        /// throwing for cases such as a negative base with a fractional exponent.
        /// </summary>
        public double? Invoke(params double?[] arguments) {
            if (arguments == null || arguments.Length != 2)
                return null;
            double? leftArg = arguments[0];
            if (leftArg == null)
                return null;
            double? rightArg = arguments[1];
            if (rightArg == null)
                return null;
            return Math.Pow(leftArg.Value, rightArg.Value);
        }

        #endregion
    }

    sealed class FunctionSign : IFunctionDescription {

        #region IFunctionDescription Members

        public string Prefix {
            get { return null; }
        }

        public string Name {
            get { return "sign"; }
        }

        public bool IsAggregate {
            get { return false; }
        }

        public double? Invoke(params double?[] arguments) {
            if (arguments == null || arguments.Length != 1)
                return null;
            double? arg = arguments[0];
            if (arg == null)
                return null;
            // The int from Math.Sign widens to double, so the result is -1, 0 or 1.
            return Math.Sign(arg.Value);
        }

        #endregion
    }

    sealed class FunctionAbs : IFunctionDescription {

        #region IFunctionDescription Members

        public string Prefix {
            get { return null; }
        }

        public string Name {
            get { return "abs"; }
        }

        public bool IsAggregate {
            get { return false; }
        }

        public double? Invoke(params double?[] arguments) {
            if (arguments == null || arguments.Length != 1)
                return null;
            double? arg = arguments[0];
            if (arg == null)
                return null;
            return Math.Abs(arg.Value);
        }

        #endregion
    }

    sealed class FunctionMin : IFunctionDescription {

        #region IFunctionDescription Members

        public string Prefix {
            get { return null; }
        }

        public string Name {
            get { return "min"; }
        }

        public bool IsAggregate {
            get { return true; }
        }

        /// <summary>
        /// Uses the same scan as max with the comparison reversed: min(4, null, 2) is 2.
        /// </summary>
        public double? Invoke(params double?[] arguments) {
            if (arguments == null)
                return null;
            double? result = null;
            foreach (var arg in arguments) {
                if (arg.HasValue) {
                    if (!result.HasValue || arg < result) {
                        result = arg;
                    }
                }
            }
            return result;
        }

        #endregion
    }

    sealed class FunctionIsNull : IFunctionDescription {

        #region IFunctionDescription Members

        public string Prefix {
            get { return null; }
        }

        public string Name {
            get { return "isnull"; }
        }

        public bool IsAggregate {
            get { return false; }
        }

        /// <summary>
        /// With exactly two arguments, isnull(null, 5) gives 5 and isnull(3, 5) gives 3; if both
        /// are null the result is null.
        /// </summary>
        public double? Invoke(params double?[] arguments) {
            if (arguments == null || arguments.Length != 2)
                return null;
            double? arg0 = arguments[0];
            if (arg0 == null)
                return arguments[1];
            return arg0; 
        }

        #endregion
    }
}
