namespace St.Controls {
    /// <summary>
    /// Информация о ячейке
    /// </summary>
    public class ReportItem {
        /// <summary>
        /// Раздел
        /// </summary>
        public long Section { get; set; }
        /// <summary>
        /// Строка
        /// </summary>
        public long Row { get; set; }
        /// <summary>
        /// Столбец
        /// </summary>
        public long Column { get; set; }
        /// <summary>
        /// Уточнения
        /// </summary>
        public string[] Specifics { get; set; }
        /// <summary>
        /// Значение
        /// </summary>
        public double Value { get; set; }
    }
}
