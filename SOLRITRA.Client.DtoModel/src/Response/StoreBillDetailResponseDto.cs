/*
 * Detail of one store bill as returned by the server. The bill header rows come as a DataTable.
 * The ordered items, the bill log entries and the settled payment records each come as a typed
 * list.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreBillDetailResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 账单信息列表
        /// </summary>
        public System.Data.DataTable BillInfoTable { get; set; }

        /// <summary>
        /// 当前账单已点的项
        /// </summary>
        public List<Model.UseTableBillDetailResponseDto> BillDetails { get; set; }

        /// <summary>
        /// 账单日志列表
        /// </summary>
        public List<Model.UseTableBillLogsResponseDto> BillLogs { get; set; }

        /// <summary>
        /// 已结算的支付列表
        /// </summary>
        public List<Model.AccountDetailResponseDto> AccountDetails { get; set; }
    }
}
