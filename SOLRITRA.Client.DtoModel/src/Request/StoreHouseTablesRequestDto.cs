using SOLRITRA.Utils.Enums;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店桌台查询请求
    /// </summary>
    public class StoreHouseTablesRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 桌台分区编码
        /// </summary>
        public string KindsCode { get; set; }

        /// <summary>
        /// 多个桌台状态
        /// </summary>
        public List<HouseTableStatus> MultTableStatus { get; set; }

        /// <summary>
        /// 桌台状态
        /// </summary>
        public HouseTableStatus? TableStatus { get; set; }

        /// <summary>
        /// 搜索关键字编码
        /// </summary>
        public string Keyword { get; set; }
    }
}
