/*
 * Wraps a fixed numeric operand; ToString uses the invariant culture, so the decimal separator
 * stays a dot under any current locale.
 */
using System.Globalization;
using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions {
	public sealed class ConstantExpression : ScalarExpression {
		private double _val;
		internal ConstantExpression(double val) {
			_val = val;
		}
		public double Value {
			get { return _val; }
		}
		public override string ToString() {
			return _val.ToString(CultureInfo.InvariantCulture);
		}
		internal override void Accept(IVisitor v) {
			v.Visit(this);
		}
	}
}
