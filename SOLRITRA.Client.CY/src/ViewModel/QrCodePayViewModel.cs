/*
 * Holds the state of a QR-code payment dialog: amount, order id, channel, payment link, a
 * countdown and a status line. QrCodeContent and PayAmount simply return QrCodeUrl and
 * PayTotalFee, so they always match those values. As in the scan-pay model, ExpiresIn is formatted
 * into ExpiresInString on each set, and only that string and Status raise PropertyChanged.
 */
using System;
using System.ComponentModel;
using Tools;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class QrCodePayViewModel : INotifyPropertyChanged
    {
        /// <summary>实际支付金额
        /// </summary>
        public decimal PayTotalFee { get; set; }
        /// <summary>统一订单Id
        /// </summary>
        public string UnifyOrderId { get; set; }
        /// <summary>支付渠道名称
        /// </summary>
        public string PayName { get; set; }
        /// <summary>支付链接地址
        /// </summary>
        public string QrCodeUrl { get; set; }
        /// <summary>二维码内容（支付链接地址）
        /// </summary>
        public string QrCodeContent { get { return QrCodeUrl; } }
        /// <summary>支付金额（实际支付金额）
        /// </summary>
        public decimal PayAmount { get { return PayTotalFee; } }
        private int expiresIn;
        public int ExpiresIn
        {
            get
            {
                return expiresIn;
            }
            set
            {
                expiresIn = value;
                // Splits seconds into zero-padded minutes and seconds, so 90 gives "01:30". Values
                // of 100 minutes or more keep all their digits.
                int m = expiresIn / 60;
                ExpiresInString = m.ToString().PadLeft(2, '0') + ":" + (expiresIn % 60).ToString().PadLeft(2, '0');
            }
        }

        private string expiresInString;
        public string ExpiresInString
        {
            get
            {
                return expiresInString;
            }
            set
            {
                expiresInString = value;
                OnPropertyChanged("ExpiresInString");
            }
        }

        /// <summary>
        /// Starts null, unlike the scan-pay model's prompt, so the status text is blank until it is
        /// first set.
        /// </summary>
        private string status;
        /// <summary>状态显示：未支付，已支付，请求中
        /// </summary>
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        public byte[] QRCodeImage
        {
            get
            {
                // Returns null for a null or empty link. Otherwise a new 400 by 400 buffer is
                // built on each read, with no event when QrCodeUrl changes, so a view rereads it
                // to show a new link.
                if (String.IsNullOrEmpty(this.QrCodeUrl)) return null;
                return Tools.QrCodeHelper.QrCodeBuffer(this.QrCodeUrl, 400, 400);
            }
        }

        #region 属性相关

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
