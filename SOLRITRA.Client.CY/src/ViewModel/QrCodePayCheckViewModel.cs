/*
 * Holds the check state for one bill's QR payment: table, bill number, amount, payment id, link, a
 * notifying status, and the QR image built from the link. Status raises through ViewModelBase's
 * OnPropertyChanged; the other properties do not.
 */
using System;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class QrCodePayCheckViewModel : ViewModelBase
    {
        /// <summary>
        /// 餐台
        /// </summary>
        public string TableCode { get; set; }
        public string BillNo { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public decimal PayTotalFee { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string PayId { get; set; }
        /// <summary>支付链接地址
        /// </summary>
        public string QrCodeUrl { get; set; }
        private string status;
        public string Status
        {
            get { return status; }
            set { status = value; OnPropertyChanged("Status"); }
        }

        public byte[] QRCodeImage
        {
            get
            {
                // Returns null for a null or empty link. Otherwise QrCodeHelper rebuilds the image
                // from QrCodeUrl at 400 by 400 on every read, and no event fires when QrCodeUrl
                // changes.
                if (String.IsNullOrEmpty(this.QrCodeUrl)) return null;
                return Tools.QrCodeHelper.QrCodeBuffer(this.QrCodeUrl, 400, 400);
            }
        }
    }
}
