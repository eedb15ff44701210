using System;
using Antlr.Runtime;
using St.Controls.Expressions;
using St.Controls.Parser;
using St.Controls.Processor;
using St.Controls.Rules;

namespace St.Controls
{
	/// <summary>
	/// Исключение в процессе загрузки контроля
	/// </summary>
	public class StControlException : Exception
	{
		/// <summary>
		/// Создать с текстом по которому вылетели исключение
		/// </summary>
		/// <param name="message">Сообщение</param>
		public StControlException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// Класс, характеризующий один контроль.
	/// </summary>
	public sealed class StControl : Expression
	{
		#region Конструктор
		/// <summary>
		/// Создать контроль
		/// </summary>
		/// <param name="id">ID контроля</param>
		/// <param name="name">Имя контроля</param>
		/// <param name="rule">Правила контроля</param>
		/// <param name="clause">Выражение, которое должно быть истинно для срабатывания</param>
		/// <param name="period">Выражение, которое описывает период активности контроля</param>
		/// <param name="delta">Дельта предупреждения</param>
		/// <param name="drob">Разрядность дробной части</param>
		public StControl(int id, string name, string rule, string clause, string period, decimal delta, int drob)
		{
			_id = id;
			_name = name;
			_delta = delta;
			_drob = drob;

			if (rule != null)
				rule = rule.Trim();

			if (clause != null)
				clause = clause.Trim();

			if (period != null)
				period = period.Trim();

			// Zero or negative precision falls back to 2 fractional digits.
			if (_drob <= 0)
				_drob = 2; // по умолчанию 2 разряда в дробной части

			// Parse failures never escape the constructor: the control is still created and only
			// flagged as corrupted.
			try
			{
				// A null rule counts as corrupted; clause and period may be null or empty, and
				// then stay null.
				if (rule == null)
					throw new StControlException("Rule is null");

				// Парсим с нижнего регистра:
				// (что бы парсилось 'INT')
				Rule parsedRule = ParseRule(rule.ToLower());

				// (что бы парсилось 'IN')
				LogicalExpression parsedClause = null;
				if (!string.IsNullOrEmpty(clause))
					parsedClause = ParseClause(clause.ToLower());

				// Built only after the rule and the clause both parse, so a corrupted control may
				// have a null MainItem.
				_mainItem = new ControlItem(parsedRule, parsedClause);
				// парсим выражение
				if (!String.IsNullOrEmpty(period))
					_period = ParseClause(period.ToLower());
			}
			catch (StControlException)
			{
				// Syntax errors counted by the parser or the lexer land here through the
				// StControlException thrown below.
				_corrupted = true;
			}
			catch (RecognitionException)
			{
				// RecognitionException comes straight from ANTLR when its own recovery gives up.
				_corrupted = true;
			}
		}
		#endregion

		#region Декларация членов
		#region IsCorrupted
		/// <summary>
		/// Контроль с ошибками
		/// </summary>
		public bool IsCorrupted
		{
			get { return _corrupted; }
			// The setter ignores its value: it can only mark a control corrupted and never clear
			// the flag.
			internal set { _corrupted = true; }
		}
		#endregion

		#region Parsing
		/// <summary>
		/// Выполнить парсинг правил контроля
		/// </summary>
		/// <param name="text"></param>
		private static Rule ParseRule(string text)
		{
			ANTLRStringStream inStream = new ANTLRStringStream(text);
			StControlsLexer lexer = new StControlsLexer(inStream);
			TokenRewriteStream tokens = new TokenRewriteStream(lexer);
			StControlsParser parser = new StControlsParser(tokens);

			Rule result = parser.rule();
			// ANTLR recovers from many errors without throwing, so the error counters of both
			// parser and lexer are checked to reject partial parses.
			if (parser.NumberOfSyntaxErrors > 0 || parser.CountErrors > 0 || lexer.NumberOfSyntaxErrors > 0 || lexer.CountErrors > 0)
				throw new StControlException("Syntax errors");

			return result;
		}

		/// <summary>
		/// Выполнить парсинг условий контроля
		/// </summary>
		/// <param name="text"></param>
		private static LogicalExpression ParseClause(string text)
		{
			ANTLRStringStream inStream = new ANTLRStringStream(text);
			StControlsLexer lexer = new StControlsLexer(inStream);
			TokenRewriteStream tokens = new TokenRewriteStream(lexer);
			StControlsParser parser = new StControlsParser(tokens);

			// Clause and period share the logical_expression grammar entry, so both must be
			// boolean expressions.
			LogicalExpression result = parser.logical_expression();
			if (parser.NumberOfSyntaxErrors > 0 || parser.CountErrors > 0 || lexer.NumberOfSyntaxErrors > 0 || lexer.CountErrors > 0)
				throw new StControlException("Syntax errors");
			return result;
		}
		#endregion
		#endregion

		#region Св-ва
		/// <summary>
		/// ID контроля
		/// </summary>
		public int ID
		{
			get { return _id; }
		}

		/// <summary>
		/// Главное правило интелекта контроля
		/// </summary>
		public ControlItem MainItem
		{
			get { return _mainItem; }
		}

		/// <summary>
		/// Период активности интелекта контроля
		/// </summary>
		public LogicalExpression Period
		{
			get { return _period; }
		}

		/// <summary>
		/// Имя контроля
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Дельта для проверки контроля на предупреждение
		/// </summary>
		public decimal Delta
		{
			get { return _delta; }
		}

		/// <summary>
		/// Разрядность дробной части
		/// </summary>
		public int Drob
		{
			get { return _drob; }
		}

		/// <summary>
		/// Internal slot for an ExecutionPlan object; this class neither reads nor writes it.
		/// </summary>
		internal ExecutionPlan Plan { get; set; }
		#endregion

		#region Визитер
		internal override void Accept(Processor.Visitor.IVisitor v)
		{
			v.Visit(this);
		}
		#endregion

		#region Private Fields
		private int _id;
		private ControlItem _mainItem;
		private LogicalExpression _period;
		private string _name;
		private decimal _delta;
		private int _drob;
		private bool _corrupted;
		#endregion
	}
}
