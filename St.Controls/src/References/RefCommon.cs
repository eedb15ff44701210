/*
 * Holds an ordered list of single-value and range items, and accepts a value when any item accepts
 * it. Its bracketed text form is cached and serves as the basis for equality and hashing.
 */
using System.Collections.Generic;
using System.Text;
using St.Controls.Processor.Visitor;

namespace St.Controls.References
{
    public sealed class RefCommon : Ref
    {
        private string _txt;

        public override void Add<T>(string sourceText, T start, T end)
        {
            _refs.Add(new RefItemRange<T>(sourceText, start, end));
            // Clears the cached text so the next ToString rebuilds it with the new item.
            _txt = null;
        }

        public override void Add<T>(T val)
        {
            _refs.Add(new RefItemSingle<T>(val));
            _txt = null;
        }

        private string GetText()
        {
            var sb = new StringBuilder();
            sb.Append("[");
            for (var i = 0; i < _refs.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                // Each item is written through its own ToString. Two items give "[a, b]", and an
                // empty list gives "[]".
                sb.Append(_refs[i]);
            }
            sb.Append("]");
            return sb.ToString();
        }

        public override string ToString()
        {
            if (_txt == null)
            {
                _txt = GetText();
            }
            return _txt;
        }

        public IList<RefItem> Items
        {
            // Returns the live list rather than a copy.
            get { return _refs; }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var refs = obj as RefCommon;
            if (refs == null) return false;
            // Equality compares text, so two lists whose items print the same are equal.
            var s = ToString();

            return s == refs.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool IsAccept<T>(T value)
        {
            foreach (var refItem in _refs)
            {
                if (refItem.IsAccept(value)) return true;
            }

            // An empty list accepts nothing.
            return false;
        }

        internal override void Accept(IRefVisitor v) { v.Visit(this); }

        private List<RefItem> _refs = new List<RefItem>();
    }
}
