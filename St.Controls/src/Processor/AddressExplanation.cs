/*
 * Resolves an address expression against the form of an execution plan into one section index,
 * lists of row and column indexes and, when specifics are present, one ref per specific built with
 * the matching spec column type. All the work happens in the constructor, which resolves the
 * section first because rows, columns and spec column types are all looked up within it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using St.Controls.Expressions;
using St.Controls.References;
using St.Controls.Processor.Tools;

namespace St.Controls.Processor
{
	/// <summary>
	/// Provides functionality for explaining an address expression
	/// </summary>
	class AddressExplanation
	{
		private long _section;
		private List<long> _rows;
		private List<long> _columns;
		private List<Ref> _specifics;
		private AddressExpression _address;

		/// <summary>
		/// Gets source specific refs
		/// </summary>
		public IList<Ref> Specifics
		{
			get
			{
				// When the address had no specifics, _specifics stays null and the address's own
				// list, which may be null or empty, is returned.
				if (_specifics == null)
					return _address.Specifics;
				return _specifics;
			}
		}

		/// <summary>
		/// Creates a new object
		/// </summary>
		/// <param name="plan">Execution plan</param>
		/// <param name="address">Address expression</param>
		public AddressExplanation(ExecutionPlan plan, AddressExpression address)
		{
			_address = address;
			RefListVisitor<long> v = new RefListVisitor<long>();
			_section = Tool.First(v.GetList(plan.Form.Sections, address.Section));

			_rows = Tool.ToList(v.GetList(plan.Form.GetRows(_section), address.Row));
			// An address matching no rows or no columns fails construction with
			// InvalidOperationException, so a built object holds at least one row and one column.
			if (_rows == null || _rows.Count == 0)
				throw new InvalidOperationException("No rows found");

			_columns = Tool.ToList(v.GetList(plan.Form.GetColumns(_section), address.Column));
			if (_columns == null || _columns.Count == 0)
				throw new InvalidOperationException("No columns found");

			if (_address.Specifics != null && _address.Specifics.Count > 0)
			{
				int specCount = _address.Specifics.Count;
				_specifics = new List<Ref>(specCount);
				RefSpecVisitor specVisitor = new RefSpecVisitor();
				for (int i = 0; i < specCount; i++)
				{
					// Specific i is typed by the section's spec column at the same index i, so the
					// order of specifics must match the order of spec columns.
					ColumnType type = plan.Form.GetSpecColumnType(_section, i);
					_specifics.Add(specVisitor.Analyze(_address.Specifics[i], type));
				}
			}
		}

		/// <summary>
		/// Gets section index
		/// </summary>
		public long Section
		{
			get
			{
				return _section;
			}
		}

		/// <summary>
		/// Gets row indexes
		/// </summary>
		public IList<long> Rows
		{
			get
			{
				return _rows;
			}
		}

		/// <summary>
		/// Gets column indexes
		/// </summary>
		public IList<long> Columns
		{
			get
			{
				return _columns;
			}
		}

		/// <summary>
		/// See base class
		/// </summary>
		public override string ToString()
		{
			StringBuilder res = new StringBuilder();

			// The doubled brace is an escaped literal, so the output starts
			// "{[section][rows][columns]", followed by one bracketed entry per specific and a
			// closing brace.
			res.AppendFormat("{{[{0}][{1}][{2}]",
				Section,
				Tool.ToString<long>(Rows, ", "),
				Tool.ToString<long>(Columns, ", "));

			if (Specifics != null)
			{
				foreach (Ref spec in this.Specifics)
				{
					res.AppendFormat("[{0}]", spec);
				}
			}

			res.Append("}");
			return res.ToString();
		}
	}
}
