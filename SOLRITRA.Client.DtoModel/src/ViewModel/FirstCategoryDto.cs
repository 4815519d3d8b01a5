using System;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.DtoModel.ViewModel
{
    /// <summary>
    /// Parent of SecondCategoryDto entries sharing its FirstId. TotalNumber is a decimal, so
    /// convert it before using it as a count or index.
    /// </summary>
    public class FirstCategoryDto
    {
        /// <summary>
        /// 一级分类ID
        /// </summary>
        public string FirstId { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 一级分类代码
        /// </summary>
        public string FirstCode { get; set; }

        /// <summary>
        /// 一级分类名称
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// 分类排序
        /// </summary>
        public int SortNumber { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateOn { get; set; }
        /// <summary>
        /// 一级分类下的商品数量
        /// </summary>
        public decimal TotalNumber { get; set; }
    }
}
