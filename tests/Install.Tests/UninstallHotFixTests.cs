/*
 * Tests the UninstallHotFix install action through InstallerHost.Program.Main. Each test writes a
 * shell script into a fresh temporary folder; the script records the arguments it receives to
 * args.txt. Main is then run on the action's assembly, with or without a /HotFixDir argument
 * naming the script. With the argument, the script must receive /SILENT. Without it, the script
 * must never run, so args.txt must never be written.
 */
using System.Diagnostics;
using System.IO;
using InstallAction;
using Xunit;

namespace Install.Tests
{
	public class UninstallHotFixTests
	{
		// A stand-in uninstaller: it writes the arguments it was started with to a file beside it.
		private static string MakeUninstaller(out string outFile)
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			outFile = Path.Combine(dir, "args.txt");
			string script = Path.Combine(dir, "unins000.sh");
			File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > \"" + outFile + "\"\n");
			// The script is made executable, and chmod is waited for so the script can run before
			// Main starts.
			Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
			return script;
		}

		[Fact]
		public void BeforeInstall_StartsHotFixUninstallerSilently()
		{
			string outFile;
			string script = MakeUninstaller(out outFile);

			// The first argument names the uninstaller and the second the assembly holding the
			// action; Main must return 0.
			int rc = InstallerHost.Program.Main(new[] { "/HotFixDir=" + script, typeof(UninstallHotFix).Assembly.Location });

			Assert.Equal(0, rc);
			Assert.Equal("/SILENT", File.ReadAllText(outFile).Trim());
		}

		[Fact]
		public void BeforeInstall_WithoutHotFixDir_RunsNothing()
		{
			string outFile;
			MakeUninstaller(out outFile);

			int rc = InstallerHost.Program.Main(new[] { typeof(UninstallHotFix).Assembly.Location });

			Assert.Equal(0, rc);
			// Without /HotFixDir, args.txt is never created, because the script never ran.
			Assert.False(File.Exists(outFile));
		}
	}
}
