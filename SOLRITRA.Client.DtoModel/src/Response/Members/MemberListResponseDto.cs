/*
 * Response with TotalPage and TotalNumber counts. Its rows are MemberSingleDtoExtend, so each row
 * also exposes the computed display-text properties.
 */
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberListResponseDto : BaseResponseDto
    {
        public Int32 TotalPage { get; set; }
        public Int32 TotalNumber { get; set; }
        public List<MemberSingleDtoExtend> Data { get; set; }
    }
}
