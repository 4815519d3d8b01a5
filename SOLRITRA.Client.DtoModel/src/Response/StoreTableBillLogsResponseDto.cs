using SOLRITRA.Client.DtoModel.Response.Model;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 台位账单操作对象数据传输对象
    /// </summary>
    public class StoreTableBillLogsResponseDto: BaseResponseDto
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
        /// 账单操作日志数据集
        /// </summary>
        public List<UseTableBillLogsResponseDto> BillLogs { get; set; }
    }
}
