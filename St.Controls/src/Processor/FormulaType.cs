/*
 * Kinds of formula: row, columns or none, numbered explicitly from one.
 */
namespace St.Controls.Processor
{
    public enum FormulaType
    {
        Row = 1,
        Columns = 2,
        None = 3
    }
}
