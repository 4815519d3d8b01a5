/*
 * Wraps a single MemberSingleDto in Data, alongside the fields BaseResponseDto supplies.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 会员基本信息
        /// </summary>
        public MemberSingleDto Data { get; set; }
    }
}
