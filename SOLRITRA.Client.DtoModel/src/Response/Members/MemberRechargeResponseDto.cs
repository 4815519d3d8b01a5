/*
 * Response with one nested InfoDto: a ShowQrCode flag, a QR code URL, a total fee, an Int32
 * ExpiresIn, an order number and a pay name.
 */
using System;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberRechargeResponseDto : BaseResponseDto
    {
        public InfoDto Info { get; set; }
    }
    public class InfoDto
    {
        public Boolean ShowQrCode { get; set; }

        public String QrCodeUrl { get; set; }

        public Decimal TotalFee { get; set; }

        public Int32 ExpiresIn { get; set; }

        public string OrderNo { get; set; }

        public string PayName { get; set; }

    }
}
