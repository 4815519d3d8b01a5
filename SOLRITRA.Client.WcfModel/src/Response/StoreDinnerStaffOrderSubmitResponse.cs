/*
 * Staff order submission reply holding only the BaseResponse status, code and message.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDinnerStaffOrderSubmitResponse : BaseResponse
    {
    }
}
