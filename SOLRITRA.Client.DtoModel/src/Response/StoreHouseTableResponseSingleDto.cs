using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店台位列表查询响应强类型数据源dto对象
    /// </summary>
    public class StoreHouseTableResponseSingleDto
    {
        /// <summary>
        /// id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 门店id
        /// </summary>
        public string StoreId { get; set; }
        /// <summary>
        /// 台位代码
        /// </summary>
        public string TableCode { get; set; }
        /// <summary>
        /// 台位名称
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 区域代码
        /// </summary>
        public string HouseDepCode { get; set; }
        /// <summary>
        /// 类别代码
        /// </summary>
        public string KindsCode { get; set; }
        /// <summary>
        /// 可容纳就餐人数
        /// </summary>
        public int ManNumber { get; set; }
        /// <summary>
        /// 台位状态
        /// </summary>
        public HouseTableStatus Status { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNumber { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateOn { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 票号
        /// </summary>
        public string Ticket { get; set; }
        /// <summary>
        /// 二维码文本
        /// </summary>
        public string QrCodeContent { get; set; }

        /// <summary>
        /// 账单金额
        /// </summary>
        public decimal TotalFee { get; set; }

        /// <summary>
        /// 是否是转台的台位是可使用的看显示特殊色
        /// </summary>
        public DefaultBoolean IsTransferTable { get; set; }

        /// <summary>
        /// 是否是合并台位的台位是可使用的看显示特殊色
        /// </summary>
        public DefaultBoolean IsMergeTable { get; set; }
    }
}
