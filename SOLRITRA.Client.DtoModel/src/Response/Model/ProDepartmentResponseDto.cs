using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// 门店加工部门模型响应对象dto
    /// </summary>
    public class ProDepartmentResponseDto
    {
        /// <summary>
        /// 部门ID
        /// </summary>
        public string DepId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 部门代码
        /// </summary>
        public string DepCode { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string DepName { get; set; }

        /// <summary>
        /// 第一打印机
        /// </summary>
        public string FirstPrinterCode { get; set; }

        /// <summary>
        /// 第二打印机
        /// </summary>
        public string SecondPrinterCode { get; set; }

        /// <summary>
        /// 打印模式
        /// </summary>
        public PrintMode PrintMode { get; set; }

        /// <summary>
        /// 打印份数
        /// </summary>
        public int? PrintNumber { get; set; }

        /// <summary>
        /// 厨打汇总打印
        /// </summary>
        public DefaultBoolean PrintSummary { get; set; }
    }
}
