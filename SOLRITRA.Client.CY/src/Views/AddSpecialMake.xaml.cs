/*
 * A window that adds a combo to the temporary menu. The constructor keeps the combo code on the
 * Confirm button. The confirm handler reads the code back and adds the combo under the dinner
 * business model. It then reloads the cart and updates the dish page's counts for that combo. The
 * opener must set ParentWindow and DishPage before Confirm is clicked, because the handler
 * dereferences both.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// AddSpecialMake
    /// </summary>
    public partial class AddSpecialMake : Window
    {
        private MainWindow _parentWin;
        private DishShow _dishPage;
        private TempMenu _tempMenuPage;

        public MainWindow ParentWindow
        {
            get { return _parentWin; }
            set { _parentWin = value; }
        }

        public DishShow DishPage
        {
            get { return _dishPage; }
            set { _dishPage = value; }
        }

        public TempMenu TempMenuPage
        {
            get { return _tempMenuPage; }
            set { _tempMenuPage = value; }
        }

        private MenuService menuService = new MenuService();
        private UserTempMenuOption helperMenu = new UserTempMenuOption();
        private DishOption helper = new DishOption();

        private delegate void ThreadDelegate(string comboCode);

        public AddSpecialMake(string dishCode)
        {
            InitializeComponent();
            // The code rides on the Confirm button's DataContext, and btnConfirm_Click reads it
            // back through its sender.
            Confirm.DataContext = dishCode;
            // The delegate is invoked directly, so SetSpecialStructCheckBox runs synchronously
            // inside the constructor on the UI thread.
            ThreadDelegate setCheckBoxes = new ThreadDelegate(SetSpecialStructCheckBox);
            setCheckBoxes(dishCode);
        }

        public void SetSpecialStructCheckBox(string comboCode)
        {
        }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            int number = 0;
            Button button = (Button)sender;
            string comboCode = button.DataContext.ToString();
            List<string> dishCodes = new List<string>();
            string menuId = "";
            // When the main window's temp-menu frame has no DataContext, an empty menu id is
            // passed on.
            if (_parentWin.frameTempMenu.DataContext != null)
            {
                menuId = _parentWin.frameTempMenu.DataContext.ToString();
            }
            // The out parameter number receives a value from this call, and both dish-page updates
            // below use it.
            helperMenu.AddDishToTempMenu(this, menuId, null, comboCode, out number, BusinessModel.Dinner, OrderItemType.Combo, null, dishCodes);
            SOLRITRA.Client.DtoModel.ViewModel.Menu.CartLoding();
            // The key is the combo code with "Combo" in front, e.g. code C01 gives "ComboC01", and
            // both page calls use it.
            string dishKey = "Combo" + comboCode;
            _dishPage.ChangeSecondAction(dishKey, number, false, decimal.Zero);
            _dishPage.ChangeDishAction(dishKey, number, OrderItemType.Combo);
            Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
