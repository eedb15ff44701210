/*
 * Filters a list by a reference through double dispatch: GetList stores the full list, passes this
 * visitor to the reference's Accept, and returns what the Visit method reached from there left in
 * the result field. A RefAny passes the whole list through; a RefCommon keeps only items its
 * IsAccept approves.
 */
using System;
using System.Collections.Generic;
using St.Controls.References;
using St.Controls.Processor.Visitor;

namespace St.Controls.Processor
{
    using St.Controls.Processor.Tools;

    internal class RefListVisitor<T> : IRefVisitor where T : IComparable<T>
    {
        IEnumerable<T> _fullList;
        IEnumerable<T> _resList;

        public RefListVisitor()
        {
        }

        #region IRefVisitor Members

        public void Visit(RefAny reference)
        {
            _resList = _fullList;
        }

        /// <summary>
        /// The result is a HashSet, so duplicates are dropped; the original order is kept.
        /// </summary>
        public void Visit(RefCommon reference)
        {
            HashSet<T> list = new HashSet<T>();
            foreach (T item in _fullList)
            {
                if (reference.IsAccept(item))
                {
                    list.Add(item);
                }
            }
            _resList = list;
        }
        #endregion


        public IEnumerable<T> GetList(IEnumerable<T> fullList, Ref reference)
        {
            // Both lists live in fields, so one instance must not serve two GetList calls at the
            // same time.
            _fullList = fullList;
            reference.Accept(this);
            return _resList;
        }

    }
}
