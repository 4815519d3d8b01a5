using System.Collections.Generic;
using Tools;
using Xunit;

namespace SOLRITRA.Tests
{
    /// <summary>
    /// 登录、门店绑定与结账所用的工具方法
    /// </summary>
    public class ToolsTests
    {
        [Fact]
        public void PasswordIsSentAsLowerCaseHexMd5()
        {
            // The result is 32 lowercase hex digits. An empty input hashes too, rather than
            // failing.
            Assert.Equal("e10adc3949ba59abbe56e057f20f883e", EDecrypt.MD5Encrypt("123456"));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", EDecrypt.MD5Encrypt(""));
        }

        [Theory]
        [InlineData("13812345678", true)]
        [InlineData("19912345678", true)]
        [InlineData("12812345678", false)]
        [InlineData("1381234567", false)]
        [InlineData("138123456789", false)]
        [InlineData("2381234567a", false)]
        [InlineData(null, false)]
        public void MerchantPhoneMustBeElevenDigitMobile(string phone, bool valid)
        {
            // Null gives false rather than throwing.
            Assert.Equal(valid, RexHelper.ValidPhone(phone));
        }

        [Fact]
        public void DiscountTypedByStaffAndRateSentToServerConvertBothWays()
        {
            // In this example the rate is 1 − 8.8 / 10 = 0.12, and RateToDiscount reverses it
            // exactly.
            Assert.Equal(0.12m, Util.DiscountToRate(8.8m));
            Assert.Equal(8.8m, Util.RateToDiscount(0.12m));
            // Digits past two decimals are cut, not rounded, and non-digits are dropped.
            Assert.Equal("8.85", Util.ReplaceTowNumber("8.856"));
            Assert.Equal("8.", Util.ReplaceTowNumber("8.折"));
            Assert.Equal("", Util.ReplaceTowNumber("折"));
        }

        [Fact]
        public void CartLineIdsFromTwoWorkersNeverRepeat()
        {
            // One set for both workers, so a repeat across the two instances fails as well.
            var ids = new HashSet<long>();
            IdWorker page = new IdWorker(), dialog = new IdWorker();
            for (int i = 0; i < 2000; i++)
            {
                Assert.True(ids.Add(page.NextId()));
                Assert.True(ids.Add(dialog.NextId()));
            }
        }
    }
}
