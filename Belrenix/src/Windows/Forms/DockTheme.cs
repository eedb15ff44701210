using System;
using System.Reflection;
using WeifenLuo.WinFormsUI.Docking;

namespace Belrenix.Windows.Forms
{
    /// <summary>
    /// DockPanelSuite 3 shows no content under its internal default theme and serves no public
    /// one; this theme takes the default theme's factories, so the panel draws as that one does.
    /// </summary>
    internal class DockTheme : ThemeBase
    {
        public DockTheme()
        {
            Type type = typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme");
            ThemeBase source = (ThemeBase)Activator.CreateInstance(type, true);
            foreach (PropertyInfo property in typeof(DockPanelExtender).GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                    property.SetValue(Extender, property.GetValue(source.Extender, null), null);
            }
        }
    }
}
