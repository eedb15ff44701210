namespace St.Controls.Processor.Tools
{
    /// <summary>
    /// Local definitions of Func, because the target framework has no System.Func.
    /// </summary>
    internal delegate R Func<T, R>(T obj);
    internal delegate R Func<T1, T2, R>(T1 obj1, T2 obj2);
}
