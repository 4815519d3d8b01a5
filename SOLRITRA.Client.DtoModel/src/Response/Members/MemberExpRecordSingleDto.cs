/*
 * Per-card consumption summary: card and holder identity, grade name, a set of decimal and Int32
 * figures, and finally the balance. MemberExpRecordStatsResponseDto reuses it as its single Data
 * payload.
 */
using System;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberExpRecordSingleDto
    {
        public String AccountNo { get; set; }

        /// <summary>
        /// This is a raw Int32, unlike the AccountType enum used by the other member DTOs, so
        /// comparisons here are numeric.
        /// </summary>
        public Int32 AccountType { get; set; }

        public String CardId { get; set; }

        public String CardNo { get; set; }

        public String PhoneNum { get; set; }


        public String Name { get; set; }

        public String GradeName { get; set; }

        public decimal KeDanJunJia { get; set; }

        public Int32 XiaoFeiCiShu { get; set; }

        public decimal LeiJiYingShou { get; set; }

        public decimal LeiJiZheKou { get; set; }

        public decimal LeiJiMianShou { get; set; }

        public decimal LeiJiShiShou { get; set; }

        public decimal LeiJiChuZhi { get; set; }

        public Int32 LeiJiJiFen { get; set; }

        public decimal LeiJiFaPiao { get; set; }

        public decimal Balance { get; set; }
    }
}
