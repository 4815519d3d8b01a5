using SOLRITRA.Utils;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 查询返回少量菜品信息数据传输实体
    /// </summary>
    public class StoreSellOutTableResponseDto: BaseResponseDto
    {
        /// <summary>
        /// Two lists of the same item type, kept apart by the server.
        /// </summary>
        public List<SellOutTableResponseSingleDto> Data1 { get; set; }

        /// <summary>
        /// Read the same way as Data1.
        /// </summary>
        public List<SellOutTableResponseSingleDto> Data2 { get; set; }
    }

    /// <summary>
    /// One dish or spec with its sale limits.
    /// </summary>
    public class SellOutTableResponseSingleDto
    {
        /// <summary>
        /// 菜名
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 菜品或规格码
        /// </summary>
        public string Code { get; set; }
        
        /// <summary>
        /// 菜品在线销售部数量
        /// </summary>
        public decimal SellNum { get; set; }

        /// <summary>
        /// SellNum减去下单数等于剩余数量
        /// </summary>
        public decimal SellOutNum { get; set; }
        /// <summary>
        /// 是否有规格
        /// </summary>
        public DefaultBoolean IsSpec { get; set; }
        /// <summary>
        /// 规格代码
        /// </summary>
        public string SpecCode { get; set; }
    }
}
