/*
 * Wraps the WCF Table client for dining-table operations. Each method maps the request DTO to the
 * WCF request model, calls the client once, and maps the WCF response back to a response DTO. Most
 * methods use AutoMapperHelper in both directions. Where the WCF models carry timestamps as text,
 * a method builds its own MapperConfiguration on each call and parses strings in the pattern
 * yyyy-MM-dd HH:mm:ss into DateTime values. ModifyBillInfo goes the other way and writes its start
 * time as text. The only state is the single client instance.
 */
using System;
using SOLRITRA.Client.Wcf;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;
using AutoMapper;
using SOLRITRA.Client.WcfModel.Response.Model;
using SOLRITRA.Client.DtoModel.Response.Model;
using Tools;

namespace SOLRITRA.Client.Service
{
    /// <summary>
    /// 餐台
    /// </summary>
    public class TableService
    {
        /// <summary>
        /// One client per service instance, and every method below sends its call through it.
        /// </summary>
        private Table api = new Table();
        /// <summary>
        /// 查询餐台区域
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreHouseKindsResponseDto GetHouseKinds(StoreHouseKindsRequestDto request)
        {
            // Plain mapping in both directions, with no member converted by hand.
            StoreHouseKindsResponse response = api.GetHouseKinds(AutoMapperHelper.MapTo<StoreHouseKindsRequest>(request));
            return AutoMapperHelper.MapTo<StoreHouseKindsResponseDto>(response);
        }
        /// <summary>
        /// 查询店铺所有餐台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreHouseTablesResponseDto GetHouseTables(StoreHouseTablesRequestDto request)
        {
            // The request still goes through AutoMapperHelper; only the response needs custom
            // member maps.
            StoreHouseTablesResponse response = api.GetHouseTables(AutoMapperHelper.MapTo<StoreHouseTablesRequest>(request));
            
            // Built anew on every call, so each request pays for a configuration build, and this
            // map is not shared with the other methods.
            var config = new MapperConfiguration(ctx =>
            {
                // The WCF table row holds CreateOn as a string. It is parsed with the exact
                // pattern, where HH is the 24-hour clock and seconds must be present.
                ctx.CreateMap<StoreHouseTableResponseSingle, StoreHouseTableResponseSingleDto>()
                    .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            IMapper iMapper = config.CreateMapper();

            // The table rows inside the response are converted with the CreateOn map declared
            // above.
            return iMapper.Map<StoreHouseTablesResponseDto>(response);
        }
        /// <summary>
        /// 查询快餐台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreFastDefaultTableResponseDto GetFastDefaultTable(StoreFastDefaultTableRequestDto request)
        {
            StoreFastDefaultTableResponse response = api.GetFastDefaultTable(AutoMapperHelper.MapTo<StoreFastDefaultTableRequest>(request));
            return AutoMapperHelper.MapTo<StoreFastDefaultTableResponseDto>(response);
        }
        /// <summary>
        /// 餐台开台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableStartResponseDto TableStart(StoreTableStartRequestDto request)
        {
            // Opening a table uses AutoMapperHelper both ways with no custom member maps.
            StoreTableStartResponse response = api.TableStart(AutoMapperHelper.MapTo<StoreTableStartRequest>(request));
            return AutoMapperHelper.MapTo<StoreTableStartResponseDto>(response);
        }
        /// <summary>
        /// 请求结账
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableCheckResponseDto TableCheck(StoreTableCheckRequestDto request)
        {
            StoreTableCheckResponse response = api.TableCheck(AutoMapperHelper.MapTo<StoreTableCheckRequest>(request));
            return AutoMapperHelper.MapTo<StoreTableCheckResponseDto>(response);
        }
        /// <summary>
        /// 请求账单信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableInfoResponseDto TableInfo(StoreTableInfoRequestDto request)
        {
            // The request needs no date handling, so only the response below gets a custom
            // configuration.
            StoreTableInfoResponse response = api.TableInfo(AutoMapperHelper.MapTo<StoreTableInfoRequest>(request));
            // Three nested types carry dates as text: the bill info, its detail lines and its
            // account records. Each one gets a map that parses those dates.
            var config = new MapperConfiguration(ctx =>
            {
                // 转换日期类型
                ctx.CreateMap<WcfModel.Domain.BillInfoResponse, DtoModel.Domain.BillInfoResponseDto>()
                    .ForMember(dest => dest.DateStart, opt => opt.MapFrom(src => DateHelper.ParseExact(src.DateStart, "yyyy-MM-dd HH:mm:ss")))
                    .ForMember(dest => dest.DateEnd, opt => opt.MapFrom(src => string.IsNullOrEmpty(src.DateEnd) ? (DateTime?)null : DateHelper.ParseExact(src.DateEnd, "yyyy-MM-dd HH:mm:ss")))
                    .ForMember(dest => dest.BusinessDate, opt => opt.MapFrom(src => DateHelper.ParseExact(src.BusinessDate, "yyyy-MM-dd HH:mm:ss")));
                // Detail lines need two dates parsed, the order time and the creation time.
                ctx.CreateMap<UseTableBillDetailResponse, UseTableBillDetailResponseDto>()
                    .ForMember(dest => dest.OrderTime, opt => opt.MapFrom(src => DateHelper.ParseExact(src.OrderTime, "yyyy-MM-dd HH:mm:ss")))
                    .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
                // Account records carry a single text date, AccountDate.
                ctx.CreateMap<AccountResponse, AccountResponseDto>()
                    .ForMember(dest => dest.AccountDate, opt => opt.MapFrom(src => DateHelper.ParseExact(src.AccountDate, "yyyy-MM-dd HH:mm:ss")));
            });
            IMapper iMapper = config.CreateMapper();

            return iMapper.Map<StoreTableInfoResponseDto>(response);
        }
        /// <summary>
        /// 请求账单操作流水
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableBillLogsResponseDto BillLogs(StoreTableBillLogsRequestDto request)
        {
            StoreTableBillLogsResponse response = api.BillLogs(AutoMapperHelper.MapTo<StoreTableBillLogsRequest>(request));
            // Same per-call pattern as TableInfo, here for the CreateOn of each log row.
            var config = new MapperConfiguration(ctx =>
            {
                ctx.CreateMap<UseTableBillLogsResponse, UseTableBillLogsResponseDto>()
                    .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<StoreTableBillLogsResponseDto>(response);
        }
        /// <summary>
        /// 抹账
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableClearResponseDto TableClear(StoreTableClearRequestDto request)
        {
            // Clearing part of a bill and clearing the whole table, below, both map through
            // AutoMapperHelper without custom member maps.
            StoreTableClearResponse response = api.TableClear(AutoMapperHelper.MapTo<StoreTableClearRequest>(request));
            return AutoMapperHelper.MapTo<StoreTableClearResponseDto>(response);
        }
        /// <summary>
        /// 清台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableClearAllResponseDto TableClearAll(StoreTableClearAllRequestDto request)
        {
            StoreTableClearAllResponse response = api.TableClearAll(AutoMapperHelper.MapTo<StoreTableClearAllRequest>(request));
            return AutoMapperHelper.MapTo<StoreTableClearAllResponseDto>(response);
        }
        /// <summary>
        /// 继续用台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableContinueResponseDto TableContinue(StoreTableContinueRequestDto request)
        {
            StoreTableContinueResponse response = api.TableContinue(AutoMapperHelper.MapTo<StoreTableContinueRequest>(request));
            return AutoMapperHelper.MapTo<StoreTableContinueResponseDto>(response);
        }
        /// <summary>
        /// 转台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableTransferResponseDto TableTransfer(StoreTableTransferRequestDto request)
        {
            // Transfer and merge, below, pass their requests straight through AutoMapperHelper;
            // the table choice is left to the WCF service.
            StoreTableTransferResponse response = api.TableTransfer(AutoMapperHelper.MapTo<StoreTableTransferRequest>(request));
            return AutoMapperHelper.MapTo<StoreTableTransferResponseDto>(response);
        }
        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableMergeResponseDto TableMerge(StoreTableMergeRequestDto request)
        {
            StoreTableMergeResponse response = api.TableMerge(AutoMapperHelper.MapTo<StoreTableMergeRequest>(request));
            return AutoMapperHelper.MapTo<StoreTableMergeResponseDto>(response);
        }
        /// <summary>
        /// 请求账单基本信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableBillInfoResponseDto TableBillInfo(StoreTableBillInfoRequestDto request)
        {
            StoreTableBillInfoResponse response = api.TableBillInfo(AutoMapperHelper.MapTo<StoreTableBillInfoRequest>(request));
            return AutoMapperHelper.MapTo<StoreTableBillInfoResponseDto>(response);
        }
        /// <summary>
        /// 修改账单基本信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreModifyBillInfoResponseDto ModifyBillInfo(StoreModifyBillInfoRequestDto request)
        {
            // Here the custom map is on the request side, because the WCF request model expects
            // DateStart as text.
            var config = new MapperConfiguration(ctx =>
            {
                ctx.CreateMap<SOLRITRA.Client.DtoModel.Request.StoreModifyBillInfoRequestDto, StoreModifyBillInfoRequest>()
                    .ForMember(dest => dest.DateStart, opt => opt.MapFrom(src => src.DateStart.ToString("yyyy-MM-dd HH:mm:ss")));
            });
            IMapper iMapper = config.CreateMapper();
            StoreModifyBillInfoResponse response = api.ModifyBillInfo(iMapper.Map<StoreModifyBillInfoRequest>(request));
            // The response has no custom members, so AutoMapperHelper maps it back.
            return AutoMapperHelper.MapTo<StoreModifyBillInfoResponseDto>(response);
        }
        /// <summary>
        /// 柜台结账
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreCounterSettleResponseDto CounterSettle(StoreCounterSettleRequestDto request)
        {
            // Counter settlement and clear-and-checkout, below, both use AutoMapperHelper in both
            // directions with no custom member maps.
            StoreCounterSettleResponse response = api.CounterSettle(AutoMapperHelper.MapTo<StoreCounterSettleRequest>(request));
            return AutoMapperHelper.MapTo<StoreCounterSettleResponseDto>(response);
        }
        /// <summary>
        /// 清台结账
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreTableClearCheckoutResponseDto TableClearCheckout(StoreTableClearCheckoutRequestDto request)
        {
            StoreTableClearCheckoutResponse response = api.TableClearCheckout(AutoMapperHelper.MapTo<StoreTableClearCheckoutRequest>(request));
            return AutoMapperHelper.MapTo<StoreTableClearCheckoutResponseDto>(response);
        }
    }
}
