/*
 * Holds an ordered chain of logical expressions, each paired with the operator that joins it to
 * the one before, and renders the chain as one parenthesized string. Add appends to a private list
 * that Items exposes only through a read-only wrapper over that same list, so callers see later
 * additions but cannot change the list through Items.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions
{
	/// <summary>
	/// Binary logical expression
	/// </summary>
	public sealed class BinaryLogicalExpression : LogicalExpression
	{
		private ReadOnlyCollection<KeyValuePair<Operator, LogicalExpression>> _readOnly;
		private List<KeyValuePair<Operator, LogicalExpression>> _list = new List<KeyValuePair<Operator, LogicalExpression>>();

		internal BinaryLogicalExpression()
		{
			_readOnly = new ReadOnlyCollection<KeyValuePair<Operator, LogicalExpression>>(_list);
		}

		/// <summary>
		/// Adds a new expression
		/// </summary>
		public void Add(Operator op, LogicalExpression item)
		{
			_list.Add(new KeyValuePair<Operator, LogicalExpression>(op, item));
		}

		/// <summary>
		/// Items
		/// </summary>
		public IList<KeyValuePair<Operator, LogicalExpression>> Items
		{
			get
			{
				return _readOnly;
			}
		}

		/// <summary>
		/// See base class
		/// </summary>
		public override string ToString()
		{
			StringBuilder str = new StringBuilder();
			str.Append("(");
			for (int i = 0; i < _list.Count; i++)
			{
				KeyValuePair<Operator, LogicalExpression> item = _list[i];
				// The first pair's operator is never printed: pairs (op1, A) and (op2, B) render
				// as "(A", the text of op2, "B)", so op1 only fills the slot.
				if (i > 0)
				{
					str.Append(" ");
					str.Append(OperatorToString(item.Key));
					str.Append(" ");
				}
				str.Append(item.Value);
			}
			str.Append(")");
			return str.ToString();
		}

		/// <summary>
		/// See base class
		/// </summary>
		internal override void Accept(IVisitor v)
		{
			v.Visit(this);
		}
	}
}
