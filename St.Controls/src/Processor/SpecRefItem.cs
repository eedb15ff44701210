using System;
using St.Controls.References;
using System.Globalization;

namespace St.Controls.Processor
{
	internal abstract class SpecRefItem : RefItem
	{
		private ColumnType _type;

		/// <summary>
		/// Creates a new object
		/// </summary>
		public SpecRefItem(ColumnType type)
		{
			_type = type;
		}

		/// <summary>
		/// See base class
		/// </summary>
		public override bool IsAccept(object value)
		{
			// Null never matches, whatever the column type.
			if (value == null)
				return false;
			// Column types other than Str and Num never match. Num conversion throws when the
			// value cannot be converted to a double.
			switch (_type)
			{
				case ColumnType.Str:
					return IsAcceptStr(Convert.ToString(value, CultureInfo.InvariantCulture));
				case ColumnType.Num:
					return IsAcceptNum(Convert.ToDouble(value, CultureInfo.InvariantCulture));
				default:
					return false;
			}
		}

		/// <summary>
		/// See base class
		/// </summary>
		protected override String GetText()
		{
			// Every type other than Str is labelled "number" in the text.
			String typeName = (_type == ColumnType.Str ? "string" : "number");
			return String.Format("({0} as {1})", SourceText, typeName);
		}

		/// <summary>
		/// Gets accept when number value
		/// </summary>
		protected abstract bool IsAcceptNum(double value);

		/// <summary>
		/// Gets accept when text value
		/// </summary>
		protected abstract bool IsAcceptStr(string value);

		/// <summary>
		/// Gets source text
		/// </summary>
		protected abstract string SourceText { get; }
	}
}
