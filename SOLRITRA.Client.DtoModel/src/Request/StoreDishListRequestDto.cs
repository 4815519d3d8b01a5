using SOLRITRA.Utils;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店菜品列表筛选请求
    /// </summary>
    public class StoreDishListRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 是否启用分页
        /// </summary>
        public bool EnablePaging { get; set; }

        /// <summary>
        /// 分页-当前页
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 分页-每页记录数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 根据菜品小类分类编码数组条件进行查询
        /// </summary>
        public List<string> SecondCodeArray { get; set; }

        /// <summary>
        /// 根据关键字查询
        /// </summary>
        public string KeyWord { get; set; }

        /// <summary>
        /// 是否前厅菜
        /// </summary>
        public DefaultBoolean? Frontent { get; set; }

        /// <summary>
        /// 是否沽清
        /// </summary>
        public DefaultBoolean? SellOut { get; set; }

        /// <summary>
        /// 是否允许销售
        /// </summary>
        public DefaultBoolean? AllowInsideSales { get; set; }

        /// <summary>
        /// 是否带规格
        /// </summary>
        public bool HasSpec { get; set; }
    }
}
