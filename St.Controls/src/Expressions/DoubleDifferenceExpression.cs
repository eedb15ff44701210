/*
 * Represents a chained comparison of three scalar operands, left op middle op right, kept with
 * both operators. ToString joins all five parts with no spaces or grouping, and Accept dispatches
 * to the visitor's overload for this type.
 */
using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions {
	public sealed class DoubleDifferenceExpression : LogicalExpression {
		private ScalarExpression _left;
		private ScalarExpression _middle;
		private ScalarExpression _right;
		private Operator _leftOp;
		private Operator _rightOp;
		/// <summary>
		/// Parameters follow the chain's reading order; values are stored as given, with no null
		/// checks.
		/// </summary>
		internal DoubleDifferenceExpression(ScalarExpression left
			, Operator leftOperation, ScalarExpression middle
			, Operator rightOperation, ScalarExpression right)
		{
			_left = left;
			_right = right;
			_middle = middle;
			_leftOp = leftOperation;
			_rightOp = rightOperation;
		}
		public Operator OperatorLeft {
			get { return _leftOp; }
		}

		public Operator OperatorRight {
			get { return _rightOp; }
		}

		public ScalarExpression Left {
			get { return _left; }
		}

		public ScalarExpression Right {
			get { return _right; }
		}

		public ScalarExpression Middle {
			get { return _middle; }
		}

		public override string ToString() {
			return _left + OperatorToString(_leftOp) + _middle
				+ OperatorToString(_rightOp) + _right;
		}
		internal override void Accept(IVisitor v) {
			v.Visit(this);
		}
	}
}
