/*
 * Tests the control engine on a small in-memory form and report. A rule, with an optional clause,
 * is built into a StControl, prepared against the Form stub, then calculated against a Report, and
 * each failed check becomes a protocol row. Control and Check keep the needed order, Prepare
 * before Calculate, and both use the base context; the Context subclass only supplies the report
 * the rule reads. Cases cover passing and failing data, wildcard sums, built-in functions,
 * clauses, corrupted formulas and the parsed formula's text.
 */
using System.Collections.Generic;
using System.Linq;
using St.Controls;
using St.Controls.Processor;
using St.Controls.Processor.Context;
using Xunit;

public class StControlTests
{
    // Section 1 with rows 10, 20, 30 and columns 1, 2, as MetaData's MetaFormInfo describes a form.
    class Form : IFormInfo
    {
        /// <summary>
        /// One section with rows 10, 20 and 30, columns 1 and 2 and no spec columns is all the
        /// rules below address, so a rule naming row 99 points outside the form.
        /// </summary>
        public IEnumerable<long> Sections { get { return new long[] { 1 }; } }
        public IEnumerable<long> GetRows(long section) { return new long[] { 10, 20, 30 }; }
        public IEnumerable<long> GetColumns(long section) { return new long[] { 1, 2 }; }
        public int GetSpecColumnCount(long section) { return 0; }
        public ColumnType GetSpecColumnType(long section, int specIndex) { return ColumnType.number; }
    }

    class Report : IReportInfo
    {
        readonly List<ReportItem> _items = new List<ReportItem>();

        // Values of row 10, 20, 30 in column 1, then in column 2.
        public Report(params double[] values)
        {
            // Index i fills row 10 * (1 + i % 3) and column 1 + i / 3. For 5, 7, 3, 15, 0, 0, rows
            // 10, 20, 30 of column 1 get 5, 7, 3 and column 2 gets 15, 0, 0.
            for (int i = 0; i < values.Length; i++)
                _items.Add(new ReportItem { Section = 1, Row = 10 * (1 + i % 3), Column = 1 + i / 3, Specifics = new string[0], Value = values[i] });
        }

        public IEnumerable<ReportItem> GetReportItems(long section) { return _items.Where(i => i.Section == section); }
        /// <summary>
        /// No previous report exists, so the rules here read only the current one.
        /// </summary>
        public IReportInfo GetPreviousReport() { return null; }
    }

    // Like MetaData's ControlContext: the built-in functions come from UserContext.
    class Context : UserContext
    {
        readonly IReportInfo _report;
        public Context(IReportInfo report) { _report = report; }
        public override IReportInfo Report { get { return _report; } }
    }

    static StControl Control(string rule, string clause = null)
    {
        var control = new StControl(7, "k7", rule, clause, null, 0, 2);
        new Engine(UserContext.BaseContext).Prepare(control, new Form());
        return control;
    }

    static List<ProtocolRow> Check(StControl control, Report report)
    {
        var protocol = new Protocol();
        // Only failed checks reach the protocol, so an empty list means the rule held.
        new Engine(UserContext.BaseContext).Calculate(new Context(report), protocol, control);
        return protocol.ToList();
    }

    [Fact]
    public void RulePassesOnGoodDataAndWritesBadDataToProtocol()
    {
        var control = Control("{[1][20][1]} <= {[1][10][1]}");

        Assert.False(control.IsCorrupted);
        // Here 3 <= 5 holds. With 7 in row 20 the rule fails, and the single row records 7 on the
        // left and 5 on the right.
        Assert.Empty(Check(control, new Report(5, 3, 0)));
        var row = Assert.Single(Check(control, new Report(5, 7, 0)));
        Assert.Same(control, row.Control);
        Assert.Equal(7m, row.Left);
        Assert.Equal(5m, row.Right);
    }

