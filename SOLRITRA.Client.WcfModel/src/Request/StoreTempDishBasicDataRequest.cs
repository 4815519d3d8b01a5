/*
 * Has no fields of its own and only supplies the temporary-dish basic data path.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTempDishBasicDataRequest : BaseRequest
    {
        public override string GetApiName()
        {
            return "/store/dish.svc/tempdishbasicdata";
        }
    }
}
