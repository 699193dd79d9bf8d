/*
 * Checks the conversion helpers: byte and string decoding with the default, a given and the UTF-8
 * encoding, and the number, boolean and date converters in their plain, object and generic forms,
 * each taking a fallback value. Results are checked for exact conversion, for rounding to a given
 * number of decimals, and for the fallback on null, empty, unparseable or DBNull input.
 */
using System;
using System.Text;
using SolneZa;
using Xunit;

namespace Tests
{
    public class ConvertHelperTests
    {
        [Fact]
        public void BytesAndStrings()
        {
            // The test expects these three bytes to decode as UTF-8 to "a" followed by é, while
            // the ISO-8859-1 case below needs a single byte for é.
            byte[] utf8 = { 0x61, 0xC3, 0xA9 };
            Assert.Equal("ab", ConvertHelper.BytesToString(new byte[] { 0x61, 0x62 }));
            Assert.Equal("a\u00e9", ConvertHelper.BytesToString(new byte[] { 0x61, 0xE9 }, Encoding.GetEncoding("iso-8859-1")));
            Assert.Equal("a\u00e9", ConvertHelper.BytesUTF8_ToString(utf8));
            // Encoding.Default differs by platform, so the expected bytes come from it rather than
            // from a fixed array.
            Assert.Equal(Encoding.Default.GetBytes("a\u00e9"), ConvertHelper.StringToBytes("a\u00e9"));
        }

        // 数字字符串用整数与指数写法，在任何区域设置下解析结果相同
        [Fact]
        public void NumbersConvert()
        {
            Assert.Equal(12, ConvertHelper.ToInt32("12", -1));
            Assert.Equal(12, ConvertHelper.ToInt32((object)12L, -1));
            // A fractional double still gives 12, so the fraction is dropped instead of the
            // conversion failing.
            Assert.Equal(12, ConvertHelper.ToInt32<object>(12.2, -1));
            Assert.Equal(1.5f, ConvertHelper.ToFloat("15E-1", 0f));
            // 1.5, 0.125 and 12.5 are exact in binary floating point, so float, double and decimal
            // results can be compared exactly.
            Assert.Equal(1.5f, ConvertHelper.ToFloat((object)1.5, 0f));
            Assert.Equal(1.5f, ConvertHelper.ToFloat<object>(1.5m, 0f));
            Assert.Equal(0.125, ConvertHelper.ToDouble("125E-3", 0));
            Assert.Equal(0.125, ConvertHelper.ToDouble((object)0.125f, 0));
            Assert.Equal(0.125, ConvertHelper.ToDouble<object>(0.125m, 0));
            Assert.Equal(12m, ConvertHelper.ToDecimal("12", 0m));
            Assert.Equal(12.5m, ConvertHelper.ToDecimal((object)12.5, 0m));
            Assert.Equal(12.5m, ConvertHelper.ToDecimal<object>(12.5f, 0m));
        }

        [Fact]
        public void DoubleWithDecimalsRoundsToEven()
        {
            // 0.125 to two decimals gives 0.12, not 0.13, because the midpoint rounds to the even
            // digit.
            Assert.Equal(0.12, ConvertHelper.ToDouble("125E-3", 2, 0));
            Assert.Equal(2.35, ConvertHelper.ToDouble((object)2.346, 2, 0));
            // 2.5 with no decimals rounds to the even 2, and the fallback of -1 shows the rounding
            // did not fail.
            Assert.Equal(2, ConvertHelper.ToDouble<object>(2.5, 0, -1));
            // Math.Round 只接受 0 到 15 位小数，超出时返回缺省值
            Assert.Equal(-1, ConvertHelper.ToDouble((object)2.5, 16, -1));
        }

        [Fact]
        public void BooleanAndDateTimeConvert()
        {
            var day = new DateTime(2020, 3, 4);
            // Surrounding spaces are accepted, so the value is trimmed before parsing.
            Assert.True(ConvertHelper.ToBoolean(" True ", false));
            // Any nonzero number counts as true.
            Assert.True(ConvertHelper.ToBoolean((object)2, false));
            Assert.False(ConvertHelper.ToBoolean<object>("false", true));
            Assert.Equal(day, ConvertHelper.ToDateTime("2020-03-04", DateTime.MinValue));
            Assert.Equal(day, ConvertHelper.ToDateTime((object)"2020-03-04", DateTime.MinValue));
            Assert.Equal(day, ConvertHelper.ToDateTime<object>(day, DateTime.MinValue));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("x")]
        public void BadValuesGiveTheDefault(string bad)
        {
            // The fallbacks are values a parse of these inputs could not give, so getting them
            // back proves the fallback path was taken.
            DateTime max = DateTime.MaxValue;
            // Each bad string is tried both as itself and as DBNull.Value, through the object and
            // the generic overloads.
            foreach (object data in new object[] { bad, DBNull.Value })
            {
                Assert.Equal(-1, ConvertHelper.ToInt32(data, -1));
                Assert.Equal(-1, ConvertHelper.ToInt32<object>(data, -1));
                Assert.Equal(-1f, ConvertHelper.ToFloat(data, -1f));
                Assert.Equal(-1f, ConvertHelper.ToFloat<object>(data, -1f));
                Assert.Equal(-1, ConvertHelper.ToDouble(data, -1));
                Assert.Equal(-1, ConvertHelper.ToDouble<object>(data, -1));
                Assert.Equal(-1, ConvertHelper.ToDouble(data, 2, -1));
                Assert.Equal(-1, ConvertHelper.ToDouble<object>(data, 2, -1));
                Assert.Equal(-1m, ConvertHelper.ToDecimal(data, -1m));
                Assert.Equal(-1m, ConvertHelper.ToDecimal<object>(data, -1m));
                Assert.True(ConvertHelper.ToBoolean(data, true));
                Assert.True(ConvertHelper.ToBoolean<object>(data, true));
                Assert.Equal(max, ConvertHelper.ToDateTime(data, max));
                Assert.Equal(max, ConvertHelper.ToDateTime<object>(data, max));
            }
            // Typed as string here rather than object, so overload resolution can pick a more
            // specific overload than the object one used in the loop.
            Assert.Equal(-1, ConvertHelper.ToInt32(bad, -1));
            Assert.Equal(-1f, ConvertHelper.ToFloat(bad, -1f));
            Assert.Equal(-1, ConvertHelper.ToDouble(bad, -1));
            Assert.Equal(-1, ConvertHelper.ToDouble(bad, 2, -1));
            Assert.Equal(-1m, ConvertHelper.ToDecimal(bad, -1m));
            Assert.True(ConvertHelper.ToBoolean(bad, true));
            Assert.Equal(max, ConvertHelper.ToDateTime(bad, max));
        }
    }
}
