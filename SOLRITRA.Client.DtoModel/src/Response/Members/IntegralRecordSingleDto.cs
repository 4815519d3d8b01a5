/*
 * A flat record of one points change on a card. It holds three Int64 point figures, the change
 * type, the creator and store, and cardholder display fields such as name, phone and grade.
 * CreateOn is kept as a string, so no date parsing happens here. IntergralText is the only
 * computed member.
 */
using System;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class IntegralRecordSingleDto
    {
        public String Id { get; set; }

        public String AccountNo { get; set; }

        public AccountType AccountType { get; set; }

        public String CardId { get; set; }

        public IntegralChangeType IntegralChangeType { get; set; }

        public Int64 ChangingIntergral { get; set; }

        /// <summary>
        /// IntergralText is built from this value. For example, 50 with IntegralChangeType.Minus
        /// renders as "+50", and with any other type as "50".
        /// </summary>
        public Int64 ChangeIntergral { get; set; }

        public Int64 ChangedIntergral { get; set; }

        public String Note { get; set; }

        /// <summary>
        /// This is a string, not a DateTime, so the format is whatever was assigned.
        /// </summary>
        public String CreateOn { get; set; }

        public String OperDesc { get; set; }
        public String CardNo { get; set; }
        public string CreatorCode { get; set; }
        public string CreatorName { get; set; }
        public string CreatorStoreId { get; set; }
        public string CreatorMerchantNo { get; set; }
        public string BillNo { get; set; }
        public string Name { get; set; }
        public string PhoneNum { get; set; }
        public string GradeName { get; set; }
        /// <summary>
        /// Minus entries get a leading "+". Every other type prints the change as it is. The
        /// setter throws away any value given to it.
        /// </summary>
        public string IntergralText { get { if (IntegralChangeType == IntegralChangeType.Minus) return "+" + ChangeIntergral; else return ChangeIntergral.ToString(); } set { } }

    }
}
