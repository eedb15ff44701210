namespace Antlr.Runtime.Collections
{
    /// <summary>
    /// The scope stack of the generated parser (Push, Pop, Peek), which the Antlr3.Runtime package
    /// no longer ships.
    /// </summary>
    public class StackList : System.Collections.Stack
    {
    }
}
