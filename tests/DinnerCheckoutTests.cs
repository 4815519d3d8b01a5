using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.WcfModel.Request;
using Tools;
using Xunit;

namespace SOLRITRA.Tests
{
    /// <summary>
    /// 正餐结账请求（OrderManagerService.DinnerCheckout 的映射与 HttpUtil 的序列化）
    /// </summary>
    public class DinnerCheckoutTests
    {
        [Fact]
        public void MemberCardAndCheckedPayPasswordReachTheCheckoutRequest()
        {
            var dto = new StoreDinnerCheckoutRequestDto { BillNo = "B01", TableCode = "T01", CardId = "C01", PayPassword = "123456" };
            string json = NewJsonHelper.ToJson(dto.MapTo<StoreDinnerCheckoutRequest>());
            Assert.Contains("\"card_id\":\"C01\"", json);
            Assert.Contains("\"pay_password\":\"123456\"", json);
        }
    }
}
