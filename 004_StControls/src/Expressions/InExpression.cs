using System.Collections.Generic;

namespace St.Controls.Expressions {
	/// <summary>
	/// main IN (list); the list is kept as passed, not copied.
	/// </summary>
	public sealed class InExpression : LogicalExpression {
		#region Параметры

		private IList<ScalarExpression> _list;
		private ScalarExpression _main;

		#endregion

		internal InExpression(ScalarExpression main, IList<ScalarExpression> list) {
			_main = main;
			_list = list;
		}

		public IList<ScalarExpression> List {
			get { return _list; }
		}

		public ScalarExpression Main {
			get { return _main; }
		}

		public override string ToString() {
			// Items are joined with commas and no spaces; an empty list prints "IN ()".
			var str = "";
			for (int i = 0; i < _list.Count; i++) {
				if (0 < i)
					str += ",";
				str += _list[i];
			}
			return string.Format("{0} IN ({1})", _main, str);
		}
	}
}
