using St.Controls.Expressions;
using St.Controls.Processor.Visitor;

namespace St.Controls.Rules {
    /// <summary>
    /// Условный контроль с одной частью
    /// </summary>
    public sealed class ControlItem : Expression {
        /// <summary>
        /// A rule guarded by an optional condition; a null condition always applies the rule.
        /// </summary>
        Rule _rule;
        LogicalExpression _clause;
        /// <summary>
        /// Создает экземпляр класса ControlItem
        /// </summary>
        /// <param name="rule">Контроль</param>
        /// <param name="clause">Условие</param>
        public ControlItem(Rule rule, LogicalExpression clause) {
            _rule = rule;
            _clause = clause;
        }

        internal override void Accept(IVisitor v) {
            v.Visit(this);
        }

        /// <summary>
        /// Контроль
        /// </summary>
        public Rule Rule { get { return _rule; } }
        /// <summary>
        /// Условие
        /// </summary>
        public LogicalExpression Clause { get { return _clause; } }

        /// <summary>
        /// Возвращает строковое представление условного контроля
        /// </summary>
        /// <returns>Строковое представление</returns>
        public override string ToString() {
            // A missing condition is shown as TRUE, which matches how the calculator treats it.
            return string.Format("IIF({0}; {1})", _clause == null ? "TRUE" : _clause.ToString(), _rule.ToString());
        }
    }
}
