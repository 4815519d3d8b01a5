/*
 * Unpaged response: just a list of MemberGiftRuleSingleDto rules in Data.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberGiftRuleListResponseDto : BaseResponseDto
    {
        public List<MemberGiftRuleSingleDto> Data { get; set; }
    }
}
