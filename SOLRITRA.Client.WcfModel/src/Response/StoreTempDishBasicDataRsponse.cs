/*
 * Bundles three lists in one response: departments, units and tastes. The tastes list reuses
 * StoreTasteListResponseSingle, and each list is null when its key is absent.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Client.WcfModel.Response.Model;
    using System.Collections.Generic;

    public class StoreTempDishBasicDataRsponse : BaseResponse
    {
        [JsonProperty("departments")]
        public List<ProDepartmentResponse> Departments { get; set; }

        [JsonProperty("units")]
        public List<DishUnitResponse> Units { get; set; }

        [JsonProperty("tastes")]
        public List<StoreTasteListResponseSingle> Tastes { get; set; }
    }
}
