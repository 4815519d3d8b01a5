/*
 * Returns two department lists: departments as KeyValueOption pairs and dev_departments as
 * KeyValueOptionExt entries of three strings. Either list is null when its key is absent,
 * independently of the other.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Client.WcfModel.Domain;
    using System.Collections.Generic;

    public class StoreQueryPrintDepartmentResponse : BaseResponse
    {
        [JsonProperty("departments")]
        public List<KeyValueOption<string, string>> Departments { get; set; }

        [JsonProperty("dev_departments")]
        public List<KeyValueOptionExt<string, string, string>> DevDepartments { get; set; }
    }
}
