/*
 * Read-only view of one stored metadata row, built either from a context alone or from a data
 * record passed to the DBObject base, with its values held in the DBBind-marked fields. Its Cells
 * property builds a cell collection from the _idf value, the section code and the row code.
 */
using System.Globalization;
using Belrenix.Common.DB;
using System.Data;
using Belrenix.Common;

namespace Belrenix.MetaData.DB
{
	public class DBRow : DBObject, IRow
	{
		#region Fields
		[DBBind] private long _id;
		[DBBind] private int _idf;
		[DBBind] private string _code;
		[DBBind] private long _sectionCode;
		[DBBind] private string _name;
		[DBBind] private int _nb;
		[DBBind] private string _codeType;
		[DBBind]
		private byte _gr_st;
		[DBBind]
		private string _grv;
		[DBBind]
		private string _fld;
		[DBBind]
		private int _nt;
		#endregion // Fields

		public DBRow(IContext context)
			: base(context)
		{
		}

		public DBRow(IContext context, IDataRecord record)
			: base(context, record)
		{
		}

		#region IRow Members

		public long ID
		{
			get { return _id; }
		}

		public long SectionCode
		{
			get { return _sectionCode; }
		}

		public string Code
		{
			get { return _code; }
		}

		public string Name
		{
			get { return _name; }
		}

		public int NB
		{
			get { return _nb; }
		}

		public string Grv
		{
			get { return _grv; }
		}

		public ICellCollection Cells
		{
			get
			{
				int code;
				// Cells exist only when the text code parses as an invariant-culture integer: "12"
				// gives a collection with RowCode 12, while "A1" or null gives null, so callers
				// must check for null.
				if (int.TryParse(_code, NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
				{
					return new DBCellCollection(Context, _idf) { SectionCode = _sectionCode, RowCode = code };
				}
				return null;
			}
		}

		public string CodeType
		{
			get { return _codeType; }
		}

		#endregion // IRow Members
	}
}
