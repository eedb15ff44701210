/*
 * Represents a call to a named function with an optional prefix and scalar arguments, and renders
 * it as text in the form prefix.name(a, b). The constructor wraps the given argument list in a
 * read-only view instead of copying it, so changes to the caller's list show through Arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using St.Controls.Processor.Visitor;
using System.Collections.ObjectModel;

namespace St.Controls.Expressions
{
	/// <summary>
	/// Provides functionality for functions
	/// </summary>
	public sealed class FunctionExpression : ScalarExpression
	{
		private string _prefix;
		private string _name;
		private ReadOnlyCollection<ScalarExpression> _arguments;

		internal FunctionExpression(string prefix, string name, IList<ScalarExpression> arguments)
		{
			_name = name;
			_prefix = prefix;
			// A null argument list leaves _arguments null, so Arguments returns null rather than
			// an empty list; ToString treats null and empty alike and prints "()".
			if (arguments != null)
				_arguments = new ReadOnlyCollection<ScalarExpression>(arguments);
		}

		/// <summary>
		/// Gets function name
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// Gets function prefix
		/// </summary>
		public string Prefix
		{
			get
			{
				return _prefix;
			}
		}

		/// <summary>
		/// Gets function arguments
		/// </summary>
		public IList<ScalarExpression> Arguments
		{
			get
			{
				return _arguments;
			}
		}

		/// <summary>
		/// See base class
		/// </summary>
		public override string ToString()
		{
			StringBuilder str = new StringBuilder();
			// The prefix and its dot are written only when the prefix is non-empty; with name
			// "abs" and one argument x, a null prefix gives "abs(x)" while prefix "m" gives
			// "m.abs(x)".
			if (!String.IsNullOrEmpty(_prefix))
			{
				str.Append(_prefix);
				str.Append(".");
			}
			str.Append(_name);
			str.Append("(");
			if (_arguments != null && _arguments.Count > 0)
			{
				for (int i = 0; i < _arguments.Count; i++)
				{
					if (i > 0)
					{
						str.Append(", ");
					}
					str.Append(_arguments[i]);
				}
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
