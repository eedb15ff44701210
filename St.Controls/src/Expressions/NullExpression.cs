namespace St.Controls.Expressions
{
	/// <summary>
	/// Пустое скалярное выражение (NULL)
	/// </summary>
	public sealed class NullExpression : ScalarExpression
	{
		internal override void Accept(Processor.Visitor.IVisitor v)
		{
			v.Visit(this);
		}

		/// <summary>
		/// Получить пустое выражение
		/// </summary>
		public static NullExpression Null
		{
			get { return _nullValue; }
		}

		/// <summary>
		/// One shared instance; Equals still accepts any NullExpression, so comparison need not
		/// depend on reference identity.
		/// </summary>
		private static NullExpression _nullValue = new NullExpression();

		#region Overrides of Object

		/// <summary>
		/// Сравнивает два пустых выражения
		/// </summary>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// All NULL nodes are equal to one another regardless of instance.
			return obj is NullExpression;
		}

		/// <summary>
		/// Возвращает хэш выражения NULL
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// A fixed hash keeps GetHashCode consistent with Equals for every NullExpression.
			return "NULL".GetHashCode();
		}

		/// <summary>
		/// Конвертирует выражение NULL в строку
		/// </summary>
		/// <returns>Строку, обозначающую выражение NULL</returns>
		public override string ToString()
		{
			return "NULL";
		}
		#endregion
	}
}
