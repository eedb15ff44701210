namespace St.Controls.Processor.Context.Functions
{
	/// <summary>
	/// Функция суммирования всей колекции 
	/// </summary>
	internal sealed class FunctionSum : IFunctionDescription
	{
		#region Члены IFunction

		/// <summary>
		/// Префикс обекта, которому принадлежит функция (если есть)
		/// Для просто sum - префикса нет, но такая функция может быть у любого объекта.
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
			get { return "sum"; }
		}

		/// <summary>
		/// Является ли функция агрегатной
		/// </summary>
		public bool IsAggregate
		{
			// Marked aggregate, so it is called with a whole collection of values rather than a
			// fixed argument list.
			get { return true; }
		}

		/// <summary>
		/// Запустить функцию на выполнение
		/// </summary>
		/// <param name="arguments">Параметры, которые передаются функции</param>
		/// <returns>Результат выполнения</returns>
		public double? Invoke(params double?[] arguments)
		{
			if (arguments == null)
				return null;

			// Stays null until the first non-null value is seen, so an empty or all-null input
			// gives null, not 0.
			double? result = null;
			foreach (double? val in arguments)
			{
				// Null entries are skipped rather than making the total null. Example: sum(2,
				// null, 3) is 5.
				if(val.HasValue)
				{
					if (!result.HasValue)
						result = val; 
					else
					{
						result += val;
					}
				}
			}

			return result;
		}

		#endregion
	}
}
