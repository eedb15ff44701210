/*
 * Exposes one column record, loaded through the DBObject base, as read-only properties.
 * DefaultCell looks up the cells with the same _idf, section and column for row 0.
 */
using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using System.Data;

namespace Belrenix.MetaData.DB {
	public class DBColumn : DBObject, IColumn {
		[DBBind]
		private int _idf;
		[DBBind]
		private string _code;
		[DBBind]
		private long _sectionCode;
		[DBBind]
		private string _name;
		[DBBind]
		private int _nb;
		[DBBind]
		private string _codeType;
		[DBBind]
		private byte _gr_st;
		[DBBind]
		private string _grv;
		[DBBind]
		private string _fld;
		[DBBind]
		private int _nt;

		/// <summary>
		/// Neither constructor sets fields itself. Field values arrive through the base, from the
		/// record when one is given.
		/// </summary>
		public DBColumn(IContext context) : base(context) {
		}

		public DBColumn(IContext context, IDataRecord record) : base(context, record) {
		}

		public long SectionCode {
			get { return this._sectionCode; }
		}

		public string Code {
			get { return this._code; }
		}

		public string Name {
			get { return this._name; }
		}

		public int NB {
			get { return this._nb; }
		}

		public string Fld {
			get { return this._fld; }
		}

		public string CodeType {
			get {
				return this._codeType;
			}
		}

		public ICell DefaultCell {
			get {
				// Each read builds a new filtered collection and returns the first cell
				// enumerated, or null if there is none.
				DBCellCollection list = new DBCellCollection(this.Context, this._idf);
				list.SectionCode = this._sectionCode;
				list.ColumnCode = this._code;
				list.RowCode = 0;
				foreach (DBCell cell in list) {
					return cell;
				}
				return null;
			}
		}
	}
}