    /// <summary>
    /// radians(90) is about 1.5708 and degrees(0.5) about 28.648, yet these cases expect a pass
    /// against 1.57 and 28.65.
    /// </summary>
    [Theory]
    [InlineData("sum{[1][*][1]} = {[1][10][2]}", null, false)]
    [InlineData("sum{[1][*][1]} = {[1][20][2]}", null, true)]
    [InlineData("round({[1][20][1]} / 3, 2) = 2.33", null, false)]
    [InlineData("0 < {[1][30][1]} <= 2", null, true)]
    [InlineData("square({[1][30][1]}) = 8", null, true)]
    [InlineData("radians({[1][30][1]} * 30) = 1.57", null, false)]
    [InlineData("degrees({[1][30][1]} / 6) = 28.65", null, false)]
    [InlineData("{[1][20][1]} <= {[1][10][1]}", "{[1][30][1]} between 1 and 5", true)]
    [InlineData("{[1][20][1]} <= {[1][10][1]}", "{[1][30][1]} between 4 and 5", false)]
    [InlineData("{[1][20][1]} <= {[1][10][1]}", "{[1][30][1]} in (1, 2)", false)]
    [InlineData("{[1][20][1]} <= {[1][10][1]}", "not ({[1][30][1]} = 0 or {[1][10][2]} <> 15) and {[1][10][1]} > 0", true)]
    public void SumsFunctionsAndClausesDecideWhatFails(string rule, string clause, bool fails)
    {
        var control = Control(rule, clause);

        Assert.False(control.IsCorrupted);
        // With 5, 7, 3, 15, 0, 0 the column 1 sum is 15, which equals row 10 column 2 but not row
        // 20 column 2, which is 0. The value 3 fails 0 < x <= 2 and squares to 9, not 8. The rule
        // 7 <= 5 fails only when its clause holds: 3 lies between 1 and 5, but not between 4 and 5
        // and not in (1, 2).
        Assert.Equal(fails ? 1 : 0, Check(control, new Report(5, 7, 3, 15, 0, 0)).Count);
    }

    [Fact]
    public void ColumnWildcardReportsTheFailingColumn()
    {
        // Column 1 fails with 7 <= 5 and column 2 passes with 0 <= 1, so the one row gives the
        // column formula type and column 1.
        var row = Assert.Single(Check(Control("{[1][20][*]} <= {[1][10][*]}"), new Report(5, 7, 0, 1, 0, 0)));

        Assert.Equal(FormulaType.Columns, row.Tipf);
        Assert.Equal(1, row.StGr);
    }

    [Theory]
    [InlineData("{[1][20][1]} <= # {[1][10][1]}", null)]
    [InlineData("{[1][20][1]} <=", null)]
    [InlineData("{[1][20][1]} <= {[1][10][1]}", "{[1][30][1]} between 1")]
    [InlineData("{[1][99][1]} = 0", null)]
    public void FaultyFormulaIsMarkedCorrupted(string rule, string clause)
    {
        var control = Control(rule, clause);

        Assert.True(control.IsCorrupted);
        // Report 5, 7, 3 would fail the first rule, yet a corrupted control writes nothing.
        Assert.Empty(Check(control, new Report(5, 7, 3)));
    }

    [Theory]
    [InlineData("0<{[1][20][1]}<=10", "0|<|{[1][20][1]}|<=|10")]
    [InlineData("{[1][10][1]}|>=|{{[1][10-30,2][*]}}", "{[1][10][1]}|>=|{{[1][10-30, 2][*]}}")]
    [InlineData("{[1][10][1][РБ,a1-b2][*]} > 0", "{[1][10][1][рб, a1-b2][*]}|>|0")]
    [InlineData("DBO.MES() - -2.5 * 4 % 3 == 1", "(dbo.mes()-(-2.5*4%3))|=|1")]
    public void FormulaParsesToItsStructure(string rule, string text)
    {
        // Parsing needs no Prepare. The text joins comparison parts with |, lower-cases names and
        // codes, adds a space after commas, writes == as =, and brackets the binary minus with its
        // right side.
        Assert.Equal(text, new StControl(1, "k1", rule, null, null, 0, 2).MainItem.Rule.ToString());
    }
}
