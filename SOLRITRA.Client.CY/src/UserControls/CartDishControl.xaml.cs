/*
 * A cart line control whose add button raises the quantity of the cart item it is bound to, and
 * which exposes two string dependency properties that XAML can bind or style against.
 */
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.Service;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// CartDishControl.xaml 的交互逻辑
    /// </summary>
    public partial class CartDishControl : System.Windows.Controls.UserControl
    {
        MenuService menuService = new MenuService();
        UserTempMenuOption tempHelper = new Helper.UserTempMenuOption();
        /// <summary>
        /// The CLR wrappers below only call GetValue and SetValue, because WPF bindings and styles
        /// write the property store directly and would skip any extra logic placed in a setter.
        /// </summary>
        public static readonly DependencyProperty IsExitstSpecialMakeProperty =
            DependencyProperty.Register("IsExitstSpecialMake", typeof(string), typeof(CartDishControl));

        public static readonly DependencyProperty IsExitstPackProperty =
            DependencyProperty.Register("IsExitstPack", typeof(string), typeof(CartDishControl));
        public CartDishControl()
        {
            InitializeComponent();
        }
        public string IsExitstSpecialMake
        {
            get { return (string)GetValue(IsExitstSpecialMakeProperty); }
            set { SetValue(IsExitstSpecialMakeProperty, value); }
        }
        public string IsExitstPack
        {
            get { return (string)GetValue(IsExitstPackProperty); }
            set { SetValue(IsExitstPackProperty, value); }
        }

        /// <summary>
        /// Needs a UserTempMenu DataContext; with any other type the as-cast gives null and the
        /// increment throws. Number is changed in place, so the screen updates only if that type
        /// raises change notification.
        /// </summary>
        private void btnAddDish_Click(object sender, RoutedEventArgs e)
        {
            UserTempMenu item = this.DataContext as UserTempMenu;
            item.Number = item.Number + 1;

        } 
    }
}
