/*
 * Single-value reference, with the generic form hiding Value with T.
 */
namespace St.Controls.References
{
    public interface IRefSingle
    {
        object Value { get; }
    }

    public interface IRefSingle<T> : IRefSingle
    {
        new T Value { get; } 
    }
}
