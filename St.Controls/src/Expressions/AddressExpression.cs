/*
 * Represents a cell address inside a formula and builds a canonical text for it in braces,
 * computed once and then cached. That text drives the hash code and is what the execution plan
 * uses to give equal addresses one value slot. Accept hands the node to the matching Visit
 * overload of the visitor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using St.Controls.Processor.Visitor;
using St.Controls.References;

namespace St.Controls.Expressions {
    public sealed class AddressExpression : ScalarExpression {
        readonly Ref _section;
        readonly Ref _row;
        readonly Ref _column;
        readonly ReadOnlyCollection<Ref> _specifics;
        readonly int _lag;
        string _txt;

        /// <summary>
        /// The specifics list must not be null, because ReadOnlyCollection rejects a null list; the
        /// read-only wrapper stops callers from changing the list through Specifics.
        /// </summary>
        internal AddressExpression(int lag, Ref section, Ref row, Ref column, IList<Ref> specifics) {
            _lag = lag;
            _section = section;
            _row = row;
            _column = column;
            _specifics = new ReadOnlyCollection<Ref>(specifics);
        }

        public Ref Section { get { return _section; } }
        public Ref Row { get { return _row; } }
        public Ref Column { get { return _column; } }
        public IList<Ref> Specifics { get { return _specifics; } }
        public int Lag { get { return _lag; } }

        /// <summary>
        /// Lag adds extra brace pairs around the parts. With lag 1 the text is "{{", then section,
        /// row, column and each specific, then "}}".
        /// </summary>
        string GetText() {
            StringBuilder sb = new StringBuilder();
            sb.Append("{"); //1
            for (var i = 0; i < _lag; i++) {
                sb.Append("{"); //2
            }
            sb.Append(_section);
            sb.Append(_row);
            sb.Append(_column);
            if (_specifics != null) {
                foreach (var specific in _specifics) {
                    sb.Append(specific);
                }
            }
            for (var i = 0; i < _lag; i++) {
                sb.Append("}"); //2
            }
            sb.Append("}"); //1
            return sb.ToString();
        }

        public override string ToString() {
            // Caching holds because every part is readonly, so the text cannot change after it is
            // first built.
            if (_txt == null)
                _txt = GetText();
            return _txt;
        }

        public override int GetHashCode() {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj) {
            return base.Equals(obj);
        }

        internal override void Accept(IVisitor v) {
            v.Visit(this);
        }
    }
}
