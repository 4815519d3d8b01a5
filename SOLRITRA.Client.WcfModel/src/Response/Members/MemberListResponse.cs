/*
 * Paged member list with total_page and total_number. Its rows are MemberSingleExtend, so each row
 * carries the base member fields plus grade, store and visit extras.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberListResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "total_page")]
        public int TotalPage { get; set; }

        [JsonProperty(PropertyName = "total_number")]
        public int TotalNumber { get; set; }

        [JsonProperty(PropertyName = "data")]
        public List<MemberSingleExtend> Data { get; set; }
    }
}
