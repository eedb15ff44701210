/*
 * Declares what the engine needs from its host: function lookup by prefix and name, form layout as
 * section ids with row ids, column ids and typed spec columns, and, for calculation, macro values
 * plus a report read per section that can link to a previous report.
 */
namespace St.Controls
{
    public enum ColumnType
    {
        Str,
        Num,
        // The names MetaData's form info uses for the same two kinds.
        text = Str,
        number = Num
    }
}
namespace St.Controls
{
    public interface ICalculateContext : IContextBase
    {
        double GetMacroValue(string macro);

        IReportInfo Report { get; }
    }
}
namespace St.Controls
{
    public interface IContextBase
    {
        IFunctionDescription GetFunction(string prefix, string name);
    }
}
namespace St.Controls
{
    public interface IFormInfo
    {
        System.Collections.Generic.IEnumerable<long> Sections { get; }
        System.Collections.Generic.IEnumerable<long> GetRows(long section);
        System.Collections.Generic.IEnumerable<long> GetColumns(long section);
        int GetSpecColumnCount(long section);
        ColumnType GetSpecColumnType(long section, int specIndex);
    }
}
namespace St.Controls
{
    public interface IFunctionDescription
    {
        string Prefix { get; }
        string Name { get; }
        bool IsAggregate { get; }

        /// <summary>
        /// Arguments and result are nullable so a missing value can pass through; the functions in
        /// this document return null for a wrong argument count or a null argument.
        /// </summary>
        double? Invoke(params double?[] arguments);
    }
}
namespace St.Controls
{
    public interface IReportInfo
    {
        System.Collections.Generic.IEnumerable<ReportItem> GetReportItems(long section);

        IReportInfo GetPreviousReport();
    }
}
