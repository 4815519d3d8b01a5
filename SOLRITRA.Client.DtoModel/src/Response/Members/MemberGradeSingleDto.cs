/*
 * One grade: its code and name, a decimal discount rate, the account number and type, and optional
 * lower and upper values.
 */
using System;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberGradeSingleDto
    {
        public String Id { get; set; }

        public String AccountNo { get; set; }

        public AccountType AccountType { get; set; }

        public String GradeCode { get; set; }

        public String GradeName { get; set; }

        public decimal DiscountRate { get; set; }

        public String CreateOn { get; set; }
        /// <summary>
        /// MinValue and MaxValue are nullable, so either one may be absent, unlike the non-nullable
        /// DiscountRate.
        /// </summary>
        public decimal? MinValue { get; set; }
        public decimal? MaxValue { get; set; }
    }
}
