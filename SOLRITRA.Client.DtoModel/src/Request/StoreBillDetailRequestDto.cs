/*
 * Extends BaseRequestDto with a single bill number string and nothing more.
 */
namespace SOLRITRA.Client.DtoModel.Request
{
    public class StoreBillDetailRequestDto : BaseRequestDto
    {
        public string BillNo
        {
            get;
            set;
        }
    }
}
