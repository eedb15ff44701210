/*
 * Base for reference values that test whether a comparable value is accepted and dispatch to a
 * visitor. CreateRef returns an empty RefCommon, and items are added to it through the Add
 * overloads, which do nothing in this base.
 */
using System;
using St.Controls.Processor.Visitor;

namespace St.Controls.References
{
    public abstract class Ref
    {
        public bool IsSingleRef
        {
            get
            {
                // Only a RefCommon with exactly one item whose runtime type implements IRefSingle
                // counts. Any other subclass, such as RefAny, gives false.
                var common = this as RefCommon;
                if (common != null && common.Items.Count == 1)
                {
                    var i = common.Items[0];
                    return typeof(IRefSingle).IsAssignableFrom(i.GetType());
                }

                return false;
            }
        }

        internal abstract void Accept(IRefVisitor v);

        public abstract bool IsAccept<T>(T value)
            where T : IComparable<T>;

        public static RefCommon CreateRef()
        {
            return new RefCommon();
        }

        public virtual void Add<T>(T val) where T : IComparable<T>
        {
        }

        public virtual void Add<T>(string sourceText, T start, T end) 
            where T : IComparable<T>
        {
        }
    }
}
