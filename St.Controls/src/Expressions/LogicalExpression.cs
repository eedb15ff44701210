/*
 * Factory methods for building boolean expression nodes, plus the unary node that applies one
 * operator to an inner logical expression. Difference is overloaded: the public three-argument
 * form builds a single comparison, and the internal five-argument form builds a chained
 * comparison. In and Between pass their arguments straight to the matching constructors.
 */
using System.Collections.Generic;
using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions {
	public abstract class LogicalExpression : Expression {
		public static BinaryLogicalExpression Binary() {
			return new BinaryLogicalExpression();
		}
		public static UnaryLogicalExpression Unary(Operator operation , LogicalExpression inner) {
			return new UnaryLogicalExpression(operation , inner);
		}
		public static DifferenceExpression Difference(ScalarExpression left , Operator operation , ScalarExpression right) {
			return new DifferenceExpression(left , operation , right);
		}
		internal static DoubleDifferenceExpression Difference(ScalarExpression left
			, Operator leftOperation , ScalarExpression middle
			, Operator rightOperation , ScalarExpression right) {
			return new DoubleDifferenceExpression(left, leftOperation, middle, rightOperation, right);
		}
		public static InExpression In(ScalarExpression main, IList<ScalarExpression> list) {
			return new InExpression(main, list);
		}
		public static BetweenExpression Between(ScalarExpression main, ScalarExpression left, ScalarExpression right) {
			return new BetweenExpression(main, left, right);
		}
	}

	public sealed class UnaryLogicalExpression : LogicalExpression {
		private Operator _op;
		private LogicalExpression _inner;
		internal UnaryLogicalExpression(Operator operation , LogicalExpression inner) {
			_op = operation;
			_inner = inner;
		}
		public Operator Operator {
			get { return _op; }
		}

		public LogicalExpression Inner {
			get { return _inner; }
		}
		/// <summary>
		/// Renders the operator, a space, then the inner expression, with no parentheses around the
		/// inner part.
		/// </summary>
		public override string ToString() {
			return OperatorToString(_op) + " " + _inner;
		}
		internal override void Accept(IVisitor v) {
			v.Visit(this);
		}
	}
}
