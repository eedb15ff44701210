using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions {
    /// <summary>
    /// Выражение с одним оператором сравнения
    /// </summary>
    public sealed class DifferenceExpression : LogicalExpression {
        /// <summary>
        /// A single comparison inside conditions. The calculator rounds both sides to the control's
        /// precision before comparing, and applies no tolerance here.
        /// </summary>
        ScalarExpression _left;
        ScalarExpression _right;
        Operator _op;

        internal DifferenceExpression(ScalarExpression left, Operator operation, ScalarExpression right) {
            _left = left;
            _right = right;
            _op = operation;
        }

        /// <summary>
        /// Операция
        /// </summary>
        public Operator Operator { get { return _op; } }
        /// <summary>
        /// Левое выражение
        /// </summary>
        public ScalarExpression Left { get { return _left; } }
        /// <summary>
        /// Правое выражение
        /// </summary>
        public ScalarExpression Right { get { return _right; } }

        /// <summary>
        /// Возвращает строковое представление выражения
        /// </summary>
        /// <returns>Строковое представление</returns>
        public override string ToString() {
            return _left + Expression.OperatorToString(_op) + _right;
        }

        internal override void Accept(IVisitor v) {
            v.Visit(this);
        }
    }
}
