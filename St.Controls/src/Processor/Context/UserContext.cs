/*
 * Base for contexts that resolve functions and macros. Functions that a subclass registers are
 * keyed by the (prefix, name) pair, and any pair not registered falls through to
 * SuperContext.Context. Subclasses must supply Report.
 */
using System.Collections.Generic;
using St.Controls.Processor;
using St.Controls.Processor.Context;
using St.Controls.Processor.Context.Functions;

namespace St.Controls.Processor.Context {
	public abstract class UserContext : ICalculateContext, IContextBase {
		private Dictionary<KeyValuePair<string, string>, IFunctionDescription> _functions
			= new Dictionary<KeyValuePair<string, string>, IFunctionDescription>();
		public double GetMacroValue(string macro) {
			switch (macro) {
				// The np macro calls function mes under prefix dbo with no arguments and turns a
				// null result into 0; any other macro name yields 0.
				case "np": {
						double? result = GetFunction("dbo", "mes").Invoke();
						return result ?? 0d;
					}
				default: break;
			}
			return 0d;
		}

		public IFunctionDescription GetFunction(string prefix, string name) {
			var key = new KeyValuePair<string, string>(prefix, name);
			if (!_functions.ContainsKey(key))
				return SuperContext.Context.GetFunction(prefix, name);
			return _functions[key];
		}

		public abstract IReportInfo Report { get; }

		#region static Члены

		public static IContextBase BaseContext {
			get { return SuperContext.Context; }
		} 

		#endregion
		protected void RegisterFunction(IFunctionDescription function) {
			var key = new KeyValuePair<string, string>(function.Prefix, function.Name);
			// Registering a second function with the same prefix and name replaces the first
			// instead of throwing.
			if (_functions.ContainsKey(key))
				_functions[key] = function;
			else
				_functions.Add(key, function);
		}
	}



}
