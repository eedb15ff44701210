/*
 * A dictionary entry: a key, its text value and an optional array of extra field values, exposed
 * through getters only and compared by content rather than by reference.
 */
namespace Belrenix.MetaData
{
    public class MetaDictionaryRow
    {
        public MetaDictionaryRow(string key, string value, string[] addFields)
        {
            _key = key;
            _value = value;
            _addFields = addFields;
        }

        private string _key;
        private string _value;
        private string[] _addFields;
        
        public string Key { get { return _key; } }

        public string Value { get { return _value; } }

        public string[] AddFields { get { return _addFields; } }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
                return true;

            var row = obj as MetaDictionaryRow;
            if (row != null)
            {
                // Key and Value use ordinal string equality, so two null keys or two null values
                // also match.
                if (row.Key != _key)
                    return false;
                if (row.Value != _value)
                    return false;

                // A null extra-field array and an empty one count as equal, so a row built with
                // null matches one built with new string[0]; otherwise both arrays need the same
                // length and equal strings at every position, with null entries equal to each
                // other.
                if (_addFields != null && _addFields.Length > 0)
                {
                    if (row._addFields == null || row._addFields.Length != _addFields.Length)
                        return false;
                    for (int i = 0, l = _addFields.Length; i < l; i++)
                    {
                        if (_addFields[i] != row._addFields[i])
                            return false;
                    }
                }
                else if(row._addFields != null && row._addFields.Length > 0)
                {
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// From the key alone, which equal rows share.
        /// </summary>
        public override int GetHashCode()
        {
            return _key == null ? 0 : _key.GetHashCode();
        }
    }
}
