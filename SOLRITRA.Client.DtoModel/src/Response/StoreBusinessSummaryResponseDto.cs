/*
 * Business summary of a store for one business date and time range. Besides the base result
 * fields, the summary figures come as key-value entries whose values are untyped objects.
 */
using SOLRITRA.Client.DtoModel.Domain;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreBusinessSummaryResponseDto : BaseResponseDto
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
        /// 营业概要
        /// </summary>
        public List<KeyValueOptionDto<string, object>> Summary { get; set; }
    }
}
