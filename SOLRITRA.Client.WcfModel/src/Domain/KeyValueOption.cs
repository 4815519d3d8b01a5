/*
 * Generic key/value pair types for JSON; the extended type inherits both properties and adds a
 * remark.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Domain
{
    public class KeyValueOption<Tkey, TValue>
    {
        [JsonProperty("key")]
        public Tkey Key { get; set; }

        [JsonProperty("value")]
        public TValue Value { get; set; }
    }

    /// <summary>
    /// Newtonsoft.Json writes the inherited key and value alongside remark in one object.
    /// </summary>
    public class KeyValueOptionExt<Tkey, TValue, TRemark> : KeyValueOption<Tkey, TValue>
    {
        [JsonProperty("remark")]
        public TRemark Remark { get; set; }
    }
}
