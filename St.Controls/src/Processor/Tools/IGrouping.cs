using System.Collections.Generic;

namespace St.Controls.Processor.Tools
{
    /// <summary>
    /// Items that share one key, as Tool.GroupBy returns them.
    /// </summary>
    internal interface IGrouping<TKey, TElement> : IEnumerable<TElement>
    {
        TKey Key { get; }
    }
}
