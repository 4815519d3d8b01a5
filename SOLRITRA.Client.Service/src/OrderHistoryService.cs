/*
 * Passes order-history queries to the OrderHistory WCF proxy and turns each reply into a client
 * response DTO. Every method follows the same path: the request DTO is converted with MapTo, the
 * matching proxy method is called, and an AutoMapper configuration built inside the method maps
 * the reply. XML payload fields become DataTables, and date strings are parsed with a fixed
 * layout. BillDetail also works out a refundable quantity for each bill line after mapping. The
 * only state is the proxy field, which all calls on one instance share.
 */
using AutoMapper;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.Response.Model;
using SOLRITRA.Client.Wcf;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System.Linq;
using Tools;

namespace SOLRITRA.Client.Service
{
    public class OrderHistoryService
    {
        /// <summary>
        /// Created together with the service and reused by every method of the same instance.
        /// </summary>
        OrderHistory api = new OrderHistory();

        public StoreBillSummaryResponseDto BillSummary(StoreBillSummaryRequestDto request)
        {
            var resp = api.BillSummary(request.MapTo<WcfModel.Request.StoreBillSummaryRequest>());
            // The configuration is rebuilt on each call, so these rules apply only to this method;
            // other members are matched by AutoMapper's name conventions.
            var configuration = new MapperConfiguration(ctx =>
            {
                ctx.CreateMap<WcfModel.Response.StoreBillSummaryResponse, StoreBillSummaryResponseDto>()
                    .ForMember(dest => dest.BillSummaryTable, opt => opt.MapFrom(src => DataTableHelper.XmlToDataTable(src.Data)));
            });
            IMapper mapper = configuration.CreateMapper();
            return mapper.Map<StoreBillSummaryResponseDto>(resp);
        }

        public StoreBillSummaryByStaffResponseDto BillSummaryByStaff(StoreBillSummaryByStaffRequestDto request)
        {
            var resp = api.BillSummaryByStaff(request.MapTo<WcfModel.Request.StoreBillSummaryByStaffRequest>());
            var configuration = new MapperConfiguration(ctx =>
            {
                // Bills arrives as XML text and is turned into a DataTable.
                ctx.CreateMap<WcfModel.Response.StoreBillSummaryByStaffResponse, StoreBillSummaryByStaffResponseDto>()
                    .ForMember(dest => dest.Bills, opt => opt.MapFrom(src => DataTableHelper.XmlToDataTable(src.Bills)));
            });
            IMapper mapper = configuration.CreateMapper();
            return mapper.Map<StoreBillSummaryByStaffResponseDto>(resp);
        }

        public StoreBillDetailResponseDto BillDetail(StoreBillDetailRequestDto request)
        {
            var resp = api.BillDetail(request.MapTo<WcfModel.Request.StoreBillDetailRequest>());
            var configuration = new MapperConfiguration(ctx =>
            {
                // Nested detail and log items need their own maps so their date strings are parsed
                // with the layout "yyyy-MM-dd HH:mm:ss" rather than copied.
                ctx.CreateMap<WcfModel.Response.Model.UseTableBillDetailResponse, UseTableBillDetailResponseDto>()
                    .ForMember(dest => dest.OrderTime, opt => opt.MapFrom(src => DateHelper.ParseExact(src.OrderTime, "yyyy-MM-dd HH:mm:ss")))
                    .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
                ctx.CreateMap<WcfModel.Response.Model.UseTableBillLogsResponse, UseTableBillLogsResponseDto>()
                   .ForMember(dest => dest.CreateOn, opt => opt.MapFrom(src => DateHelper.ParseExact(src.CreateOn, "yyyy-MM-dd HH:mm:ss")));
                // This outer map uses the two item maps above for its nested collections and turns
                // the BillInfo XML into BillInfoTable.
                ctx.CreateMap<WcfModel.Response.StoreBillDetailResponse, StoreBillDetailResponseDto>()
                    .ForMember(dest => dest.BillInfoTable, opt => opt.MapFrom(src => DataTableHelper.XmlToDataTable(src.BillInfo)));
            });
            IMapper mapper = configuration.CreateMapper();
            var result = mapper.Map<StoreBillDetailResponseDto>(resp);

            // The refundable quantity is filled in for every bill of a successful answer (the fast
            // refund of a counter bill reads it); otherwise CanRetreatNumber keeps whatever the
            // mapping gave it.
            if (result.Status && result.BillDetails != null)
            {
                // The lines being summed are in the same BillDetails list, so each line is
                // compared against every other line.
                foreach (var item in result.BillDetails)
                {
                    item.CanRetreatNumber = item.Number;
                    // The refunds of a line are the lines whose RetreatDetailCode equals its
                    // DetailCode; their Number values are added to its own. For example, Number 3
                    // with refund lines of -1 and -2 gives 0.
                    var retreats = result.BillDetails.Where(x => x.RetreatDetailCode == item.DetailCode);
                    if (retreats != null && retreats.Count() > 0)
                        item.CanRetreatNumber = item.Number + retreats.Sum(x => x.Number);
                }
            }

            // A failed reply is still returned with whatever the mapping produced, so callers must
            // check Status.
            return result;
        }
    }
}
