/*
 * Delegates for BeforeRender and ScriptMakeAction; the latter returns a value to the caller.
 */
namespace Belrenix.Windows.Forms
{
    public delegate void BeforeRenderEventHandler(object sender, BeforeRenderEventArgs e);

    public delegate object ScriptMakeActionEventHandler(object sender, ScriptMakeActionEventArgs e);
}
