/*
 * Holds a flat chain of scalar operands, each paired with the operator that joins it to the
 * operand before. Add appends pairs in order, Items exposes them read-only, ToString renders the
 * chain in parentheses, and Accept hands the node to a visitor.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions {
	public sealed class BinaryExpression : ScalarExpression {
		private List<KeyValuePair<Operator, ScalarExpression>> _list
			= new List<KeyValuePair<Operator, ScalarExpression>>();
		/// <summary>
		/// Wraps _list itself rather than a copy, so pairs added later through Add show up in Items
		/// at once.
		/// </summary>
		ReadOnlyCollection<KeyValuePair<Operator, ScalarExpression>> _readOnly;

		internal BinaryExpression() {
			_readOnly = new ReadOnlyCollection<KeyValuePair<Operator, ScalarExpression>>(_list);
		}
		public void Add(Operator operation, ScalarExpression expr) {
			_list.Add(new KeyValuePair<Operator, ScalarExpression>(operation, expr));
		}

		public IList<KeyValuePair<Operator, ScalarExpression>> Items {
			get { return _readOnly; }
		}

		public override string ToString() {
			var sb = new StringBuilder();
			sb.Append("(");
			for (int i = 0; i < _list.Count; i++) {
				var kvp = _list[i];
				// The first pair's operator is never printed, so the chain starts with a bare
				// operand and each later operator sits between its operand and the previous one.
				if (i > 0) {
					sb.Append(OperatorToString(kvp.Key));
				}
				sb.Append(kvp.Value);
			}
			sb.Append(")");
			return sb.ToString();
		}
		internal override void Accept(IVisitor v) {
			v.Visit(this);
		}
	}
}
