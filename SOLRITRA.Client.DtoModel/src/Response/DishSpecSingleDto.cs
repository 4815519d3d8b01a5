/*
 * Carries one specification of a dish, as held by DishSingleDto.MultSpec, StoreDishSpecResponseDto
 * and StoreDishSpecListResponseDto. StoreId and DishCode link it to its parent dish, and SpecCode
 * names the specification itself. The Spec-prefixed price, stock, sales and flag members parallel
 * the dish-level fields that have the same base name.
 */
using SOLRITRA.Utils;
using System;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 菜品规格单个dto
    /// </summary>
    public class DishSpecSingleDto
    {
        public string StoreId { get; set; }
        public string DishCode { get; set; }
        public string SpecCode { get; set; }
        public string SpecName { get; set; }
        /// <summary>
        /// Each specification keeps its own four prices, which match OriginalPrice, Price,
        /// OnlinePrice and CostPrice on the dish.
        /// </summary>
        public decimal SpecOriginalPrice { get; set; }
        public decimal SpecPrice { get; set; }
        public decimal SpecOnlinePrice { get; set; }
        public decimal SpecCostPrice { get; set; }
        public string SpecBarCode { get; set; }
        public decimal SpecSecondDiscount { get; set; }
        public DefaultBoolean SpecAllowDiscount { get; set; }
        public decimal SpecOnlineSalesNum { get; set; }
        public decimal SpecStandardStock { get; set; }
        public DefaultBoolean SpecAllowOnlineSales { get; set; }
        public DefaultBoolean SpecAllowChangePrice { get; set; }
        public DefaultBoolean SpecAllowTakeOut { get; set; }
        public string SpecSpellCode { get; set; }
        public DefaultBoolean SpecStockGoods { get; set; }
        public DefaultBoolean SpecFrontent { get; set; }
        public DefaultBoolean SpecSellOut { get; set; }
        public decimal SpecSellNum { get; set; }
        public string SpecImgPath { get; set; }
        public string SpecRemark { get; set; }
        public int SpecSortNumber { get; set; }
        /// <summary>
        /// This is non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime SpecCreateOn { get; set; }
        public long SpecSoldNumber { get; set; }
        public decimal SpecSellOutNum { get; set; }
        public DefaultBoolean SpecAllowInsideSales { get; set; }
        public DefaultBoolean SpecAllowMbrDiscount { get; set; }
    }
}
