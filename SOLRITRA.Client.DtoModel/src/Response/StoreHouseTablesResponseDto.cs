using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店台位列表查询响应dto
    /// </summary>
    public class StoreHouseTablesResponseDto:BaseResponseDto
    {
        /// <summary>
        /// 需清洁台位数
        /// </summary>
        public int SmsStock { get; set; }
        /// <summary>
        /// 台位数据集
        /// </summary>
        public List<StoreHouseTableResponseSingleDto> Data { get; set; }
    }
}
