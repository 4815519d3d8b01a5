/*
 * Holds the query form and results for past bills: date range, search text, a business model
 * filter, a bill table with its summary table, and the detail, log and account lists for a chosen
 * bill. BillInfoTable and the three lists raise PropertyChanged when assigned; the filter fields
 * and BillSummaryTable do not. BusinessModelList feeds a picker whose selected value goes into the
 * nullable CurrentBusinessModel.
 */
using SOLRITRA.Client.DtoModel.Response.Model;
using SOLRITRA.Utils.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class OrderQueryViewModel : INotifyPropertyChanged
    {
        public string DateStart { get; set; }

        public string DateEnd { get; set; }

        public string SearchText { get; set; }

        /// <summary>
        /// Public field: writing it directly skips the "BillInfoTable" event, so assign through the
        /// property when a view must refresh.
        /// </summary>
        public DataTable billInfoTable;
        public DataTable BillInfoTable
        {
            get
            {
                return billInfoTable;
            }
            set
            {
                billInfoTable = value;
                this.OnPropertyChanged("BillInfoTable");
            }
        }

        /// <summary>
        /// Nullable, so the "所有" entry of BusinessModelList, whose value is null, can be held as
        /// the current choice.
        /// </summary>
        public BusinessModel? CurrentBusinessModel { get; set; }
        public Dictionary<string, BusinessModel?> BusinessModelList
        {
            get
            {
                // A new dictionary is built on every read, so each read gets a fresh instance with
                // the same three entries in this order.
                return new Dictionary<string, BusinessModel?>() { 
                    { "所有", null },
                     { "正餐",BusinessModel.Dinner },
                    { "快餐", BusinessModel.FastFood }
                };
            }
        }
        /// <summary>
        /// Plain property: assigning a new table raises no event.
        /// </summary>
        public DataTable BillSummaryTable { get; set; }

        private List<UseTableBillDetailResponseDto> billDetails;
        public List<UseTableBillDetailResponseDto> BillDetails
        {
            get
            {
                return billDetails;
            }
            set
            {
                billDetails = value;
                // Notifies only when a new list is assigned; the same applies to BillLogs and
                // AccountDetails.
                this.OnPropertyChanged("BillDetails");
            }
        }

        private List<UseTableBillLogsResponseDto> billLogs;
        public List<UseTableBillLogsResponseDto> BillLogs
        {
            get
            {
                return billLogs;
            }
            set
            {
                billLogs = value;
                this.OnPropertyChanged("BillLogs");
            }
        }

        private List<AccountDetailResponseDto> accountDetails;
        public List<AccountDetailResponseDto> AccountDetails
        {
            get
            {
                return accountDetails;
            }
            set
            {
                accountDetails = value;
                this.OnPropertyChanged("AccountDetails");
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
