using System;
using St.Controls.References;
using System.Globalization;

namespace St.Controls.Processor
{
	internal sealed class SpecRefItemSingle : SpecRefItem
	{
		private IRefSingle _ref;

		/// <summary>
		/// Creates a new object
		/// </summary>
		public SpecRefItemSingle(IRefSingle source, ColumnType type)
			: base(type)
		{
			_ref = source;
		}

		/// <summary>
		/// Gets accept when number value
		/// </summary>
		protected override bool IsAcceptNum(double value)
		{
			// This is an exact double comparison, so 0.1 + 0.2 does not match 0.3.
			return Convert.ToDouble(_ref.Value, CultureInfo.InvariantCulture).Equals(value);
		}

		/// <summary>
		/// Gets accept when text value
		/// </summary>
		protected override bool IsAcceptStr(string value)
		{
			// Both sides use invariant culture, and the comparison ignores case, so "ABC" matches
			// "abc".
			string safeValue = Convert.ToString(_ref.Value, CultureInfo.InvariantCulture);
			return safeValue.Equals(value, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Gets source text
		/// </summary>
		protected override string SourceText
		{
			get
			{
				return _ref.ToString();
			}
		}
	}
}
