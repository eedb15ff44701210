namespace St.Controls.Expressions {
	/// <summary>
	/// main BETWEEN left AND right, with the bounds kept as expressions.
	/// </summary>
	public sealed class BetweenExpression : LogicalExpression {
		#region  Поля

		private ScalarExpression _left;
		private ScalarExpression _right;
		private ScalarExpression _main;

		#endregion

		internal BetweenExpression(ScalarExpression main, ScalarExpression left, ScalarExpression right) {
			_main = main;
			_left = left;
			_right = right;
		}

		public ScalarExpression Main {
			get { return _main; }
		}

		public ScalarExpression Left {
			get { return _left; }
		}

		public ScalarExpression Right {
			get { return _right; }
		}

		public override string ToString() {
			return string.Format("{0} BETWEEN {1} AND {2}", _main, _left, _right);
		}
	}
}
