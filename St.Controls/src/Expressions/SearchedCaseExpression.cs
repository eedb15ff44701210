using System.Collections.Generic;
using System.Text;
using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions
{
	/// <summary>
	/// Provides functionality for searched case expression
	/// </summary>
	public sealed class SearchedCaseExpression : CaseExpression
	{
		private IList<SearchedWhenExpression> _list;

		internal SearchedCaseExpression(IList<SearchedWhenExpression> whens, ScalarExpression elseExpression)
			: base(elseExpression)
		{
			_list = whens;
		}

		/// <summary>
		/// Gets list of when expression
		/// </summary>
		public override IEnumerable<WhenExpression> Whens
		{
			get
			{
				// Each item is yielded as its base type, so callers can walk simple and searched
				// cases the same way.
				foreach (SearchedWhenExpression item in _list)
				{
					yield return item;
				}
			}
		}

		/// <summary>
		/// Gets list of when expression
		/// </summary>
		public IList<SearchedWhenExpression> SearchedWhens
		{
			get
			{
				// The caller's list is returned as is, not a read-only copy.
				return _list;
			}
		}

		/// <summary>
		/// See base class
		/// </summary>
		internal override void Accept(IVisitor v)
		{
			v.Visit(this);
		}

		/// <summary>
		/// See base class
		/// </summary>
		public override string ToString()
		{
			StringBuilder res = new StringBuilder();
			// Leading and trailing spaces are part of the text, so output nested in other text
			// needs no extra spacing.
			res.Append(" CASE ");
			foreach (WhenExpression i in this.Whens)
			{
				res.Append(i);
			}
			// The ELSE part is printed only when the else expression is not a NullExpression.
			if (! (this.Else is NullExpression))
			{
				res.Append(" ELSE ");
				res.Append(this.Else);
			}
			res.Append(" END ");
			return res.ToString();
		}
	}
}
