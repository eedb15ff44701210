using System.Globalization;

namespace Belrenix.MetaData.Controls
{
    public static class Tools
    {
        /// <summary>
        /// Returns maximal key among all keys that can be parsed to Integer
        /// </summary>
        public static int GetMaxDictionaryKey(IMetaDictionary dic)
        {
            int max = int.MinValue;
            int value;
            foreach (string key in dic.Keys)
            {
                if (int.TryParse(key, NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                        && value > max)
                {
                    max = value;
                }
            }
            return max;
        }
        
    }
}
