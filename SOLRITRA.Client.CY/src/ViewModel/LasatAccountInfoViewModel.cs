using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Response.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SOLRITRA.Client.CY.ViewModel
{
    /// <summary>
    /// 上一单信息（LastAccountInfoWindow）：窗口填好各项后才设为 DataContext
    /// </summary>
    public class LasatAccountInfoViewModel
    {
        public AccountResponseDto LastAccountInfo { get; set; }

        public List<AccountDetailResponseDto> LastAccountDetails { get; set; }

        public decimal ActualPayAmount { get; set; }

        /// <summary>
        /// This class raises no change notifications, so replacing these collections after
        /// DataContext is set won't reach bindings. Adding items to the existing
        /// ObservableCollections will.
        /// </summary>
        public ObservableCollection<KeyValueOptionDto<string, object>> BillInfos { get; set; }

        public ObservableCollection<KeyValueOptionDto<string, object>> DiscountInfos { get; set; }

        public ObservableCollection<KeyValueOptionDto<string, object>> PaymentInfos { get; set; }
    }
}
