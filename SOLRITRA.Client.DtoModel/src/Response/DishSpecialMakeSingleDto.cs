/*
 * Carries one special preparation method of a dish, keyed by StoreId and DishCode like the flavor
 * dto, with ItemType and Status enums.
 */
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 菜品特殊做法单个dto
    /// </summary>
    public class DishSpecialMakeSingleDto
    {
        public string Id { get; set; }
        public string StoreId { get; set; }
        public string DishCode { get; set; }
        public string MakeCode { get; set; }
        public string MakeName { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// The cost is nullable, so a missing cost stays distinct from a cost of zero.
        /// </summary>
        public decimal? CostPrice { get; set; }
        public string MakeDetail { get; set; }
        public string Remark { get; set; }
        public ItemType ItemType { get; set; }
        public DefaultBoolean Status { get; set; }
    }
}
