using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店沽清列表请求请求
    /// </summary>
    public class StoreSellOutTableRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 沽清类型
        /// </summary>
        public SellOutTableType? SellOutTableType { get; set; }

    }
}
