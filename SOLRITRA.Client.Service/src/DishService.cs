using AutoMapper;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using wcf = SOLRITRA.Client.WcfModel;

namespace SOLRITRA.Client.Service
{
    public class DishService
    {
        private SOLRITRA.Client.Wcf.Dish api = new Client.Wcf.Dish();
        /// <summary>
        /// 获取菜类一级菜类
        /// </summary>
        public StoreFirstCategoryResponseDto GetFirstCategory(StoreFirstCategoryRequestDto request)
        {
            // Each call builds its own mapper configuration, which holds only the CreateOn rule
            // for this element type. Other types are mapped by matching member names.
            var responseWcf = api.GetFirstCategory(request.MapTo<WcfModel.Request.StoreFirstCategoryRequest>());
            MapperConfiguration configuration = new MapperConfiguration(ctx =>
            {
                // CreateOn is text in the service reply and is parsed with the exact pattern
                // "yyyy-MM-dd HH:mm:ss". The element maps to the view model type FirstCategoryDto,
                // not to a response single type.
                ctx.CreateMap<WcfModel.Response.StoreFirstCategoryResponseSingle, DtoModel.ViewModel.FirstCategoryDto>()
                .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => Tools.DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            var mapper = configuration.CreateMapper();
            return mapper.Map<DtoModel.Response.StoreFirstCategoryResponseDto>(responseWcf);
        }

        /// <summary>
        /// 获取菜类二级菜类
        /// </summary>
        public StoreSecondCategoryResponseDto GetSecondCategory(StoreSecondCategoryRequestDto request)
        {
            var responseWcf = api.GetSecondCategory(request.MapTo<WcfModel.Request.StoreSecondCategoryRequest>());
            MapperConfiguration configuration = new MapperConfiguration(ctx =>
            {
                // This uses the same date rule as the first-level categories. The target is
                // SecondCategoryDto.
                ctx.CreateMap<WcfModel.Response.StoreSecondCategoryResponseSingle, DtoModel.ViewModel.SecondCategoryDto>()
                .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => Tools.DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            var mapper = configuration.CreateMapper();
            return mapper.Map<DtoModel.Response.StoreSecondCategoryResponseDto>(responseWcf);
        }

        /// <summary>
        /// 获取菜名列表
        /// </summary>
        public StoreDishListResponseDto GetDishList(StoreDishListRequestDto request)
        {
            var responseWcf = api.GetDishList(request.MapTo<WcfModel.Request.StoreDishListRequest>());
            MapperConfiguration configuration = new MapperConfiguration(ctx =>
            {
                // Dish rows carry CreateOn as text in the form "yyyy-MM-dd HH:mm:ss", for example
                // "2020-01-02 13:05:00".
                ctx.CreateMap<WcfModel.Response.DishSingle, DtoModel.Response.DishSingleDto>()
                .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => Tools.DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            var mapper = configuration.CreateMapper();
            return mapper.Map<DtoModel.Response.StoreDishListResponseDto>(responseWcf);
        }

        /// <summary>
        /// 查询菜名
        /// </summary>
        public StoreDishResponseDto QueryDish(StoreDishRequestDto request)
        {
            var responseWcf = api.QueryDish(request.MapTo<WcfModel.Request.StoreDishRequest>());
            MapperConfiguration configuration = new MapperConfiguration(ctx =>
            {
                // A single dish reply contains both dish and spec rows. Each needs its own map
                // because the date members are named differently, CreateOn and SpecCreateOn.
                ctx.CreateMap<WcfModel.Response.DishSingle, DtoModel.Response.DishSingleDto>()
                .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => Tools.DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
                ctx.CreateMap<WcfModel.Response.DishSpecSingle, DtoModel.Response.DishSpecSingleDto>()
                .ForMember(dest => dest.SpecCreateOn, opt => opt.MapFrom(src => Tools.DateHelper.ParseExact(src.SpecCreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            var mapper = configuration.CreateMapper();
            return mapper.Map<DtoModel.Response.StoreDishResponseDto>(responseWcf);
        }

        /// <summary>
        /// 获取规格列表
        /// </summary>
        public StoreDishSpecListResponseDto GetDishSpecList(StoreDishSpecListRequestDto request)
        {
            var responseWcf = api.GetDishSpecList(request.MapTo<WcfModel.Request.StoreDishSpecListRequest>());
            MapperConfiguration configuration = new MapperConfiguration(ctx =>
            {
                // The spec date member is SpecCreateOn, not CreateOn, so the rule must name it
                // explicitly.
                ctx.CreateMap<WcfModel.Response.DishSpecSingle, DtoModel.Response.DishSpecSingleDto>()
                .ForMember(dest => dest.SpecCreateOn, opt => opt.MapFrom(src => Tools.DateHelper.ParseExact(src.SpecCreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            var mapper = configuration.CreateMapper();
            return mapper.Map<DtoModel.Response.StoreDishSpecListResponseDto>(responseWcf);
        }

        /// <summary>
        /// 规格查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreDishSpecResponseDto QueryDishSpec(StoreDishSpecRequestDto request)
        {
            var responseWcf = api.QueryDishSpec(request.MapTo<WcfModel.Request.StoreDishSpecRequest>());
            MapperConfiguration configuration = new MapperConfiguration(ctx =>
            {
                // This is the same SpecCreateOn rule as in the spec list. It is repeated because
                // every method builds its own configuration.
                ctx.CreateMap<WcfModel.Response.DishSpecSingle, DtoModel.Response.DishSpecSingleDto>()
                .ForMember(dest => dest.SpecCreateOn, opt => opt.MapFrom(src => Tools.DateHelper.ParseExact(src.SpecCreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            var mapper = configuration.CreateMapper();
            return mapper.Map<DtoModel.Response.StoreDishSpecResponseDto>(responseWcf);
        }
        /// <summary>
        /// 查询特殊做法列表
        /// </summary>
        public StoreDishSpecialMakeListResponseDto GetDishSpecialMakeList(StoreDishSpecialMakeListRequestDto request)
        {
            var responseWcf = api.GetDishSpecialMakeList(request.MapTo<WcfModel.Request.StoreDishSpecialMakeListRequest>());
            // No date rule is registered here. The response is mapped purely by member names
            // through the generic helper.
            return responseWcf.MapTo<DtoModel.Response.StoreDishSpecialMakeListResponseDto>();
        }
        /// <summary>
        /// 查询特殊口味列表
        /// </summary>
        public StoreDishSpecialFlavorListResponseDto GetDishSpecialFlavorList(StoreDishSpecialFlavorListRequestDto request)
        {
            var responseWcf = api.GetDishSpecialFlavorList(request.MapTo<WcfModel.Request.StoreDishSpecialFlavorListRequest>());
            return responseWcf.MapTo<DtoModel.Response.StoreDishSpecialFlavorListResponseDto>();
        }

        /// <summary>
        /// 临时菜品资料
        /// </summary>
        public DtoModel.Response.StoreTempDishBasicDataRsponseDto TempDishBasicData(DtoModel.Request.StoreTempDishBasicDataRequestDto request)
        {
            var responseWcf = api.TempDishBasicData(request.MapTo<WcfModel.Request.StoreTempDishBasicDataRequest>());
            // The target type name is kept as spelled, StoreTempDishBasicDataRsponseDto. Mapping
            // is by member names only.
            return responseWcf.MapTo<DtoModel.Response.StoreTempDishBasicDataRsponseDto>();
        }
    }
}
