/*
 * A rule comparing two scalar operands with one operator; ToString renders left|operator|right
 * with pipe separators, and Accept dispatches to the visitor's SingleRule overload.
 */
using St.Controls.Expressions;
using St.Controls.Processor.Visitor;

namespace St.Controls.Rules {
	public sealed class SingleRule : Rule {
		private ScalarExpression _left;
		private ScalarExpression _right;
		private Operator _operation;
		
		/// <summary>
		/// Operands are stored as given, without null checks; a null operand prints as empty text
		/// in ToString.
		/// </summary>
		internal SingleRule(ScalarExpression left , Operator operation , ScalarExpression right) {
			_operation = operation;
			_left = left;
			_right = right;
		}
		public ScalarExpression Left {
			get { return _left; }
		}
		public ScalarExpression Right {
			get { return _right; }
		}
		public Operator Operation {
			get { return _operation; }
		}
		public override string ToString() {
			return _left + "|" + OperatorToString(_operation) + "|" + _right;
		}
		internal override void Accept(IVisitor v) {
			v.Visit(this);
		}
	}
}
