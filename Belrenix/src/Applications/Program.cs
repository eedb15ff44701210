/*
 * Starts the Windows Forms application: it hooks handlers for UI-thread and unhandled exceptions,
 * creates the main window and the shared InternalEnvironment, then runs the message loop until the
 * window closes. Each error path writes a block to the log under Logger.Sync and shows a message
 * box naming the log file. The two exception handlers then end the UI thread.
 */
using System;
using System.Windows.Forms;
using Belrenix.Applications.Environment;
using Belrenix.Windows.Forms;

namespace Belrenix.Applications
{
    static class App
    {
        private static InternalEnvironment _env;
        
        /// <summary>
        /// Null until Main assigns it, which happens after the main window is constructed, so the
        /// window's constructor sees null here.
        /// </summary>
        internal static InternalEnvironment Environment
        {
            get { return _env; }
        }

        [STAThread]
        static void Main(string[] arg)
        {
            try
            {
                // ThreadException receives exceptions from UI event handlers during
                // Application.Run; UnhandledException receives those that escape on other threads.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);
                Application.EnableVisualStyles();
                using (MainWindow2 mw = new MainWindow2())
                {
                    _env = new InternalEnvironment();
                    Application.Run(mw);
                }
            }
            catch (System.Exception ex)
            {
                // The inner catch swallows failures of logging or the message box, so nothing
                // escapes Main.
                try
                {
                    HandleError(ex, "Catching error");
                }
                catch { }
            }
        }

        static void ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                HandleError(e.Exception, "ThreadException");
            }
            finally
            {
                // Runs even when logging or the message box throws, so the message loop ends after
                // any UI-thread exception.
                Application.ExitThread();
            }
        }

        static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // Holding Sync across several WriteLogLine calls keeps the block together;
                // WriteLogLine takes the same lock again, which a Monitor allows on the same
                // thread.
                lock (Logger.Sync)
                {
                    Logger.WriteLogLine("--------------------------------------------------------");
                    Logger.WriteLogLine("Unhandled exception at " + DateTime.Now.ToString("G"));
                    // ExceptionObject is typed as object and need not be an Exception, so only its
                    // ToString is logged.
                    if (e != null && e.ExceptionObject != null)
                    {
                        Logger.WriteLogLine("Exception object:");
                        Logger.WriteLogLine(e.ExceptionObject.ToString());
                    }
                }
                System.Windows.Forms.MessageBox.Show(
                    "Прогамма вызвала неизвестную ошибку и будет закрыта\r\n" +
                    "Вся доступная информация об ошибке находится в файле:\r\n" + 
                    Logger.ErrorFile, "Ошибка", 
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            finally
            {
                Application.ExitThread();
            }
        }

        /// <summary>
        /// Logs a separator, a timestamp with the description and the full exception text including
        /// its stack trace, then shows a message box telling the user the application will close.
        /// </summary>
        static void HandleError(Exception e, string description)
        {
            lock (Logger.Sync)
            {
                Logger.WriteLogLine("--------------------------------------------------------");
                Logger.WriteLogLine("Generate error at " + DateTime.Now.ToString("G") + " type " + description);
                Logger.WriteLogLine("exception info:");
                Logger.WriteLogLine(e.ToString());
            }
            System.Windows.Forms.MessageBox.Show(
                "Приложение выполнило ошибку и будет закрыто \n\r" +
                "Подробная информация об ошибке записана в файл:\r\n" + Logger.ErrorFile,
                "Ошибка приложения", 
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }
    }
}
