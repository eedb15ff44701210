/*
 * Before installation starts, runs the program named by the "HotFixDir" install parameter with
 * "/SILENT" and waits for it to exit. Any exception from starting or waiting is ignored, so the
 * install goes on either way.
 */
using System;
using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;

namespace InstallAction
{
    [RunInstaller(true)]
    public class UninstallHotFix : Installer
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BeforeInstall += new InstallEventHandler(this.UninstallHotFix_BeforeInstall);
        }

        public UninstallHotFix()
            : base()
        {
            InitializeComponent();
        }

        private void UninstallHotFix_BeforeInstall(object sender, InstallEventArgs e)
        {
            var uninstaller = Context.Parameters["HotFixDir"];
            // If the parameter is missing or empty, nothing is launched.
            if (String.IsNullOrEmpty(uninstaller))
            {
                return;
            }
            try
            {
                var proc = Process.Start(uninstaller, "/SILENT");
                if (proc != null)
                {
                    // 5 × 60 × 1000 = 300000 ms, which is five minutes. After that the install
                    // continues and the process is left running.
                    proc.WaitForExit(5 * 60 * 1000);
                }
            }
            catch
            {
            }
        }
    }
}
