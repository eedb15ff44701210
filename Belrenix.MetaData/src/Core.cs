/*
 * Helpers shared by the metadata code: number parsing with the invariant culture that returns zero
 * instead of failing, and lookup of the current report's user data through the request context.
 * The parse helpers never throw on bad text. A caller that must tell a real zero from input that
 * would not parse uses the double overload with the out flag. GetUserData reads a session key from
 * the context and fetches the object stored under it. When the context asks for it, GetUserData
 * returns the previous-period data instead.
 */
using System;
using Belrenix.Common;
using System.Globalization;

namespace Belrenix.MetaData
{
    internal static class Core
    {
        /// <summary>
        /// Returns 0 for null, empty, non-numeric or out-of-range text, so a stored 0 and bad input
        /// give the same result.
        /// </summary>
        public static long ParseLong(string str)
        {
            long res;
            if (long.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out res))
            {
                return res;
            }
            return 0;
        }
        /// <summary>
        /// Same rule as ParseLong: anything that does not parse as an int, including overflow,
        /// gives 0.
        /// </summary>
        public static int ParseInt(string str)
        {
            int res;
            if (int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out res))
            {
                return res;
            }
            return 0;
        }
        public static short ParseShort(string str)
        {
            short res;
            if (short.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out res))
            {
                return res;
            }
            return 0;
        }
        /// <summary>
        /// Discards the parse flag; use the two-argument overload when 0 must be told apart from
        /// missing input.
        /// </summary>
        public static double ParseDouble(string str)
        {
            bool res;
            return ParseDouble(str, out res);
        }
		
        /// <summary>
        /// bNotNull is true only when a value was parsed; null or empty text and failed parses both
        /// return 0 with the flag false.
        /// </summary>
        public static double ParseDouble(string str, out bool bNotNull)
        {
            if (string.IsNullOrEmpty(str))
            {
                bNotNull = false;
                return 0;
            }
            // Both '.' and ',' become the invariant '.', so "1,5" and "1.5" each parse as 1.5;
            // text such as "1,234.5" becomes "1.234.5", which fails and returns 0.
            str = str.Replace(".", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
            str = str.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
            double res;
            if(double.TryParse(str, 
                NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent,
                CultureInfo.InvariantCulture, out res))
            {
                bNotNull = true;
                return res;
            }
            bNotNull = false;
            return 0;
        }
        /// <summary>
        /// Throws MetaControlException when the context has no usable user data.
        /// </summary>
        public static UserData GetUserData(IContext context)
        {
            return GetUserData(context, true);		
        }
        /// <summary>
        /// The context value under "UserData" is only a session key; the session entry must be a
        /// UserData object, otherwise it counts as absent.
        /// </summary>
        public static UserData GetUserData(IContext context, bool throwExc)
        {
            string k= context["UserData"];
            if(!string.IsNullOrEmpty(k))
            {
                UserData ud = context.Session[k] as UserData;
                if (ud != null)
                {
                    // When prevPeriod parses as true, the previous-period data is returned; false,
                    // empty or unparsable text keeps the current data.
                    string prevPeriod = context["prevPeriod"];
                    bool b;
                    if (!string.IsNullOrEmpty(prevPeriod) && bool.TryParse(prevPeriod, out b))
                    {
                        if (b)
                        {
                            return ud.Previous;
                        }
                    }
                    return ud;
                }
            }
            // With throwExc false, a missing key or a missing or mistyped session entry returns
            // null instead of throwing.
            if (throwExc)
            {
                throw new MetaControlException("Не найдена информация об отчете", MetaControlExceptionStatus.ReportNotFound);
            }
            return null;
        }
    }
}
