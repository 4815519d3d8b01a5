/*
 * Unpaged response holding only a list of MemberGradeSingleDto entries in Data.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberGradeListResponseDto : BaseResponseDto
    {
        public List<MemberGradeSingleDto> Data { get; set; }
    }
}
