/*
 * Adds three plain string properties, a pay id, a table code and a bill number, to the fields
 * BaseRequestDto already supplies.
 */
namespace SOLRITRA.Client.DtoModel.Request
{
    public class QrCodePayResultRequestDto : BaseRequestDto
    {
        public string PayId
        {
            get;
            set;
        }
        public string TableCode
        {
            get;
            set;
        }
        public string BillNo
        {
            get;
            set;
        }
    }
}
