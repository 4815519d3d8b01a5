/*
 * Deserializes a paged list of integral-change records. IntegralRecordListResponse adds page and
 * record counts to BaseResponse and holds a list of IntegralRecordSingle rows. Json.NET fills each
 * row field by field from the snake_case JSON keys named in the attributes. A missing key leaves
 * ints at zero and strings and the list at null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
     /// <summary>
      /// 积分记录列表响应
     /// </summary>
      public class IntegralRecordListResponse : BaseResponse
      {
          [JsonProperty("page_count")]
          public int PageCount { get; set; }

          [JsonProperty("count")]
          public int Count { get; set; }



          /// <summary>
          /// Null, not empty, when the payload has no data key, so callers should check before
          /// iterating.
          /// </summary>
          [JsonProperty("data")]
          public List<IntegralRecordSingle> Data { get; set; }
      }

      public class IntegralRecordSingle
      {
          [JsonProperty("id")]
          public string Id { get; set; }

          [JsonProperty("account_no")]
          public string AccountNo { get; set; }

          /// <summary>
          /// Json.NET reads enum fields from either the numeric value or the member name; an
          /// unmatched name throws, while an unlisted number is accepted as is.
          /// </summary>
          [JsonProperty("account_type")]
          public Utils.Enums.AccountType AccountType { get; set; }

          [JsonProperty("card_id")]
          public string CardId { get; set; }

          [JsonProperty("integral_change_type")]
          public Utils.Enums.IntegralChangeType IntegralChangeType { get; set; }

          /// <summary>
          /// These three Int64 amounts are bound by the JsonProperty strings as written, not by the
          /// property names.
          /// </summary>
          [JsonProperty("changing_intergral")]
          public Int64 ChangingIntergral{ get; set; }

          [JsonProperty("change_intergral")]
          public Int64 ChangeIntergral { get; set; }

          [JsonProperty("changed_intergral")]
          public Int64 ChangedIntergral { get; set; }

          [JsonProperty("note")]
          public string Note { get; set; }

          /// <summary>
          /// Timestamp kept as text; no date parsing happens here.
          /// </summary>
          [JsonProperty("create_on")]
          public string CreateOn { get; set; } 


          [JsonProperty("oper_desc")]
          public string OperDesc { get; set; }

          [JsonProperty("card_no")]
          public string CardNo { get; set; }

          [JsonProperty("creator_code")]
          public string CreatorCode { get; set; }


          [JsonProperty("creator_name")]
          public string CreatorName { get; set; }


          [JsonProperty("creator_storeid")]
          public string CreatorStoreId { get; set; }


          [JsonProperty("creator_merchant_no")]
          public string CreatorMerchantNo { get; set; }


          [JsonProperty("bill_no")]
          public string BillNo { get; set; }


          [JsonProperty("name")]
          public string Name { get; set; }


          [JsonProperty("phone_num")]
          public string PhoneNum { get; set; }


          [JsonProperty("grade_name")]
          public string GradeName { get; set; }
 
      }
}
