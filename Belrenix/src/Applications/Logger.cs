/*
 * Appends text lines to error.log in the local application folder, creating the folder on first
 * use. Each write opens the file in append mode with UTF-16 encoding and closes it again. Writes
 * run under a shared lock that callers can also take through Sync to keep a group of lines
 * together.
 */
using System.IO;
using System.Text;
using Belrenix.Applications.Environment;
using System.Windows.Forms;

namespace Belrenix.Applications
{
    static class Logger
    {
        private static object _sync = new object();
        private static string _errorFile = null;

        public static string ErrorFile
        {
            get
            {
                if (_errorFile == null)
                {
                    string localFolder = InternalEnvironment.LocalApplicationFolder;
                    Directory.CreateDirectory(localFolder);
                    // Built by plain concatenation, so the folder path must already end with a
                    // separator.
                    _errorFile = localFolder + "error.log";
                }
                return _errorFile;
            }
        }

        public static object Sync
    	{
    		get { return _sync; }
    	}

	    public static void WriteLogLine(string message, params object[] args)
        {
            lock (_sync)
            {
                using (StreamWriter wr = new StreamWriter(ErrorFile, true, Encoding.Unicode))
                {
                    // Without args the message is written as is, so braces in it are not treated
                    // as format placeholders.
                    if (args == null || args.Length == 0)
                        wr.WriteLine(message);
                    else
                        wr.WriteLine(message, args);
                }
            }
        }
    }
}
