namespace St.Controls.Processor.Context.Functions
{
	/// <summary>
	/// Функция nullif
	/// </summary>
	internal sealed class FunctionNullIf : IFunctionDescription
	{
		#region Члены IFunction

		/// <summary>
		/// Префикс обекта, которому принадлежит функция (если есть)
		/// Для просто nullif - префикса нет, но такая функция может быть у любого объекта.
		/// Например, какой-то объект, внтури которого храяться зона действия 
		/// и его режим - зоны технологического проекта.
		/// </summary>
		public string Prefix
		{
			get { return null; }
		}

		/// <summary>
		/// Имя функции
		/// </summary>
		public string Name
		{
			get { return "nullif"; }
		}

		/// <summary>
		/// Является ли функция агрегатной
		/// </summary>
		public bool IsAggregate
		{
			get { return false; }
		}

		/// <summary>
		/// Запустить функцию на выполнение
		/// </summary>
		/// <param name="arguments">Параметры, которые передаются функции</param>
		/// <returns>Результат выполнения</returns>
		public double? Invoke(params double?[] arguments)
		{
			// Any call with other than exactly two arguments yields null instead of throwing, so a
			// malformed call evaluates as an empty cell.
			if (arguments == null || arguments.Length != 2)
				return null;

			double? first = arguments[0];
			double? second = arguments[1];

			// Lifted equality on double?: two nulls compare equal, so nullif(null, null) is null,
			// and nullif(null, 3) returns null as the first. Example: nullif(5, 5) is null, nullif(5, 3)
			// is 5.
			if (first == second)
				return null;
			return first;
		}

		#endregion
	}
}
