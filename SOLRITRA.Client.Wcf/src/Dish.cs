/*
 * Reads the dish catalogue from the server: first- and second-level categories, dish lists and
 * single dishes, spec packages and default specs, and special preparations and flavor groups. It
 * also sends base data for a temporary dish. Every method forwards its request to
 * HttpUtil.PostRequest with no timeout, so each call is one synchronous JSON POST whose reply is
 * parsed into the response type named in the signature. The class keeps no fields and imposes no
 * call order of its own.
 */
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;
using Tools;

namespace SOLRITRA.Client.Wcf
{
    public class Dish
    {
        /// <summary>
        /// 获取菜品一级类别信息
        /// </summary> 
        public StoreFirstCategoryResponse GetFirstCategory(StoreFirstCategoryRequest request)
        {
            // The same pattern holds for every method below: the generic argument picks the type
            // the reply JSON is parsed into, so it must match what the server returns for this
            // request.
            return HttpUtil.PostRequest<StoreFirstCategoryResponse>(request);
        }

        /// <summary>
        /// 获取菜品二级类别信息
        /// </summary> 
        public StoreSecondCategoryResponse GetSecondCategory(StoreSecondCategoryRequest request)
        {
            return HttpUtil.PostRequest<StoreSecondCategoryResponse>(request);
        }

        /// <summary>
        /// 获取菜品列表信息
        /// </summary> 
        public StoreDishListResponse GetDishList(StoreDishListRequest request)
        {
            return HttpUtil.PostRequest<StoreDishListResponse>(request);
        }

        /// <summary>
        /// 查询单个菜品信息
        /// </summary>
        public StoreDishResponse QueryDish(StoreDishRequest request)
        {
            return HttpUtil.PostRequest<StoreDishResponse>(request);
        }

        /// <summary>
        /// 获取菜品的规格包数据
        /// </summary>
        public StoreDishSpecListResponse GetDishSpecList(StoreDishSpecListRequest request)
        {
            return HttpUtil.PostRequest<StoreDishSpecListResponse>(request);
        }

        /// <summary>
        /// 查询菜品的默认规格信息
        /// </summary>
        public StoreDishSpecResponse QueryDishSpec(StoreDishSpecRequest request)
        {
            return HttpUtil.PostRequest<StoreDishSpecResponse>(request);
        }

        /// <summary>
        /// 获取菜品的特殊做法项（口味）
        /// </summary>
        public StoreDishSpecialMakeListResponse GetDishSpecialMakeList(StoreDishSpecialMakeListRequest request)
        {
            return HttpUtil.PostRequest<StoreDishSpecialMakeListResponse>(request);
        }

        /// <summary>
        /// 获取菜品的特殊规格组（口味）
        /// </summary>
        public StoreDishSpecialFlavorListResponse GetDishSpecialFlavorList(StoreDishSpecialFlavorListRequest request)
        {
            return HttpUtil.PostRequest<StoreDishSpecialFlavorListResponse>(request);
        }

        /// <summary>
        /// 创建临时菜品基础数据（规格及适用状态）
        /// </summary>
        public StoreTempDishBasicDataRsponse TempDishBasicData(StoreTempDishBasicDataRequest request) 
        {
            return HttpUtil.PostRequest<StoreTempDishBasicDataRsponse>(request);
        }
    }
}
