/*
 * Has no fields of its own and only supplies the store taste-list path.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTasteListRequest : BaseRequest
    {
        public override string GetApiName()
        {
            return "/store/storemanager.svc/getstoretastelist";
        }
    }
}
