namespace St.Controls.Expressions
{
	/// <summary>
	/// Provides functionality for simple case expression
	/// </summary>
	public sealed class SimpleWhenExpression : WhenExpression
	{
		/// <summary>
		/// Holds the value compared against the case operand; the base class keeps the result
		/// expression returned on a match.
		/// </summary>
		private ScalarExpression _when;

		internal SimpleWhenExpression(ScalarExpression when, ScalarExpression then)
			: base(then)
		{
			_when = when;
		}

		/// <summary>
		/// Gets when expression
		/// </summary>
		public override Expression When
		{
			get
			{
				return ScalarWhen;
			}
		}

		/// <summary>
		/// Gets when expression
		/// </summary>
		public ScalarExpression ScalarWhen
		{
			get
			{
				return _when;
			}
		}
	}
}
