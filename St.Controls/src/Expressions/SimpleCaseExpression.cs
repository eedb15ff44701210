/*
 * A CASE expression that compares one input value against each WHEN branch, with an optional ELSE.
 * It exposes the typed branch list as well as an upcast sequence for the base class, and prints
 * itself in SQL-like form.
 */
using System.Collections.Generic;
using System.Text;
using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions {
    public sealed class SimpleCaseExpression : CaseExpression {
        ScalarExpression _input;
        IList<SimpleWhenExpression> _list;
        internal SimpleCaseExpression(ScalarExpression inputExpression, IList<SimpleWhenExpression> whens, ScalarExpression elseExpression)
            : base(elseExpression) {
            _input = inputExpression;
            _list = whens;
        }

        public ScalarExpression Input {
            get { return _input; }
        }

        public IList<SimpleWhenExpression> SimpleWhens {
            get { return _list; }
        }

        /// <summary>
        /// Re-yields each item so the typed list can serve as the base WhenExpression sequence
        /// without copying it.
        /// </summary>
        public override IEnumerable<WhenExpression> Whens {
            get {
                foreach (var item in _list) {
                    yield return item;
                }
            }
        }

        internal override void Accept(IVisitor v) {
            v.Visit(this);
        }

        public override string ToString() {
            StringBuilder res = new StringBuilder();
            res.Append(" CASE ");
            res.Append(_input);
            foreach (var expression in this.Whens) {
                res.Append(expression);
            }
            // A NullExpression in Else means no ELSE was written, so that clause is left out of
            // the text.
            if (!(this.Else is NullExpression)) {
                res.Append(" ELSE ");
                res.Append(this.Else);
            }
            res.Append(" END ");
            return res.ToString();
        }
    }
}
