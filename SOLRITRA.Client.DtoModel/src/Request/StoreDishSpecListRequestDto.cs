using SOLRITRA.Utils;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店菜品规格列表请求
    /// </summary>
    public class StoreDishSpecListRequestDto :BaseRequestDto
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishCode { get; set; }

        /// <summary>
        /// 是否前厅规格
        /// </summary>
        public DefaultBoolean? SpecFrontent { get; set; }

        /// <summary>
        /// 是否沽清
        /// </summary>
        public DefaultBoolean? SpecSellOut { get; set; }

        /// <summary>
        /// 是否允许销售
        /// </summary>
        public DefaultBoolean? SpecAllowInsideSales { get; set; }
    }
}
