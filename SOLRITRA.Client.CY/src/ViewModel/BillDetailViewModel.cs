/*
 * Holds the data a bill-detail view binds to: a DataTable of bill information plus lists of bill
 * detail rows, bill log rows and account detail rows. Each property setter stores the new value
 * and then raises PropertyChanged with that property's name, so a bound view refreshes whenever a
 * whole table or list is swapped in.
 */
using SOLRITRA.Client.DtoModel.Response.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class BillDetailViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// This field is public, so code that assigns it directly bypasses the BillInfoTable setter
        /// and no change notification is raised.
        /// </summary>
        public DataTable billInfoTable;

        public DataTable BillInfoTable
        {
            get { return billInfoTable; }
            set
            {
                billInfoTable = value;
                OnPropertyChanged("BillInfoTable");
            }
        }

        private List<UseTableBillDetailResponseDto> billDetails;
        /// <summary>
        /// Only replacing the whole list notifies the view; adding to or removing from the existing
        /// List raises nothing.
        /// </summary>
        public List<UseTableBillDetailResponseDto> BillDetails
        {
            get
            {
                return billDetails;
            }

            set
            {
                billDetails = value;
                OnPropertyChanged("BillDetails");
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
                OnPropertyChanged("BillLogs");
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
                OnPropertyChanged("AccountDetails");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached; the name passed must
        /// match the bound property's name exactly.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
