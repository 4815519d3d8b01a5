/*
 * Carries one dish's sell-out details: its code, name, spec code and spec flag, the sell-out
 * quantity, two flags and a message text.
 */
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class SellOutExtend
    {
        public string DishCode { get; set; }

        public string DishName { get; set; }

        public string SpecCode { get; set; }

        public DefaultBoolean IsSpec { get; set; }

        public decimal SellOutNum { get; set; }

        public bool isSellOutNum { get; set; }

        public bool isSellOutquery { get; set; }

        public string Message { get; set; }
    }
}
