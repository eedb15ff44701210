/*
 * Declares services around reports: a form's cached dictionaries, checks on report existence,
 * periods and form codes, and file generation into a stream. In ReportType, PDF and DOC share
 * their values with pdf and rtf.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Belrenix.Common;

namespace Belrenix.MetaData
{
    public interface IDicCache
    {
        IMetaDictionaryCollection Dics { get;}
    }
    public interface IReportChecker
    {
        bool CheckExists(int year, int period);
    }
    public interface IPeriodChecker
    {
        bool CheckPeriod(int year, int period, out string message);
    }
    public interface IFormChecker
    {
        bool CheckForm(long formCode);
    }
    public interface IFileGenerator
    {
        void Generate(Stream stream, IContext context);
        void Generate(Stream stream, XmlDocument xdoc);
        string FileName { get;}
    }
    public enum ReportType
    {
        pdf = 0,
        rtf = 1,
        html = 2,
        xml = 3,
        PDF = pdf,
        DOC = rtf
    }
}
