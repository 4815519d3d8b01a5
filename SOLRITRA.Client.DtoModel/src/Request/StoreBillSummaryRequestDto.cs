/*
 * Has the same filter shape as StoreBillSummaryByStaffRequestDto but without paging or staff
 * fields: an optional business model, a keyword and an optional checkout status.
 */
using System;

using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Request
{
    public class StoreBillSummaryRequestDto : BaseRequestDto
    {
        public Nullable<BusinessModel> BusinessModel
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
    }
}
