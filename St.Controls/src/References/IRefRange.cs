/*
 * Range references expose start and end bounds plus their source text; the generic form hides the
 * object bounds with typed ones.
 */
using System;
using St.Controls.Processor.Visitor;

namespace St.Controls.References
{
    public interface IRefRange
    {
        object Start { get; }

        object End { get; }

        string SourceText { get; }
    }

    public interface IRefRange<T> : IRefRange where T : IComparable<T>
    {
        new T Start { get; }

        new T End { get; }
    }
}
