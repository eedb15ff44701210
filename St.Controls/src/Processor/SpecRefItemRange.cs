/*
 * Checks whether a value falls inside an inclusive range reference, either as a number or as text.
 * Both bounds are converted with the invariant culture.
 */
using System;
using System.Globalization;
using St.Controls.References;

namespace St.Controls.Processor {
    sealed class SpecRefItemRange : SpecRefItem {
        IRefRange _ref;

        public SpecRefItemRange(IRefRange source, ColumnType type)
            : base(type) {
            _ref = source;
        }

        /// <summary>
        /// Both bounds are inclusive: with start 1 and end 5, the values 1 and 5 pass and 5.1
        /// fails.
        /// </summary>
        protected override bool IsAcceptNum(double value) {
            double min = Convert.ToDouble(_ref.Start, CultureInfo.InvariantCulture);
            double max = Convert.ToDouble(_ref.End, CultureInfo.InvariantCulture);
            return value >= min && value <= max;
        }

        protected override bool IsAcceptStr(string value) {
            string min = Convert.ToString(_ref.Start, CultureInfo.InvariantCulture);
            string max = Convert.ToString(_ref.End, CultureInfo.InvariantCulture);
            // An exact match on a bound passes at once. Otherwise the comparison ignores case, so
            // with bounds "A" to "C" the value "b" passes.
            return min.Equals(value) || max.Equals(value) ? true : string.Compare(value, min, true, CultureInfo.InvariantCulture) >= 0 && string.Compare(value, max, true, CultureInfo.InvariantCulture) <= 0;
        }

        protected override string SourceText {
            get { return _ref.ToString(); }
        }
    }
}
