/*
 * A wildcard reference shared as one instance through Value. It accepts every value, prints as
 * [*], and equals any other RefAny.
 */
using St.Controls.Processor.Visitor;

namespace St.Controls.References
{
    public sealed class RefAny : Ref
    {
        public static RefAny Value
        {
            get { return _value; }
        }

        public override string ToString()
        {
            return "[*]";
        }

        private static readonly RefAny _value = new RefAny();

        public override bool Equals(object obj)
        {
            return obj is RefAny;
        }

        public override int GetHashCode()
        {
            // All RefAny instances are equal, so a single constant hash keeps this consistent with
            // Equals.
            return 0;
        }

        public override bool IsAccept<T>(T value)
        {
            return true;
        }

        internal override void Accept(IRefVisitor v) { v.Visit(this); }
    }
}
