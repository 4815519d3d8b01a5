namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// Discount figures are kept in two pairs: the whole bill, and dishes that allow a partial
    /// return.
    /// </summary>
    public class StoreDiscountInfoResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 可折扣的金额
        /// </summary>
        public decimal CanDiscountAmounts { get; set; }
        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal DiscountAmounts { get; set; }
        /// <summary>
        /// 允许部分退菜的菜品可折扣的金额
        /// </summary>
        public decimal RetreatFoodCanDiscountAmounts { get; set; }
        /// <summary>
        /// 允许部分退菜的菜品折扣额
        /// </summary>
        public decimal RetreatFoodDiscountAmounts { get; set; }

        /// <summary>
        /// 折扣方案
        /// </summary>
        public DiscountSchemeSingleDto DiscountInfo { get; set; }
    }
}
