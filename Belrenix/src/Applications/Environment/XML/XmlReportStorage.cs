using System;
using System.Globalization;
using System.IO;
using Belrenix.Common;
using Belrenix.MetaData;
using Belrenix.MetaData.XML;

namespace Belrenix.Applications.Environment.XML
{
    /// <summary>
    /// File-based report storage of the desktop program: the previous period's report of the same
    /// form and unit is read from the local copies that XmlReportWriter keeps.
    /// </summary>
    public class XmlReportStorage : IReportStorage
    {
        private readonly IXmlContext _context;

        public XmlReportStorage(IXmlContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Steps back one period in the order of the s_mes codes (from the first code to the last
        /// code of the previous year). Returns null when there is no report data, the period is not
        /// in the dictionary, or no local copy of that period exists.
        /// </summary>
        public UserData GetPreviousReport()
        {
            // The context names the session key of its report data.
            UserData data = _context.Session[_context["UserData"]] as UserData;
            if (data == null || data.Form == null)
                return null;

            int god = data.Year;
            string[] keys = data.Form.GetDictionary(_context, "s_mes").GetCodes();
            int i = Array.IndexOf(keys, data.Period.ToString(CultureInfo.InvariantCulture));
            if (i < 0)
                return null;
            if (i == 0)
            {
                i = keys.Length - 1;
                god -= 1;
            }
            else
            {
                --i;
            }
            int mes;
            if (!int.TryParse(keys[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out mes))
                return null;

            // Same folder and name pattern as the local copy (ReportFolder, ReportName).
            string file = InternalEnvironment.LocalApplicationFolder + data.ReportFolder + '\\'
                + data.Obj.ToString() + "_" + god + "_" + mes + ".xml";
            if (!File.Exists(file))
                return null;

            InternalSession session = new InternalSession((InternalEnvironment)_context.Environment);
            InternalXmlContext context = (InternalXmlContext)session.DefaultContext;
            context.Open(new MemoryStream(File.ReadAllBytes(file)));
            if (!context.IsFileOpen)
                return null;
            return (UserData)session["UserData"];
        }
    }
}
