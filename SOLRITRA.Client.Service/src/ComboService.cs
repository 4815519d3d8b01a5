using AutoMapper;

namespace SOLRITRA.Client.Service
{
    public class ComboService
    {
        private SOLRITRA.Client.Wcf.Combo api = new Client.Wcf.Combo();
        public DtoModel.Response.StoreComboKindsResponseDto GetComboKinds(DtoModel.Request.StoreComboKindsRequestDto request)
        {
            // The request is mapped to its WCF form by property names only. Any member that
            // differs in name or type has no custom rule here.
            var responseWcf = api.GetComboKinds(request.MapTo<WcfModel.Request.StoreComboKindsRequest>());
            MapperConfiguration configuration = new MapperConfiguration(ctx =>
            {
                // CreateOn comes back from the service as text and is parsed with the exact
                // pattern "yyyy-MM-dd HH:mm:ss", for example "2020-01-02 13:05:00". Any other
                // layout goes to Tools.DateHelper.ParseExact as is.
                ctx.CreateMap<WcfModel.Response.StoreComboKindsResponseSingle, DtoModel.Response.StoreComboKindsSingleDto>()
                .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => Tools.DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            var mapper = configuration.CreateMapper();
            return mapper.Map<DtoModel.Response.StoreComboKindsResponseDto>(responseWcf);
        }

        public DtoModel.Response.StoreComboItemResponseDto GetComboItems(DtoModel.Request.StoreComboItemRequestDto request)
        {
            var responseWcf = api.GetComboItems(request.MapTo<WcfModel.Request.StoreComboItemRequest>());
            MapperConfiguration configuration = new MapperConfiguration(ctx =>
            {
                // This is the same CreateOn text-to-date rule as for combo kinds. It applies only
                // to single item rows mapped inside the response.
                ctx.CreateMap<WcfModel.Response.StoreComboItemResponseSingle, DtoModel.Response.StoreComboItemSingleDto>()
                .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => Tools.DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            var mapper = configuration.CreateMapper();
            return mapper.Map<DtoModel.Response.StoreComboItemResponseDto>(responseWcf);
        }

        public DtoModel.Response.StoreComboStructResponseDto GetComboStruct(DtoModel.Request.StoreComboStructRequestDto request)
        {
            var responseWcf = api.GetComboStruct(request.MapTo<WcfModel.Request.StoreComboStructRequest>());
            // No date member gets a custom rule here. The whole response is mapped by matching
            // names through the generic helper.
            return responseWcf.MapTo<DtoModel.Response.StoreComboStructResponseDto>();
        }
    }
}
