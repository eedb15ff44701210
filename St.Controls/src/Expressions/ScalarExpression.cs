using System.Collections.Generic;
using St.Controls.References;

namespace St.Controls.Expressions
{
	/// <summary>
	/// Базовый тип для скалярных выражений
	/// </summary>
	public abstract class ScalarExpression : Expression
	{
		/// <summary>
		/// Создать бинарное выражение
		/// </summary>
		/// <returns></returns>
		public static BinaryExpression Binary()
		{
			// These factories are the single way the parser builds scalar nodes; each just
			// forwards its arguments to the node's constructor.
			return new BinaryExpression();
		}

		/// <summary>
		/// Создать функцию
		/// </summary>
		/// <param name="prefix">Префикс функции</param>
		/// <param name="name">Имя функции</param>
		/// <param name="arguments">Аргументы, управляющие поведением функции</param>
		/// <returns>Выражение типа функция</returns>
		public static FunctionExpression Function(string prefix, string name, IList<ScalarExpression> arguments)
		{
			return new FunctionExpression(prefix, name, arguments);
		}

		/// <summary>
		/// Создать скалярное выражение оператора с одним операндом (унарный)
		/// </summary>
		/// <param name="operation">Оператор</param>
		/// <param name="inner">Операнд</param>
		/// <returns>Унарное выражение</returns>
		public static UnaryExpression Unary(Operator operation, ScalarExpression inner)
		{
			return new UnaryExpression(operation, inner);
		}

		/// <summary>
		/// Создать обращение по адресу
		/// </summary>
		/// <param name="lag">Задержка ячейки</param>
		/// <param name="section">ID листа</param>
		/// <param name="row">ID строки</param>
		/// <param name="column">ID столбца</param>
		/// <param name="specifics">Специальные свойства (по номерам колекций)</param>
		/// <returns>Экземпляр выражения AddressExpression</returns>
		public static AddressExpression Address(int lag, Ref section, Ref row, Ref column, IList<Ref> specifics)
		{
			// The lag and the section, row and column refs go to the node as given; specifics
			// holds extra refs taken from the collection numbers.
			return new AddressExpression(lag, section, row, column, specifics);
		}

		/// <summary>
		/// Создать константу ScalarExpression
		/// </summary>
		/// <param name="val">Значение константы</param>
		/// <returns>Константное выражение</returns>
		public static ConstantExpression Constant(double val)
		{
			// Constants are held as double, so every numeric literal in a rule shares the double?
			// arithmetic used by the functions.
			return new ConstantExpression(val);
		}

		/// <summary>
		/// Создать обращение ко внешнему макросу (VBA)
		/// </summary>
		/// <param name="name">Имя макроса</param>
		public static MacroExpression Macro(string name)
		{
			return new MacroExpression(name);
		}
	}
}
