using System.Windows.Controls.Primitives;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// 弹出层（TableShowDinner.xaml 的 PopupTableInfo），即 Popup
    /// </summary>
    public class PopupEx : Popup
    {
    }
}
