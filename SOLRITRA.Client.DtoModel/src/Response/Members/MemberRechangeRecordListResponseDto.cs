/*
 * A paged response holding a list of recharge records. Each record has before, recharge, gift and
 * after amounts, a method enum with a separate description string, and a status. It also carries
 * creator and revoke details and cardholder display fields. Every date is kept as a string.
 */
using System;
using System.Collections.Generic;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberRechangeRecordListResponseDto : BaseResponseDto
    {
        public Int32 PageCount { get; set; }
        public Int32 Count { get; set; }
        public List<RechangeRecordSingleDto> Data { get; set; }
    }
    public class RechangeRecordSingleDto
    {
        public String OrderNo { get; set; }
        public String AccountNo { get; set; }
        public AccountType AccountType { get; set; }
        public String CardId { get; set; }
        public String CardNo { get; set; }
        /// <summary>
        /// These four decimals are independent. Nothing here computes one from the others, so any
        /// consistency between them depends on whoever fills the object.
        /// </summary>
        public Decimal RechargingAmount { get; set; }
        public Decimal RechargeAmount { get; set; }
        public Decimal GiveAmount { get; set; }
        public Decimal RechargedAmount { get; set; }
        public RechargeMethod RechargeMethod { get; set; }
        public String RechargeMethodDesc { get; set; }
        public RechargeStatus RechargeStatus { get; set; }
        public String RechargeDate { get; set; }
        public String CreatorCode { get; set; }
        public String CreatorName { get; set; }
        public String CreatorStoreId { get; set; }
        /// <summary>
        /// This is a plain bool. The Revoke* strings that follow are neither cleared nor checked
        /// against it here.
        /// </summary>
        public Boolean HasRevoke { get; set; }
        public String RevokeCode { get; set; }
        public String RevokeName { get; set; }
        public String RevokeDate { get; set; }
        public String RevokeReason { get; set; }
        public String Name { get; set; }
        public String PhoneNum { get; set; }
        public String GradeName { get; set; }
    }
}
