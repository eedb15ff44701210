/*
 * Names a macro operand by string; ToString prefixes the name with an ampersand, so the name np
 * renders as &np.
 */
using St.Controls.Processor.Visitor;


namespace St.Controls.Expressions {
	public sealed class MacroExpression : ScalarExpression {
		private string _name;
		internal MacroExpression(string name) {
			_name = name;
		}

		public string Name {
			get { return _name; }
		}

		public override string ToString() {
			return "&" + _name;
		}

		internal override void Accept(IVisitor v) {
			v.Visit(this);
		}
	}
}
