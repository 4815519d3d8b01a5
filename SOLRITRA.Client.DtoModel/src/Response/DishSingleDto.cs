/*
 * Carries one dish as the store's dish queries return it: identity and department codes, several
 * decimal prices, stock and sales counters, DefaultBoolean switches for discounts and sales
 * channels, and an optional list of specifications. StoreDishListResponseDto and
 * StoreDishResponseDto wrap it in their Data properties. Each MultSpec entry is a
 * DishSpecSingleDto whose Spec-prefixed members mirror the dish's own fields.
 */
using SOLRITRA.Utils;
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 菜品单个dto
    /// </summary>
    public class DishSingleDto
    {
        public string DishId { get; set; }
        public string StoreId { get; set; }
        public string ProDepCode { get; set; }
        public string ProDepName { get; set; }
        public string PrtDepCode { get; set; }
        public string PrtDepName { get; set; }
        public string DishCode { get; set; }
        public string DishName { get; set; }
        public string SecondCode { get; set; }
        public string SecondName { get; set; }
        /// <summary>
        /// Amounts are decimal, so values such as 0.1 stay exact where a double would round them.
        /// </summary>
        public decimal OriginalPrice { get; set; }
        public decimal Price { get; set; }
        public decimal OnlinePrice { get; set; }
        public decimal CostPrice { get; set; }
        public string Unit { get; set; }
        public string UnitTitle { get; set; }
        public string BarCode { get; set; }
        public decimal SecondDiscount { get; set; }
        public DefaultBoolean AllowDiscount { get; set; }
        public decimal OnlineSalesNum { get; set; }
        public decimal StandardStock { get; set; }
        public DefaultBoolean AllowOnlineSales { get; set; }
        public DefaultBoolean AllowInsideSales { get; set; }
        public DefaultBoolean AllowChangePrice { get; set; }
        public DefaultBoolean AllowTakeOut { get; set; }
        public string SpellCode { get; set; }
        public DefaultBoolean StockGoods { get; set; }
        public DefaultBoolean Frontent { get; set; }
        public DefaultBoolean SellOut { get; set; }
        public decimal SellNum { get; set; }
        public decimal SellOutNum { get; set; }
        public string ImgPath { get; set; }
        public string Remark { get; set; }
        public int SortNumber { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a value that is never set reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreateOn { get; set; }
        public long SoldNumber { get; set; }
        public DefaultBoolean IsSpec { get; set; }
        /// <summary>
        /// This may be null or empty. Nothing in this class ties its contents to IsSpec, so both
        /// have to be checked together.
        /// </summary>
        public List<DishSpecSingleDto> MultSpec { get; set; }
        public DefaultBoolean AllowMbrDiscount { get; set; }
    }
}
