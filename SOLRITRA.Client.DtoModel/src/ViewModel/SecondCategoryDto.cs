using System;
using SOLRITRA.Utils;
namespace SOLRITRA.Client.DtoModel.ViewModel
{
    /// <summary>
    /// Child of a FirstCategoryDto through FirstId. The Allow flags are DefaultBoolean, not bool,
    /// so test them against DefaultBoolean.True, as Menus.BillTitle does with IsHangBill.
    /// </summary>
    public class SecondCategoryDto
    {
        /// <summary>
        /// 二级分类ID
        /// </summary>  
        public string SecondId { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 一级分类ID
        /// </summary>
        public string FirstId { get; set; }

        /// <summary>
        /// 二级分类代码
        /// </summary>
        public string SecondCode { get; set; }

        /// <summary>
        /// 二级分类名称
        /// </summary>
        public string SecondName { get; set; }

        /// <summary>
        /// 分类排序
        /// </summary>
        public int SortNumber { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateOn { get; set; }

        /// <summary>
        /// 允许堂食
        /// </summary>
        public DefaultBoolean AllowInsideSales { get; set; }

        /// <summary>
        /// 允许外卖
        /// </summary>
        public DefaultBoolean AllowTakeOut { get; set; }

        /// <summary>
        /// 允许线上销售
        /// </summary>
        public DefaultBoolean AllowOnlineSales { get; set; }
        
        /// <summary>
        /// 二级分类下的商品数量
        /// </summary>
        public decimal TotalNumber { get; set; }
    }
}
