/*
 * One rule that pairs a recharge amount with a gift amount for an account number and type.
 * CreateOn stays a plain string.
 */
using System;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberGiftRuleSingleDto
    {
        public String Id { get; set; }

        public String AccountNo { get; set; }

        public AccountType AccountType { get; set; }

        public Decimal RechargeAmounts { get; set; }

        public Decimal GiftAmounts { get; set; }

        public String CreateOn { get; set; }
    }
}
