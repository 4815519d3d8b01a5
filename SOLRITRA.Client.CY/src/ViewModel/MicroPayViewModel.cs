/*
 * Holds the state of a scan-to-pay dialog: amount, order id, channel, scene, a countdown and a
 * status line. Setting ExpiresIn formats it into ExpiresInString, and only that string raises the
 * change event, so a view binds to the string while the integer counts down. Status starts as the
 * scan prompt in StatusDesc.
 */
using System.ComponentModel;
using Tools;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class MicroPayViewModel : INotifyPropertyChanged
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
        public string PayMethod { get; set; }
        public string PayImage
        {
            get
            {
                // Exact, case-sensitive match on "ALIPAY"; any other value, including null or
                // empty, picks the WXPAY image. PayImage raises no event, so a view updates it
                // only when it rereads after PayMethod changes.
                if (this.PayMethod == "ALIPAY")
                {
                    return "/Images/ALIPAY.png";
                }
                else
                {
                    return "/Images/WXPAY.png";
                }
            }
        }
        /// <summary>场景
        /// </summary>
        public string Scene { get; set; }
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
                // Integer division splits the seconds into minutes and seconds, so 125 gives
                // "02:05". PadLeft only pads and never cuts, so 6000 gives "100:00". The integer
                // itself raises no event.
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

        public const string StatusDesc = "请使用扫码枪扫描用户条形码/二维码";
        /// <summary>
        /// Starts on the scan prompt, so a new dialog shows it before any status is set.
        /// </summary>
        private string status = StatusDesc;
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
