/*
 * Query request built on BaseRequestDto. It carries paging numbers, a search keyword and a staff
 * code, plus optional business-model, checkout-status and staff-query-type filters.
 */
using System;

using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Request
{
    public class StoreBillSummaryByStaffRequestDto : BaseRequestDto
    {
        /// <summary>
        /// The nullable enums can be left unset. PageIndex and PageSize are plain ints, so they are
        /// 0 when never assigned.
        /// </summary>
        public Nullable<BusinessModel> BusinessModel
        {
            get;
            set;
        }

        public int PageIndex
        {
            get;
            set;
        }

        public int PageSize
        {
            get;
            set;
        }
        public string SearchKeyword
        {
            get;
            set;
        }
        public Nullable<CheckoutStatus> CheckStatus
        {
            get;
            set;
        }

        public String StaffCode
        {
            get;
            set;
        }

        public Nullable<StaffQueryType> StaffQueryType
        {
            get;
            set;
        }
    }
}
