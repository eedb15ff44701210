/*
 * Parses a dictionary filter expression made of a field, a comparison operator and a prefixed
 * value. The value's prefix picks one of two subclasses: '#' gives a cell reference and '@' a
 * title field reference. Create turns the operator into its SQL-style form. Each subclass supplies
 * GetRealValue, which returns the value used for the comparison: the cell variant returns what it
 * is given, and the title variant reads the user's footer.
 */
using System;
using Belrenix.Common;

namespace Belrenix.MetaData
{
    public abstract class MetaDicExpression
    {
        private string _field;
        private string _op;
        private string _value;
        private MetaForm _form;

        protected MetaDicExpression(MetaForm form, string field, string op, string value)
        {
            _form = form;
            _field = field;
            _value = value;
            _op = op;
        }

        public MetaForm Form
        {
            get { return _form; }
        }

        public string DicField
        {
            get { return _field; }
        }

        public string Op
        {
            get { return _op; }
        }

        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Two-character operators are listed before their one-character prefixes, so the operator
        /// search in Create finds '&gt;=' before it can find '=' or '&gt;'.
        /// </summary>
        private static string[] separator = new string[] { "!=", "<>", "==", "!>", "!<", ">=", "<=", "=", ">", "<" };

        public static MetaDicExpression Create(MetaForm form, string expression)
        {
            // Example: "kod != #1,2,3" splits into "kod " and " #1,2,3". Two operators, or a
            // missing side, give a part count other than two and a null result.
            string[] parts = expression.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
                return null;

            string op = null;
            foreach (string item in separator)
            {
                if (expression.Contains(item))
                {
                    op = item;
                    break;
                }
            }

            if (op == null)
                return null;

            string field = parts[0].Trim();
            // Substring(1) drops the '#' or '@' prefix, so the example value becomes "1,2,3".
            string value = parts[1].Trim().Substring(1);

            // Maps the negated and doubled forms to SQL equivalents: '!=' becomes '<>', '!<'
            // becomes '>=', '!>' becomes '<=' and '==' becomes '='.
            switch (op)
            {
                case "!=": op = "<>"; break;
                case "!<": op = ">="; break;
                case "!>": op = "<="; break;
                case "==": op = "="; break;
                default:
                    break;
            }

            if (parts[1].Trim().StartsWith("#"))
            {
                return new MetaDicExpressionCell(form, field, op, value);
            }
            else if (parts[1].Trim().StartsWith("@"))
            {
                return new MetaDicExpressionTitle(form, field, op, value);
            }

            return null;
        }

        public abstract string GetRealValue(UserData data, string val);
    }

    public class MetaDicExpressionCell : MetaDicExpression
    {
        internal MetaDicExpressionCell(MetaForm form, string field, string op, string value) : base(form, field, op, value)
        { }

        private MetaCell _cell = null;
        public MetaCell Cell
        {
            // The value is read as section code, row code and column code separated by commas. A
            // cell that is found is cached, while a failed lookup returns null and is tried again
            // on the next call.
            get {
                if (this._cell == null)
                {
                    string[] path = this.Value.Split(',');
                    if (path.Length != 3)
                        return null;

                    int sectionCode = Core.ParseInt(path[0]);
                    MetaSection section = this.Form.Sections[sectionCode];
                    if (section == null)
                        return null;
                    MetaRow row = section.Rows[path[1]];
                    if (row == null)
                        return null;
                    this._cell = row.Cells[path[2]];
                }

                return this._cell;
            }
        }

        public override string GetRealValue(UserData data, string val)
        {
            // Passes the supplied value through unchanged; only the title variant looks the value
            // up.
            return val;
        }
    }

    public class MetaDicExpressionTitle : MetaDicExpression
    {
        internal MetaDicExpressionTitle(MetaForm form, string field, string op, string value) : base(form, field, op, value)
        { }

        public override string GetRealValue(UserData data, string val)
        {
            // Ignores val and returns the user's footer entry whose key is this expression's
            // Value.
            return data.Footer[Value];
        }
    }
}
