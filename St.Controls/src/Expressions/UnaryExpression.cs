using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions
{
	/// <summary>
	/// Provides functionality for unary expression
	/// </summary>
	public sealed class UnaryExpression : ScalarExpression
	{
		private Operator _op;
		private ScalarExpression _inner;

		internal UnaryExpression(Operator operation, ScalarExpression inner)
		{
			_op = operation;
			_inner = inner;
		}

		/// <summary>
		/// Gets unary operator
		/// </summary>
		public Operator Operator
		{
			get
			{
				return _op;
			}
		}

		/// <summary>
		/// Gets inner expression
		/// </summary>
		public ScalarExpression Inner
		{
			get
			{
				return _inner;
			}
		}

		/// <summary>
		/// See base class
		/// </summary>
		public override string ToString()
		{
			// The operator text is joined to the inner text without a space or parentheses, so a
			// negated sum prints as the operator followed by the sum's own text.
			return Expression.OperatorToString(_op) + _inner;
		}

		/// <summary>
		/// See base class
		/// </summary>
		internal override void Accept(IVisitor v)
		{
			v.Visit(this);
		}
	}
}
