using System.Collections.Generic;

namespace St.Controls.Expressions
{
	/// <summary>
	/// Базового тип для выражений оператора CASE.
	/// Два его основных подтипа - простой CASE-оператор и "ищущий"
	/// </summary>
	public abstract class CaseExpression : ScalarExpression
	{
		/// <summary>
		/// Выражения WHEN-THEN
		/// </summary>
		public abstract IEnumerable<WhenExpression> Whens { get; }

		/// <summary>
		/// Выражения ELSE
		/// </summary>
		public ScalarExpression Else
		{
			get { return _else; }
		}

		private ScalarExpression _else;

		/// <summary>
		/// Создать базовое выражение CASE
		/// </summary>
		/// <param name="elseExpression">Выражение ELSE</param>
		public CaseExpression(ScalarExpression elseExpression)
		{
			// A CASE without ELSE gets the shared NullExpression, so Else is never null and
			// unmatched input yields NULL.
			if (elseExpression == null)
				_else = NullExpression.Null;
			else
				_else = elseExpression;
		}

		/// <summary>
		/// Создать CASE-выражение
		/// </summary>
		/// <param name="input">Входное выражение</param>
		/// <param name="whens">Выражения WHEN-THEN</param>
		/// <param name="elseExpr">Выражение ветки ELSE</param>
		public static SimpleCaseExpression Case(ScalarExpression input, IList<SimpleWhenExpression> whens, ScalarExpression elseExpr)
		{
			// Simple form: input is compared with each WHEN value, as in CASE x WHEN 1 THEN ...
			return new SimpleCaseExpression(input, whens, elseExpr);
		}

		/// <summary>
		/// Создать логическое выражение CASE
		/// </summary>
		public static SearchedCaseExpression Case(IList<SearchedWhenExpression> whens, ScalarExpression elseExpr)
		{
			// Searched form: each WHEN holds its own logical condition and needs no input
			// expression.
			return new SearchedCaseExpression(whens, elseExpr);
		}

		/// <summary>
		/// Создать WHEN-THEN конструкцию
		/// </summary>
		/// <param name="when">Условие when</param>
		/// <param name="then">Выражения then</param>
		public static SimpleWhenExpression When(ScalarExpression when, ScalarExpression then)
		{
			// Overloads differ only by the type of the when argument; a LogicalExpression picks
			// the searched overload below.
			return new SimpleWhenExpression(when, then);
		}

		/// <summary>
		/// Создать логическую WHEN-THEN конструкцию
		/// </summary>
		/// <param name="when">Условие when</param>
		/// <param name="then">Выражения then</param>
		public static SearchedWhenExpression When(LogicalExpression when, ScalarExpression then)
		{
			return new SearchedWhenExpression(when, then);
		}
	}
}
