/*
 * Fetches store configuration and reports through the StoreManager WCF proxy: basic info, tastes,
 * payment methods, the business summary, and discount schemes. Most methods convert the request
 * and the reply with MapTo. The two discount methods instead build an AutoMapper configuration per
 * call, so that each scheme's CreateOn string is parsed as a date. The proxy field is the only
 * state, and it is shared by all calls.
 */
using AutoMapper;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Wcf;
using SOLRITRA.Utils;
using Tools;

namespace SOLRITRA.Client.Service
{
    public class StoreManagerService
    {
        /// <summary>
        /// A single proxy instance serves every method of this service object.
        /// </summary>
        StoreManager storeManager = new StoreManager();
        public StoreBasicInfoResponseDto GetStoreBasicInfo(StoreBasicInfoRequestDto request)
        {
            var resp = storeManager.GetStoreBasicInfo(request.MapTo<WcfModel.Request.StoreBasicInfoRequest>());
            return resp.MapTo<StoreBasicInfoResponseDto>();
        }

        public StoreTasteListResponseDto GetStoreTasteList(StoreTasteListRequestDto request)
        {
            var resp = storeManager.GetStoreTasteList(request.MapTo<WcfModel.Request.StoreTasteListRequest>());
            return resp.MapTo<StoreTasteListResponseDto>();
        }

        public StorePayMethodListResponseDto GetPayMethodList(StorePayMethodListRequestDto request)
        {
            var resp = storeManager.GetPayMethodList(request.MapTo<WcfModel.Request.StorePayMethodListRequest>());
            return resp.MapTo<StorePayMethodListResponseDto>();
        }

        public StoreBusinessSummaryResponseDto BusinessSummary(StoreBusinessSummaryRequestDto request)
        {
            // The summary reply is converted by name, with no date parsing.
            var resp = storeManager.BusinessSummary(request.MapTo<WcfModel.Request.StoreBusinessSummaryRequest>());
            return resp.MapTo<StoreBusinessSummaryResponseDto>();
        }

        public StoreDiscountListResponseDto GetDiscountList(StoreDiscountListRequestDto request)
        {
            var resp = storeManager.GetDiscountList(request.MapTo<WcfModel.Request.StoreDiscountListRequest>());
            var configuration = new MapperConfiguration(ctx =>
            {
                // This rule parses CreateOn with the layout "yyyy-MM-dd HH:mm:ss" when a
                // DiscountSchemeSingle is mapped.
                ctx.CreateMap<WcfModel.Response.DiscountSchemeSingle, DiscountSchemeSingleDto>()
                    .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));

            });
            IMapper mapper = configuration.CreateMapper();

            // The mapper exists only for this call and is discarded afterwards.
            return mapper.Map<StoreDiscountListResponseDto>(resp); 
        }

        public StoreDiscountInfoResponseDto GetDiscountInfo(StoreDiscountInfoRequestDto request)
        {
            var resp = storeManager.GetDiscountInfo(request.MapTo<WcfModel.Request.StoreDiscountInfoRequest>());
            var configuration = new MapperConfiguration(ctx =>
            {
                // This is the same scheme rule as in GetDiscountList, registered again because
                // each configuration is local to its method.
                ctx.CreateMap<WcfModel.Response.DiscountSchemeSingle, DiscountSchemeSingleDto>()
                    .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));

            });
            IMapper mapper = configuration.CreateMapper();

            // The mapped reply is returned regardless of its status.
            return mapper.Map<StoreDiscountInfoResponseDto>(resp); 
        }

    }
}
