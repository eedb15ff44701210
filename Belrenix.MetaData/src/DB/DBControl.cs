/*
 * Read-only view of one control record whose [DBBind] fields are filled through the DBObject base.
 */
using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using System.Data;

namespace Belrenix.MetaData.DB {
	public class DBControl : DBObject, IControl {
		[DBBind]
		private int _id;
		[DBBind]
		private int _idf;
		[DBBind]
		private string _rule;
		[DBBind]
		private string _condition;
		[DBBind]
		private string _name;
		[DBBind]
		private string _period;
		[DBBind]
		private int _drob;
		[DBBind]
		private double _delta;

		public DBControl(IContext context) : base(context) {
		}

		public DBControl(IContext context, IDataRecord record) : base(context, record) {
		}

		public int ID {
			get { return _id; }
		}

		public string Rule {
			get { return _rule; }
		}

		public string Condition {
			get {
				// A null condition reads as an empty string, so callers need no null check.
				return this._condition ?? "";
			}
		}

		public string Name {
			get { return _name; }
		}

		public string Period {
			get {
				return this._period;
			}
		}

		public decimal Delta {
			get {
				// The explicit double-to-decimal cast throws OverflowException for NaN, infinity
				// or values beyond the decimal range.
				return (decimal)_delta;
			}
		}

		public int Drob {
			get { return _drob; }
		}

	}
}
