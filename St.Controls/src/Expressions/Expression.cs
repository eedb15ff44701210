using St.Controls.Processor.Visitor;

namespace St.Controls.Expressions
{
	/// <summary>
	/// Базовый тип для всех выражений
	/// </summary>
	public abstract class Expression
	{
		/// <summary>
		/// Метод приема клиента (паттерн Visitor, для унификации)
		/// </summary>
		/// <param name="v"></param>
		internal abstract void Accept(IVisitor v);

		/// <summary>
		/// Преобразовать оператор к строковому значению
		/// </summary>
		/// <returns></returns>
		public static string OperatorToString(Operator op)
		{
			// Used to print expression trees back as text; comparison operators use
			// spreadsheet/SQL spelling, so equality prints "=" and inequality prints "<>".
			switch (op)
			{
				// OP_NONE prints as nothing, so an expression without an operator adds no symbol
				// to the text.
				case Operator.OP_NONE:
					return "";

				case Operator.OP_PLUS:
					return "+";
				case Operator.OP_MINUS:
					return "-"; 
				case Operator.OP_MULTIPLY:
					return "*";
				case Operator.OP_DIVIDE:
					return "/";
				case Operator.OP_MODULO:
					return "%";

				case Operator.LOGIC_AND:
					return "and";
				case Operator.LOGIC_OR:
					return "or";
				case Operator.LOGIC_NOT:
					return "not";

				case Operator.DIF_EUAL:
					return "=";
				case Operator.DIF_NOTEUAL:
					return "<>";
				case Operator.DIF_GREATE:
					return ">";
				case Operator.DIF_GREATEOREUAL:
					return ">=";
				case Operator.DIF_LESS:
					return "<";
				case Operator.DIF_LESOREQUAL:
					return "<=";
			}

			// Any operator not listed falls back to its enum member name, so new members still
			// print, though not as symbols.
			return op.ToString();
		}
	}
}
