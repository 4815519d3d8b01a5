using System.Collections.Generic;
using SOLRITRA.Client.DtoModel.Response.Model;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店临时菜基础资料响应dto
    /// </summary>
    public class StoreTempDishBasicDataRsponseDto : BaseResponseDto
    {
        /// <summary>
        /// 部门数据集
        /// </summary>
        public List<ProDepartmentResponseDto> Departments { get; set; }

        /// <summary>
        /// 菜品单位数据集
        /// </summary>
        public List<DishUnitResponseDto> Units { get; set; }

        /// <summary>
        /// 混味数据集
        /// </summary>
        public List<StoreTasteListResponseSingleDto> Tastes { get; set; }
    }
}
