using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// Reply with a table, its status and its open bill.
    /// </summary>
    public class StoreTableBillInfoResponseDto: BaseResponseDto
    {
        /// <summary>
        /// 台位代码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 台位名称
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 台位状态
        /// </summary>
        public HouseTableStatus TableStatus { get; set; }

        /// <summary>
        /// 账单信息
        /// </summary>
        public BillInfoResponseDto BillInfo { get; set; }
    }
}
