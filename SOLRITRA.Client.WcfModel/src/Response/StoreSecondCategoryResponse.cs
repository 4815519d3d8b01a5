/*
 * Lists second categories under categorys. Each StoreSecondCategoryResponseSingle is placed under
 * a first category by first_id and carries a code, a name, a sort number, a creation string and
 * three DefaultBoolean sales flags.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Utils;
    using System.Collections.Generic;

    public class StoreSecondCategoryResponse : BaseResponse
    {
        /// <summary>
        /// Uses the same categorys key as StoreFirstCategoryResponse but a different element type,
        /// so the two lists cannot be handled as one type.
        /// </summary>
        [JsonProperty("categorys")]
        public List<StoreSecondCategoryResponseSingle> Categorys { get; set; }
    }

    public class StoreSecondCategoryResponseSingle
    {
        [JsonProperty("second_id")]
        public string SecondId { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// Uses the same first_id key as FirstId in StoreFirstCategoryResponseSingle.
        /// </summary>
        [JsonProperty("first_id")]
        public string FirstId { get; set; }

        [JsonProperty("second_code")]
        public string SecondCode { get; set; }

        [JsonProperty("second_name")]
        public string SecondName { get; set; }

        [JsonProperty("sort_number")]
        public int SortNumber { get; set; }

        [JsonProperty("create_on")]
        public string CreateOn { get; set; }

        /// <summary>
        /// These three flags use the same DefaultBoolean type as the matching SpecAllow flags in
        /// DishSpecSingle.
        /// </summary>
        [JsonProperty("allow_inside_sales")]
        public DefaultBoolean AllowInsideSales { get; set; }

        [JsonProperty("allow_take_out")]
        public DefaultBoolean AllowTakeOut { get; set; }

        [JsonProperty("allow_online_sales")]
        public DefaultBoolean AllowOnlineSales { get; set; }
    }
}
