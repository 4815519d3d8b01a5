/*
 * Returns a store's payment methods as StorePayMethodSingle items in Data. Both classes carry the
 * DataContract attribute from System.Runtime.Serialization.
 */
using SOLRITRA.Utils;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRITRA.Client.DtoModel.Response
{
    [DataContract]
    public class StorePayMethodListResponseDto : BaseResponseDto
    {
        public List<StorePayMethodSingle> Data { get; set; }
    }

    [DataContract]
    public class StorePayMethodSingle
    {
        public string Id { get; set; }

        public string StoreId { get; set; }

        public string PayCode { get; set; }

        public string PayName { get; set; }

        /// <summary>
        /// SysDefault and IsDisabled use DefaultBoolean rather than bool, like the flag fields in
        /// the dish dtos.
        /// </summary>
        public DefaultBoolean SysDefault { get; set; }

        public int SortNumber { get; set; }

        public decimal PointTimes { get; set; }

        public string Remark { get; set; }

        public DefaultBoolean IsDisabled { get; set; }
    }
}
