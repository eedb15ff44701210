// Stand-in for the Windows installer host (InstallUtil, or an MSI custom action through
// InstallUtilLib), which Mono cannot replace: Mono's installutil rejects "/Name=value" options,
// never sets an installer's Context, and its Installer.Install does not raise BeforeInstall.
// This host does the host's part and no more: it loads the assembly given on the command line,
// creates each [RunInstaller(true)] installer in it, gives it an install context whose parameters
// come from the "/Name=value" arguments, and raises its before-install step (BeforeInstall), as
// Installer.Install does on Windows.
//   mono InstallerHost.exe /HotFixDir=/path/to/unins000.exe InstallAction.dll
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace InstallerHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string assemblyPath = null;
			InstallContext context = new InstallContext();
			foreach (string arg in args)
			{
				// "/Name=value" (or "-Name=value") is a parameter; anything else, an absolute path
				// such as "/opt/app/x.dll" too, names the assembly.
				int eq = arg.IndexOf('=');
				if ((arg.StartsWith("/") || arg.StartsWith("-")) && eq > 1 && arg.IndexOf('/', 1, eq - 1) < 0)
					context.Parameters[arg.Substring(1, eq - 1)] = arg.Substring(eq + 1);
				else
					assemblyPath = arg;
			}
			if (assemblyPath == null)
			{
				Console.Error.WriteLine("Usage: InstallerHost.exe [/Name=value ...] assembly.dll");
				return 2;
			}

			try
			{
				MethodInfo onBeforeInstall = typeof(Installer).GetMethod("OnBeforeInstall", BindingFlags.Instance | BindingFlags.NonPublic);
				foreach (Type type in Assembly.LoadFrom(assemblyPath).GetExportedTypes())
				{
					RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
					if (type.IsAbstract || !typeof(Installer).IsAssignableFrom(type) || run == null || !run.RunInstaller)
						continue;
					Installer installer = (Installer)Activator.CreateInstance(type);
					installer.Context = context;
					onBeforeInstall.Invoke(installer, new object[] { new Hashtable() });
				}
				return 0;
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex is TargetInvocationException ? ex.InnerException : ex);
				return 1;
			}
		}
	}
}
