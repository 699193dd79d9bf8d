/*
 * Converts bytes to and from text, and turns loosely typed values such as database fields into
 * Int32, Boolean, float, double, decimal and DateTime without throwing on bad input. Each target
 * type has three overloads: a generic one for reference types, one for object and one for string;
 * double adds rounding variants of all three. The generic and object overloads return the caller's
 * default for null or DBNull.Value, and otherwise hand the value to System.Convert, turning any
 * exception into that default. The string overloads return the default for null or empty text, and
 * otherwise use the type's TryParse with the current culture. By C# overload rules, a string
 * argument binds to the string overload, an argument typed object binds to the object overload,
 * and any other class type binds to the generic one.
 */
using System;
using System.Text;

namespace SolneZa
{
    /// <summary>
    /// 数据格式转换
    /// </summary>
    public class ConvertHelper
    {
        /// <summary>
        /// bytes -> string
        /// </summary>
        /// <param name="bytes">bytes</param>
        /// <returns></returns>
        public static string BytesToString(byte[] bytes)
        {
            // Encoding.Default depends on the runtime: it is the machine's ANSI code page on .NET
            // Framework and UTF-8 on .NET Core and later, so the same bytes can decode differently
            // on the two.
            return Encoding.Default.GetString(bytes);
        }
        /// <summary>
        /// bytes -> string
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string BytesToString(byte[] bytes, Encoding encoding)
        {
            // A null bytes array makes GetString throw ArgumentNullException, and a null encoding
            // fails on the call itself; neither case falls back to a default.
            return encoding.GetString(bytes);
        }
        /// <summary>
        /// bytes(UTF8) -> string
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string BytesUTF8_ToString(byte[] bytes)
        {
            // UTF-8 decoding replaces invalid byte sequences with U+FFFD replacement characters
            // instead of throwing.
            return BytesToString(bytes, Encoding.UTF8);
        }
        /// <summary>
        /// string -> bytes
        /// (在这里需假定str不为null)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] StringToBytes(string str)
        {
            // Encodes with Encoding.Default, the same encoding BytesToString(bytes) decodes with.
            return Encoding.Default.GetBytes(str);
        }

        /// <summary>
        /// 将对象转换为Int32类型(是为了解决：若对象为null时产生错误的情况)
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Int32整型值</returns>
        public static Int32 ToInt32<T>(T data, Int32 defValue) where T : class
        {
            // DBNull.Value, which data readers and DataRow return for SQL NULL, is treated as
            // missing, the same as null.
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // Convert.ToInt32 needs an IConvertible value. It parses strings with the current
                // culture and rounds floating values to the nearest even number, so 2.5 gives 2
                // and 3.5 gives 4. Values that are out of range or cannot be converted throw, and
                // the catch turns that into defValue.
                return Convert.ToInt32(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Int32类型
        /// </summary>
        /// <param name="data">要转换的字符串</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Int32整型值</returns>
        public static Int32 ToInt32(string data, Int32 defValue)
        {
            if (string.IsNullOrEmpty(data)) return defValue;
            // TryParse sets result to 0 on failure, so the fallback below returns defValue
            // explicitly instead of result. Only integer text passes: " 42 " gives 42, while "4.2"
            // and "1,000" give defValue.
            Int32 result = defValue;
            if (Int32.TryParse(data, out result))
                return result;

            // 转换失败
            return defValue;
        }
        /// <summary>
        /// 将对象转换为Int32类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Int32整型值</returns>
        public static Int32 ToInt32(object data, Int32 defValue)
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // This is the overload chosen for arguments typed object, including boxed column
                // values such as a long or a decimal. It converts them the same way as the generic
                // overload.
                return Convert.ToInt32(data);
            }
            catch { return defValue; }
        }

        /// <summary>
        /// 将对象转换为Boolean类型(注意：将全部的Boolean转换错误的情况集中处理)
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Boolean类型值</returns>
        public static Boolean ToBoolean<T>(T data, Boolean defValue) where T : class
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // Convert.ToBoolean treats any nonzero number as true and zero as false, and
                // parses strings with Boolean.Parse. Types such as DateTime throw, which yields
                // defValue.
                return Convert.ToBoolean(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Boolean类型(解决字符串true识别)
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Boolean类型值</returns>
        public static Boolean ToBoolean(string data, Boolean defValue)
        {
            if (string.IsNullOrEmpty(data)) return defValue;

            Boolean result = defValue;
            // Only "true" or "false" are accepted, in any letter case and with surrounding
            // whitespace allowed. Text such as "1", "0" or "yes" returns defValue.
            if (Boolean.TryParse(data, out result))
                return result;

            // 转换失败
            return defValue;
        }
        /// <summary>
        /// 将对象转换为Boolean类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Boolean类型值</returns>
        public static Boolean ToBoolean(object data, Boolean defValue)
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // Unlike the string overload, a boxed number converts here: 1 or -3 gives true,
                // and 0 gives false.
                return Convert.ToBoolean(data);
            }
            catch { return defValue; }
        }

