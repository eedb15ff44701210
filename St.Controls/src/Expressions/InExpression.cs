/*
 * Represents a test of whether a scalar expression appears in a list of scalar expressions, and
 * renders it as "main in (a, b)".
 */
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions
{
	/// <summary>
	/// Provides functionality for in expression
	/// </summary>
	public sealed class InExpression : LogicalExpression
	{
		private ScalarExpression _main;
		private ReadOnlyCollection<ScalarExpression> _list;

		internal InExpression(ScalarExpression main, IList<ScalarExpression> list)
		{
			_main = main;
			// The list is wrapped, not copied, so later changes to the caller's list show through
			// List; a null list makes the ReadOnlyCollection constructor throw.
			_list = new ReadOnlyCollection<ScalarExpression>(list);
		}

		/// <summary>
		/// Gets main expression
		/// </summary>
		public ScalarExpression Main
		{
			get
			{
				return _main;
			}
		}

		/// <summary>
		/// Expression list
		/// </summary>
		public IList<ScalarExpression> List
		{
			get
			{
				return _list;
			}
		}

		/// <summary>
		/// See base class
		/// </summary>
		public override string ToString()
		{
			StringBuilder str = new StringBuilder();
			str.Append(_main);
			str.Append(" in (");
			for (int i = 0; i < _list.Count; i++)
			{
				if (i > 0)
					str.Append(", ");
				str.Append(_list[i]);
			}
			str.Append(")");
			return str.ToString();
		}

		internal override void Accept(IVisitor v)
		{
			v.Visit(this);
		}
	}
}
