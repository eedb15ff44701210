/*
 * Keeps one process-wide registry of function descriptions keyed by prefix and name, filled once
 * when the static field is initialized. The private constructor registers the aggregate functions
 * first and then the scalar sql functions, and GetFunction looks them up by the same prefix and
 * name pair, returning null for any pair that was never registered.
 */
using System.Collections.Generic;

namespace St.Controls.Processor.Context
{
    class SuperContext : IContextBase
    {
        /// <summary>
        /// Built by the static field initializer, so the registry is filled before Context is first
        /// read; the private constructor means no other instance can be made.
        /// </summary>
        private static SuperContext _context = new SuperContext();

        public static SuperContext Context
        {
            get
            {
                return _context;
            }
        }

        /// <summary>
        /// Keys pair prefix with name using the struct's default equality, so lookups match exact
        /// strings case-sensitively, and a null prefix is a valid part of a key.
        /// </summary>
        private Dictionary<KeyValuePair<string, string>, IFunctionDescription> _functions = new Dictionary<KeyValuePair<string, string>, IFunctionDescription>();

        public IFunctionDescription GetFunction(string prefix, string name)
        {
            KeyValuePair<string, string> key = new KeyValuePair<string, string>(prefix, name);
            // Lookup needs the exact pair used at registration; the functions shown here, such as
            // acos or sqrt, register with a null prefix, so callers must pass null rather than an
            // empty string to find them.
            if (_functions.ContainsKey(key))
            {
                return _functions[key];
            }

            return null;
        }

        private void RegisterFunction(IFunctionDescription function)
        {
            KeyValuePair<string, string> key = new KeyValuePair<string, string>(function.Prefix, function.Name);
            // Registering a second function with the same prefix and name replaces the earlier one
            // instead of throwing, so the later registration wins.
            if (_functions.ContainsKey(key))
            {
                _functions[key] = function;
                return;
            }
            
            _functions.Add(key, function);
        }

        /// <summary>
        /// Registration order matters only for duplicate keys, where the call made later in this
        /// constructor replaces the earlier entry.
        /// </summary>
        private SuperContext()
        {
            // aggregates

            // sum
            RegisterFunction(new Functions.FunctionSum());

            // count
            RegisterFunction(new Functions.FunctionCount());

            // avg
            RegisterFunction(new Functions.FunctionAvg());

            // min
            RegisterFunction(new Functions.FunctionMin());

            // max
            RegisterFunction(new Functions.FunctionMax());

            // sql functions

            // isnull
            RegisterFunction(new Functions.FunctionIsNull());

            // coalesce
            RegisterFunction(new Functions.FunctionCoalesce());

            // nullif
            RegisterFunction(new Functions.FunctionNullIf());

            // abs
            RegisterFunction(new Functions.FunctionAbs());

            // acos
            RegisterFunction(new Functions.FunctionAcos());

            // ceiling
            RegisterFunction(new Functions.FunctionCeiling());

            // asin
            RegisterFunction(new Functions.FunctionAsin());

            // atan
            RegisterFunction(new Functions.FunctionAtan());

            // atn2
            RegisterFunction(new Functions.FunctionAtn2());

            // cos
            RegisterFunction(new Functions.FunctionCos());

            // cot
            RegisterFunction(new Functions.FunctionCot());

            // degrees
            RegisterFunction(new Functions.FunctionDegrees());

            // exp
            RegisterFunction(new Functions.FunctionExp());

            // floor
            RegisterFunction(new Functions.FunctionFloor());

            // log
            RegisterFunction(new Functions.FunctionLog());

            // log10
            RegisterFunction(new Functions.FunctionLog10());

            // pi
            RegisterFunction(new Functions.FunctionPI());

            // power
            RegisterFunction(new Functions.FunctionPower());

            // radians
            RegisterFunction(new Functions.FunctionRadians());

            // round
            RegisterFunction(new Functions.FunctionRound());

            // sign
            RegisterFunction(new Functions.FunctionSign());

            // sin
            RegisterFunction(new Functions.FunctionSin());

            // sqrt
            RegisterFunction(new Functions.FunctionSqrt());

            // square
            RegisterFunction(new Functions.FunctionSquare());

            // tan
            RegisterFunction(new Functions.FunctionTan());
        }
    }
}