        /// <summary>
        /// 将对象转换为Float类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static float ToFloat<T>(T data, float defValue) where T : class
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // Convert.ToSingle narrows a double to the nearest float, keeping about seven
                // significant digits. A double beyond float's range becomes infinity instead of
                // throwing.
                return Convert.ToSingle(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Float类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static float ToFloat(object data, float defValue)
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                return Convert.ToSingle(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Float类型
        /// </summary>
        /// <param name="data">要转换的字符串</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Float类型值</returns>
        public static float ToFloat(string data, float defValue)
        {
            if (string.IsNullOrEmpty(data)) return defValue;
            float result = defValue;
            // float.TryParse accepts a decimal point, an exponent and the current culture's group
            // separators. Under a culture that groups with commas, "1,234.5" gives 1234.5.
            if (float.TryParse(data, out result))
                return result;

            // 转换失败
            return defValue;
        }

        /// <summary>
        /// 将对象转换为Double类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static double ToDouble<T>(T data, double defValue) where T : class
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // Widening a float keeps its binary error: 0.1f becomes about 0.10000000149 as a
                // double.
                return Convert.ToDouble(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Double类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="decimals">小数位数</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static double ToDouble<T>(T data, int decimals, double defValue) where T : class
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // Math.Round(value, decimals) rounds midpoints to even, so 2.5 rounded to 0 places
                // gives 2. It accepts decimals only from 0 to 15; any other value throws, and the
                // catch turns that into defValue.
                return Math.Round(Convert.ToDouble(data), decimals);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Double类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static double ToDouble(object data, double defValue)
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                return Convert.ToDouble(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Double类型
        /// </summary>
        /// <param name="data">要转换的字符串</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Double类型值</returns>
        public static double ToDouble(string data, double defValue)
        {
            if (string.IsNullOrEmpty(data)) return defValue;
            double result = defValue;
            if (double.TryParse(data, out result))
                return result;

            // 转换失败
            return defValue;
        }
        /// <summary>
        /// 将对象转换为Double类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="decimals">小数位数</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static double ToDouble(object data, int decimals, double defValue)
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // Rounding follows the same rule as the generic overload: 3.5 gives 4 and 2.5
                // gives 2 at 0 places, and decimals outside 0 to 15 ends in defValue through the
                // catch.
                return Math.Round(Convert.ToDouble(data), decimals);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Double类型
        /// </summary>
        /// <param name="data">要转换的字符串</param>
        /// <param name="decimals">小数位数</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Double类型值</returns>
        public static double ToDouble(string data, int decimals, double defValue)
        {
            if (string.IsNullOrEmpty(data)) return defValue;
            double result = defValue;
            // Here Math.Round runs outside any try, so decimals outside 0 to 15 reaches the caller
            // as ArgumentOutOfRangeException instead of returning defValue.
            if (double.TryParse(data, out result))
                return Math.Round(result, decimals);

            // 转换失败
            return defValue;
        }

        /// <summary>
        /// 将对象转换为Decimal类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static Decimal ToDecimal<T>(T data, Decimal defValue) where T : class
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // Convert.ToDecimal throws OverflowException for NaN, for infinity and for doubles
                // beyond decimal's range of about 7.9e28. Each of these yields defValue.
                return Convert.ToDecimal(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Decimal类型
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static Decimal ToDecimal(object data, Decimal defValue)
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                return Convert.ToDecimal(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为Decimal类型
        /// </summary>
        /// <param name="data">要转换的字符串</param>
        /// <param name="defValue">缺省值</param>
        /// <returns>成功转换后的Decimal类型值</returns>
        public static Decimal ToDecimal(string data, Decimal defValue)
        {
            if (string.IsNullOrEmpty(data)) return defValue;
            Decimal result = defValue;
            // Decimal.TryParse uses NumberStyles.Number, which allows a sign, a decimal point and
            // group separators but no exponent. So "1e3" gives defValue.
            if (Decimal.TryParse(data, out result))
                return result;

            // 转换失败
            return defValue;
        }

        /// <summary>
        /// 将对象转换为DateTime类型
        /// 注：在有些情况下要提供友好的处理机制，如空时返回尽可能小的日期。
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static DateTime ToDateTime<T>(T data, DateTime defValue) where T : class
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                // Convert.ToDateTime parses strings with the current culture and throws
                // InvalidCastException for numeric values, so a number never converts and returns
                // defValue.
                return Convert.ToDateTime(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为DateTime类型
        /// 注：在有些情况下要提供友好的处理机制，如空时返回尽可能小的日期。
        /// </summary>
        /// <param name="data">要转换的对象</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static DateTime ToDateTime(object data, DateTime defValue)
        {
            if (data == null || Convert.IsDBNull(data)) return defValue;
            try
            {
                return Convert.ToDateTime(data);
            }
            catch { return defValue; }
        }
        /// <summary>
        /// 将对象转换为DateTime类型
        /// </summary>
        /// <param name="data">要转换的字符串</param>
        /// <param name="defValue">缺省值</param>
        /// <returns></returns>
        public static DateTime ToDateTime(string data, DateTime defValue)
        {
            if (string.IsNullOrEmpty(data)) return defValue;

            DateTime result = defValue;
            // Parsing follows the current culture, so the same text can mean a different day, or
            // fail, on machines with other date formats. On failure, TryParse leaves
            // DateTime.MinValue in result, which is why defValue is returned explicitly.
            if (DateTime.TryParse(data, out result))
                return result;

            // 转换失败
            return defValue;
        }
    }
}
