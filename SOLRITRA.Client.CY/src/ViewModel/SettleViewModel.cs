/*
 * Backs the checkout view. It holds the payment methods, the bill amounts, the guest's tendered
 * amount and the table or dinner-card heading. Setting GuestPayment computes the change or the
 * amount still due from RealFee and pushes that figure to the customer display through
 * CustomerDisplayService. Setting DinnerCardNo picks the title/value pair shown for the table or
 * card, using IsAutoDinnerCardNo, TableCode and TableName. Those inputs, and RealFee, must already
 * be set when these two setters run, because neither result is recomputed later.
 */
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class SettleViewModel : INotifyPropertyChanged
    {
        public List<StorePayMethodSingle> PayMethods { get; set; }

        /// <summary>
        /// Read only when DinnerCardNo is assigned an empty value, so it must be set before
        /// DinnerCardNo.
        /// </summary>
        public bool IsAutoDinnerCardNo { get; set; }

        private StorePayMethodSingle selectedPayMethod;
        public StorePayMethodSingle SelectedPayMethod
        {
            get
            {
                return selectedPayMethod;
            }

            set
            {
                selectedPayMethod = value;
                OnPropertyChanged("SelectedPayMethod");
            }
        }

        private string waitingCollText;
        public string WaitingCollText
        {
            get
            {
                return waitingCollText;
            }

            set
            {
                waitingCollText = value;
                OnPropertyChanged("WaitingCollText");
            }
        }

        private decimal waitingCollFee;
        public decimal WaitingCollFee
        {
            get
            {
                return waitingCollFee;
            }

            set
            {
                waitingCollFee = value;
                OnPropertyChanged("WaitingCollFee");
            }
        }

        private string guestPayment;
        public string GuestPayment
        {
            get
            {
                return guestPayment;
            }

            // Text that cannot be parsed, or that is negative, counts as 0. With RealFee 88.50,
            // "100" gives 11.50 shown as change, "50" gives 38.50 still due, and "" gives 88.50
            // due.
            set
            {
                guestPayment = value;
                decimal dclGuestPayment;
                if (!decimal.TryParse(value, out dclGuestPayment) || dclGuestPayment < 0)
                {
                    dclGuestPayment = 0;
                }
                // The absolute difference serves both cases. An exact payment gives 0 and takes
                // the "due" branch, because only a strictly larger payment counts as change.
                WaitingCollFee = System.Math.Abs(dclGuestPayment - RealFee);
                if (dclGuestPayment > RealFee)
                {
                    WaitingCollText = "找零：";
                    CustomerDisplayService.Display(Tools.CustomerDisplayType.Change, WaitingCollFee);
                }
                else
                {
                    WaitingCollText = "待收：";
                    CustomerDisplayService.Display(Tools.CustomerDisplayType.ReceiveFee, WaitingCollFee);
                }
                // The GuestPayment notification is raised after WaitingCollFee, WaitingCollText
                // and the customer display have already been updated.
                OnPropertyChanged("GuestPayment");
            }
        }

        private decimal totalFee;
        public decimal TotalFee
        {
            get
            {
                return totalFee;
            }

            set
            {
                totalFee = value;
                OnPropertyChanged("TotalFee");
            }
        }

        /// <summary>
        /// Changing RealFee does not recompute WaitingCollFee; the result is only refreshed the
        /// next time GuestPayment is assigned.
        /// </summary>
        private decimal realFee;
        public decimal RealFee
        {
            get
            {
                return realFee;
            }

            set
            {
                realFee = value;
                OnPropertyChanged("RealFee");
            }
        }

        public string TableCode { get; set; }

        private string tableName;
        public string TableName
        {
            get
            {
                return tableName;
            }

            // Assigning TableName raises no notification. It is copied into TableOrCardNoValue
            // only when DinnerCardNo is next assigned with an empty value.
            set
            {
                tableName = value;
            }
        }

        private string dinnerCardNo;
        public string DinnerCardNo
        {
            get
            {
                return dinnerCardNo;
            }

            set
            {
                dinnerCardNo = value;
                // A non-empty card number always wins and is shown under the card-number title.
                if (!string.IsNullOrEmpty(dinnerCardNo))
                {
                    TableOrCardNoTitle = "牌号：";
                    TableOrCardNoValue = dinnerCardNo;
                }
                else
                {
                    // When both checks pass, the table check below runs last and overwrites the
                    // automatic card-number text. When neither passes, the title and value keep
                    // whatever they held before.
                    if (IsAutoDinnerCardNo)
                    {
                        TableOrCardNoTitle = "牌号：";
                        TableOrCardNoValue = "自动牌号";
                    }
                    // Session.TableInfo must be available at this point; the table name is shown
                    // only when the bill is not on the default table.
                    if (TableCode != Session.TableInfo.DefaultTableCode)
                    {
                        TableOrCardNoTitle = "桌台名称：";
                        TableOrCardNoValue = this.TableName;
                    }
                }
            }
        }

        private string tableOrCardNoTitle;
        public string TableOrCardNoTitle
        {
            get
            {
                return tableOrCardNoTitle;
            }

            set
            {
                tableOrCardNoTitle = value;
                OnPropertyChanged("TableOrCardNoTitle");
            }
        }

        private string tableOrCardNoValue;
        public string TableOrCardNoValue
        {
            get
            {
                return tableOrCardNoValue;
            }

            set
            {
                tableOrCardNoValue = value;
                OnPropertyChanged("TableOrCardNoValue");
            }
        }
        /// <summary>
        /// 当前账单中点的菜
        /// 注：如果修改账单，传过来的是账单加载时的(就加上history的菜，避免另存账单重复)，若新加账单，则传的是新加的菜;
        /// 而打印明细需要的是历史菜
        /// </summary>
        public Menus Menus { get; set; }

        /// <summary>
        /// Defaults to true, so a small ticket is printed unless the view turns it off.
        /// </summary>
        private bool printSmallTicket = true;
        /// <summary>
        /// 打印小票
        /// </summary>
        public bool PrintSmallTicket
        {
            get
            {
                return printSmallTicket;
            }

            set
            {
                printSmallTicket = value;
                OnPropertyChanged("PrintSmallTicket");
            }
        }

        /// <summary>
        /// 卡号（会员卡/储值卡）
        /// </summary>
        public string CardId { get; set; }
        /// <summary>
        /// 支付密码
        /// </summary>
        public string PayPassword { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
