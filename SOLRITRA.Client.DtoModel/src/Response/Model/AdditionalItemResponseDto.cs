using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// 额外收费项目响应dto
    /// </summary>
    public class AdditionalItemResponseDto
    {
        /// <summary>
        /// 额外项目ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 额外项目编码
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 额外项目名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 额外项目金额
        /// </summary>
        public decimal ItemPrice { get; set; }

        /// <summary>
        /// 计算条件
        /// </summary>
        public CalcCondition CalcCondition { get; set; }

        /// <summary>
        /// 超时小时加收(元/h)
        /// </summary>
        public decimal TimeoutHourPrice { get; set; }
        
        /// <summary>
        /// 倍收超时时长(min)
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// 超时累积加收(元)
        /// </summary>
        public decimal TimeoutPrice { get; set; }


        /// <summary>
        /// Last change time of the item, kept as text.
        /// </summary>
        public string ModifyDate { get; set; }
        /// <summary>
        /// 显示文本
        /// </summary>
        public string ItemPriceText
        {
            // Only a rate condition shows a percent sign; any other condition shows the bare
            // amount.
            get
            {
                // Example: ItemPrice 12.5 gives "12.5%" under a rate and "12.5" otherwise.
                return this.CalcCondition == CalcCondition.Percent ? this.ItemPrice + "%" : this.ItemPrice.ToString();
            }
        }

        /// <summary>
        /// 厨显部门代码  VER.2.0.0.0新增
        /// </summary>
        public string PrintDepCode { get; set; }

        /// <summary>
        ///厨显部门名称 
        /// </summary>
        public string DepName { get; set; }

        /// <summary>
        /// 台位类别代码 VER.2.0.0.0新增
        /// </summary>
        public string KindsCode { get; set; }

        /// <summary>
        /// 餐饮厨显部门名称
        /// </summary>
        public string PrintDepName { get; set; }
    }
}
