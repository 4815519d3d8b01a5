using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 获取营业数据统计请求
    /// </summary>
    public class StoreBusinessSummaryRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 营业方式
        /// </summary>  
        public BusinessModel? BusinessModel { get; set; }
    }
}
