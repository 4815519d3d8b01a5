/*
 * Carries one special flavor option of a dish, keyed by StoreId and DishCode, with a required
 * price and a nullable cost that may be absent.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 菜品特殊口味单个dto
    /// </summary>
    public class DishSpecialFlavorSingleDto
    {
        public string Id { get; set; }
        public string StoreId { get; set; }
        public string DishCode { get; set; }
        public string FlavorCode { get; set; }
        public string FlavorName { get; set; }
        public decimal Price { get; set; }
        public decimal? CostPrice { get; set; }
    }
}
