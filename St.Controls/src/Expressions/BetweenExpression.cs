using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions
{
	/// <summary>
	/// Provides functionality for between expression
	/// </summary>
	public sealed class BetweenExpression : LogicalExpression
	{
		private ScalarExpression _main;
		private ScalarExpression _left;
		private ScalarExpression _right;
		
		/// <summary>
		/// Left is the lower bound and right the upper bound as written in the formula; the
		/// constructor neither checks nor reorders them.
		/// </summary>
		internal BetweenExpression(ScalarExpression main, ScalarExpression left, ScalarExpression right)
		{
			_main = main;
			_left = left;
			_right = right;
		}

		/// <summary>
		/// Gets main expression
		/// </summary>
		public ScalarExpression Main
		{
			get
			{
				return _main;
			}
		}

		/// <summary>
		/// Gets left expression
		/// </summary>
		public ScalarExpression Left
		{
			get
			{
				return _left;
			}
		}

		/// <summary>
		/// Gets right expression
		/// </summary>
		public ScalarExpression Right
		{
			get
			{
				return _right;
			}
		}

		/// <summary>
		/// See base class
		/// </summary>
		public override string ToString()
		{
			// No parentheses are added, so nested operands print exactly as their own ToString
			// returns them.
			return _main + " between " + _left + " and " + _right;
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
