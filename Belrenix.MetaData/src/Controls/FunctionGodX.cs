/*
 * Computes a year moved by a number of months. Invoke passes its optional first argument to Calc
 * as a month offset. Calc starts from the context data's year, takes the month count as the
 * largest key of the dictionary for the form's MesCell, and takes the current month from the
 * FunctionMesX given at construction.
 */
using System;
using St.Controls;
using Belrenix.Common;

namespace Belrenix.MetaData.Controls {
	public class FunctionGodX: IFunctionDescription {

		private ControlContext _context;
		private FunctionMesX _mes;

		public FunctionGodX(ControlContext context, FunctionMesX mes) {
			this._context = context;
			this._mes = mes;
		}

		#region IFunctionDescription Members

		public int Calc(int offset) {
			int year = _context.Data.Year;
			if (offset == 0) {
				return year;
			}

			IMetaDictionary dic = _context.Data.Form.GetDictionary(_context.Context, _context.Data.Form.MesCell, null);
			int monthCount = Tools.GetMaxDictionaryKey(dic);
			// Whole periods are added first; the remainder then moves the month, and can carry at
			// most one year either way since it is smaller than monthCount.
			year += (offset / monthCount);
			int mes = _mes.Calc(0);
			mes += (offset % monthCount);
			// Example with 12 months: month 11 with offset 3 gives 14, so the year rises by one.
			// Month 1 with offset -2 gives -1, so it falls by one.
			if (mes < 1) {
				year--;
			}
			else if (mes > monthCount) {
				year++;
			}
			return year;
		}

		public System.Nullable<double> Invoke(params System.Nullable<double>[] arguments) {
			double offset = 0;
			if (arguments != null) {
				if (arguments.Length > 0) {
					if (arguments[0] != null) {
						offset = arguments[0].Value;
					}
				}
			}
			// A missing or null first argument counts as 0. The cast truncates toward zero, so 2.7
			// becomes 2 and -1.5 becomes -1.
			return this.Calc((int)offset);
		}

		public bool IsAggregate {
			get {
				return false;
			}
		}

		public string Name {
			get { return "godx"; }
		}

		public string Prefix {
			get { return "dbo"; }
		}

		#endregion

	}
}
