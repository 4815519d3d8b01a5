using SOLRITRA.Client.DtoModel.Domain;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// Dates are plain strings, and Summary values are object, so each value needs a cast matched
    /// to its key. Bills is an untyped DataTable read by column name.
    /// </summary>
    public class StoreBillSummaryByStaffResponseDto:BaseResponseDto
    {
        /// <summary>
        /// 营业日
        /// </summary>
        public string BusinessDate { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string DateStart { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string DateEnd { get; set; }

        /// <summary>
        /// 账单信息列表
        /// </summary>
        public System.Data.DataTable Bills { get; set; }

        /// <summary>
        /// 总单数
        /// </summary>
        public int TotalNumber { get; set; }

        /// <summary>
        /// 账单概要
        /// </summary>
        public List<KeyValueOptionDto<string,object>> Summary { get; set; }
    }
}
