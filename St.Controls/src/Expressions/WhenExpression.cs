/*
 * Models a WHEN ... THEN branch: the base keeps the THEN result and formats both parts, each
 * keyword padded with spaces. Each subclass must supply When, which ToString reads; the searched
 * subclass returns its logical condition.
 */
using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions {
	public abstract class WhenExpression {
		private ScalarExpression _then;
		protected WhenExpression(ScalarExpression then) {
			_then = then;
		}
		public ScalarExpression Then {
			get { return _then; }
		}
		public override string ToString() {
			return " WHEN " + When + " THEN " + Then;
		}
		public abstract Expression When { get; }
	}
	
	public sealed class SearchedWhenExpression : WhenExpression {
		private LogicalExpression _when;
		internal SearchedWhenExpression(LogicalExpression when , ScalarExpression then) : base(then){
			_when = when;
		}
		public override Expression When {
			get { return SearchedWhen; }
		}

		public LogicalExpression SearchedWhen {
			get { return _when; }
		}
	}
}
