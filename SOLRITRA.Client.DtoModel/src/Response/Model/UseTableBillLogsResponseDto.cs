using System;

using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// One log entry for a bill. OperType holds the operation kind, such as opening, ordering,
    /// returning, checking out, or moving or merging tables.
    /// </summary>
    public class UseTableBillLogsResponseDto
    {
        /// <summary>
        /// 流水号
        /// </summary>
        /// <value></value>
        public string Id { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        /// <value></value>
        public string StoreId { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        /// <value></value>
        public string BillNo { get; set; }
        /// <summary>
        /// 账单日志类型
        /// </summary>
        /// <value></value>
        public BillLogType LogType { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        /// <value></value>
        public string LogDesc { get; set; }

        /// <summary>
        /// 账单日志操作类型 1、开台 2、点菜 3、退菜 4、结账 5、换台 6、撤台 7、并台
        /// </summary>
        /// <returns></returns>
        public BillLogOperType OperType { get; set; }

        /// <summary>
        /// 操作人编码
        /// </summary>
        /// <value></value>
        public string OperUserCode { get; set; }
        /// <summary>
        /// 操作人姓名
        /// </summary>
        /// <value></value>
        public string OperUserName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        /// <value></value>
        public DateTime CreateOn { get; set; }
    }
}
