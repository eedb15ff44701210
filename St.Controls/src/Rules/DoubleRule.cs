/*
 * A rule comparing three scalar operands in a chain, left op middle op right, with separate left
 * and right operators. ToString joins the five parts with | separators, unlike
 * DoubleDifferenceExpression, which prints them unseparated. Accept dispatches to the visitor's
 * DoubleRule overload.
 */
using St.Controls.Expressions;
using St.Controls.Processor.Visitor;


namespace St.Controls.Rules {
	public sealed class DoubleRule : Rule {
		private ScalarExpression _left;
		private ScalarExpression _middle;
		private ScalarExpression _right;
		private Operator _operatorLeft;
		private Operator _operatorRight;
		
		/// <summary>
		/// Parameters follow the chain's reading order; operands are stored as given, with no null
		/// checks.
		/// </summary>
		internal DoubleRule(ScalarExpression left
			, Operator operatorLeft
			, ScalarExpression middle
			, Operator operatorRight
			, ScalarExpression right
		) {
			_operatorLeft = operatorLeft;
			_operatorRight = operatorRight;
			_left = left;
			_right = right;
			_middle = middle;
		}
		public ScalarExpression Left {
			get { return _left; }
		}
		public ScalarExpression Middle {
			get { return _middle; }
		}
		public ScalarExpression Right {
			get { return _right; }
		}
		public Operator OperatorLeft {
			get { return _operatorLeft; }
		}
		public Operator OperatorRight {
			get { return _operatorRight; }
		}

		public override string ToString() {
			return _left + "|" + OperatorToString(_operatorLeft) + "|" + _middle + "|" + OperatorToString(_operatorRight) + "|" + _right;
		}
		internal override void Accept(IVisitor v) {
			v.Visit(this);
		}
	}
}
