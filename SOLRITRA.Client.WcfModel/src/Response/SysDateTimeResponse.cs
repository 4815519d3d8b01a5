/*
 * Returns the datetime value as a raw string; no DateTime parsing happens here.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using System;

    public class SysDateTimeResponse : BaseResponse
    {
        [JsonProperty("datetime")]
        public string DateTime { get; set; }
    }
}
