namespace Belrenix.MetaData
{
    /// <summary>
    /// Класс коллекции рядов раздела.
    /// </summary>
	public class MetaRowCollection : InternalCollection<string, MetaRow>
	{
        /// <summary>
        /// Создает новый экземпляр MetaRowCollection.
        /// </summary>
        /// <param name="parent">раздел.</param>
        public MetaRowCollection(MetaSection parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Добавляет ряд к коллекции.
        /// </summary>
        /// <param name="row">ряд.</param>
        /// <returns>элемент.</returns>
		public MetaRow Add(IRow row)
		{
			// Rows are keyed by KodName, so a duplicate row code makes Add fail in the base
			// collection.
			MetaRow item = new MetaRow(row.Code, _parent);
            item.Set(row);
			Add(item.KodName, item);
			return item;
		}		

        /// <summary>
        /// Выбирает ряд по его коду.
        /// </summary>
        public MetaRow this[long kod]
        {
            // Linear search by numeric code; returns null when no row matches.
            get
            {
                foreach (MetaRow row in this)
                {
                    if (row.Kod == kod)
                        return row;
                }
                return null;
            }
        }

        /// <summary>
        /// раздел.
        /// </summary>
        private MetaSection _parent;
	}
}
