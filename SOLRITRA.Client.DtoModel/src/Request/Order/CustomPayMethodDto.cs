/*
 * Describes one custom pay method by code and name, with the total fee assigned to it.
 */
namespace SOLRITRA.Client.DtoModel.Request.Order
{
    /// <summary>
    /// 自定义支付方式
    /// </summary>
    public class CustomPayMethodDto
    {
        public string PayCode { get; set; }

        public string PayName { get; set; } 

        public decimal TotalFee { get; set; }
    }
}
