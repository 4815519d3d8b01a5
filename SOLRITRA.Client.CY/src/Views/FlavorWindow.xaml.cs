/*
 * Lets the user pick flavour options and a quantity for one dish in a stored menu, then writes
 * that choice back to the menu. The constructor loads the menu and the dish by id. It merges
 * store-wide tastes and dish-specific flavours into allFlavorList and marks codes already on the
 * dish as selected in flavorCodes. BindData draws one page of buttons into Container, and the
 * paging handlers use the page dictionary of per-page counts to find where each page starts.
 * Flavour clicks and quantity changes rebuild dish.SpecialFlavor from flavorCodes to refresh the
 * displayed price. ButtonOk_Click re-reads the menu, passes the selection to BreakUpWithDish,
 * saves, and sets DialogResult to the save result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.DtoModel.Response;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// FlavorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FlavorWindow : Window
    {
        /// <summary>
        /// Owner passed to DialogUtil.Toast; it is assigned only through ParentWindow.
        /// </summary>
        private MainWindows _parentWin;
        public MainWindows ParentWindow
        {
            set
            {
                _parentWin = value;
            }
            get
            {
                return _parentWin;
            }
        }


       
        MenuService menuService = new MenuService();

        /// <summary>
        /// Zero-based index of the flavour page currently drawn.
        /// </summary>
        int pageIndex = 0;
        /// <summary>
        /// Maps a page index to how many buttons fit on that page. BindData records the count the
        /// first time a page is drawn, so a page's start is known only after every earlier page was
        /// shown. Example: if pages 0 and 1 held 8 and 6 buttons, page 2 starts at item 14.
        /// </summary>
        Dictionary<int, int> page = new Dictionary<int, int>();

        /// <summary>
        /// Store tastes come first, then dish-specific flavours; this order decides what lands on
        /// each page.
        /// </summary>
        List<SpecialFlavor> allFlavorList = new List<SpecialFlavor>();


        /// <summary>
        /// Selected flavour codes, matched by Code against allFlavorList, so entries sharing a code
        /// are selected together.
        /// </summary>
        List<string> flavorCodes = new List<string>();
        List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();
        /// <summary>
        /// Working copy used for the price preview; ButtonOk_Click looks the dish up again in a
        /// freshly queried menu.
        /// </summary>
        UserTempMenu dish = new UserTempMenu();
        /// <summary>
        /// The quantity stepper stays between 1 and this value, taken from the dish's Number at
        /// load.
        /// </summary>
        decimal maxNumber = decimal.Zero;

        /// <summary>
        /// Set to false when the menu, the dish or any flavour cannot be found, so a caller can
        /// check it before showing the window; construction still continues.
        /// </summary>
        public bool isShow = true;
        string menusId = "";

        /// <summary>
        /// Filled by the out parameter of BreakUpWithDish when OK is pressed.
        /// </summary>
        public string menuDishId = "";

        public FlavorWindow(string menuId, string tempMenuDishId)
        {
            InitializeComponent();

            pageIndex = 0;
            page = new Dictionary<int, int>();
            Menus menu = new Menus();
            menu = menuService.Query(menuId);
            if (menu != null)
                lstUserTempMenu = menu.UserTempMenus;
            else
            {
                DialogUtil.Toast(_parentWin, "查询不到菜单信息", 500);
                isShow = false;
            }
            menusId = menuId;

            lstUserTempMenu = lstUserTempMenu.OrderByDescending(x => x.CreateOn).ToList();
            dish = lstUserTempMenu.FirstOrDefault(a => a.Id.Equals(tempMenuDishId)).MapTo<UserTempMenu>();
            if (dish == null)
            {
                DialogUtil.Toast(_parentWin, "查询不到菜品信息", 500);
                isShow = false;
                return;
            }

            // Since the stepper starts at dish.Number, it starts at its upper limit.
            maxNumber = dish.Number;

            //获取口味做法
            StoreTasteListRequestDto tasteListRequestDto = new StoreTasteListRequestDto { StoreId = Session.StoreId, Token = Session.Token, };
            var tasteListResponseDto = new StoreManagerService().GetStoreTasteList(tasteListRequestDto);

            //获取菜品特殊做法
            var StoreDishSpecialFlavorListRequestDto = new StoreDishSpecialFlavorListRequestDto
            {
                DishCode = dish.ItemCode,
                StoreId = Session.StoreId,
                Token = Session.Token
            };
            var StoreDishSpecialFlavorListResponseDto = new DishService().GetDishSpecialFlavorList(StoreDishSpecialFlavorListRequestDto);

            // Each source is handled independently: a failed call shows its message, and the other
            // source's results are still added.
            if(tasteListResponseDto.Status)
                allFlavorList.AddRange(tasteListResponseDto.Tastes.Select(a=>new SpecialFlavor {Code =  a.TasteCode, Price =a.PlusPrice , FlavorType = FlavorSource.CommnoUse, Name= a.TasteName }));
            else
                DialogUtil.ShowTips(null, tasteListResponseDto.Message);

            if (StoreDishSpecialFlavorListResponseDto.Status)
                allFlavorList.AddRange(StoreDishSpecialFlavorListResponseDto.Data.Select(a => new SpecialFlavor { Code = a.FlavorCode, Price = a.Price, FlavorType = FlavorSource.Exclusive , Name= a.FlavorName}));
            else
                DialogUtil.ShowTips(null,StoreDishSpecialFlavorListResponseDto.Message);

            // An empty list only clears isShow; the labels and the stepper below are still set up.
            if(allFlavorList.Count == 0)
            {
                DialogUtil.Toast(_parentWin, "此菜品暂无口味", 500);
                isShow = false;
            }
            
            FlavorNumber.Content = dish.Number;
            this.DishName.Text = dish.ItemName;
            this.DishPrice.Text = "¥" + dish.TotalFee.ToString();
            // Flavours already on the dish start out selected.
            if (dish.IsSpecialFlavor)
            {
                flavorCodes = dish.SpecialFlavor.Select(a => a.Code).ToList();
            }

            // With a quantity of 1 the stepper is hidden. Otherwise minus uses its enabled style
            // and plus its disabled one, because the start value equals maxNumber.
            if (dish.Number == 1)
            {
                this.NumberPanel.Visibility = Visibility.Hidden;
            }
            else
            {
                this.DelNumber.Style = this.FindResource("DelFangOk") as Style;
                this.AddNumber.Style = this.FindResource("AddFang") as Style;
            }
            // Drawing waits for Loaded because BindData measures ActualHeight, which needs a
            // completed layout.
            this.Container.Loaded += LoadWarp;

        }

        private void BindData()
        {
            WrapPanel parent = this.Container;
            parent.Children.Clear();
            int index = 0;
            bool exist = true;

            List<SpecialFlavor> show = new List<SpecialFlavor>();
            // The start offset k is the sum of the recorded counts of all pages before pageIndex.
            if (pageIndex != 0)
            {
                int k = 0;
                foreach (var item in page)
                {
                    if (item.Key < pageIndex)
                        k += item.Value;
                }

                show = allFlavorList.Skip(k).ToList();
            }
            else
                show = allFlavorList;

            foreach (SpecialFlavor b in show)
            {
                Button bt = new Button();
                // A zero price shows the name alone; a price of 2 adds " ¥2" to the name.
                bt.Content = b.Name + (b.Price == decimal.Zero ? "" : " ¥" + b.Price);
                bt.Style = this.FindResource("Item") as Style;
                // The flavour code rides on DataContext so ButtonFlavor_Click can read it back.
                bt.DataContext = b.Code;
                Button btnButton = bt;
                btnButton.Click += ButtonFlavor_Click;
                if (flavorCodes.Contains(b.Code))
                    btnButton.Style = this.FindResource("ItemSelect") as Style;
                parent.Children.Add(btnButton);
                // Layout is forced after each add so ActualHeight includes the new button. When
                // the panel grows past 180, the button that overflowed is removed, next-page is
                // styled as available, and the loop stops. index counts only the buttons that fit.
                parent.UpdateLayout();
                if (parent.ActualHeight > 180.0)
                {
                    parent.Children.Remove(btnButton);
                    this.PageBtnJia.Style = this.FindResource("PageJiaOk") as Style;
                    exist = false;
                    break;
                }
                else
                {
                    index++;
                }
            }

            if (pageIndex > 0)
                this.PageBtnJian.Style = this.FindResource("PageJianOk") as Style;
            else
                this.PageBtnJian.Style = this.FindResource("PageJian") as Style;

            // The count is stored only on the first draw of a page; later redraws reuse it.
            if (!page.ContainsKey(pageIndex))
                page.Add(pageIndex, index);
            // exist stays true when every remaining flavour fit, so there is no next page.
            if (exist)
                this.PageBtnJia.Style = this.FindResource("PageJia") as Style;
        }

        void LoadWarp(object sender, RoutedEventArgs e)
        {
            BindData();
        }


        /// <summary>
        /// Toggles the clicked code, then rebuilds the dish's flavour list with the current
        /// quantity and shows dish.TotalFee read back after the assignment.
        /// </summary>
        void ButtonFlavor_Click(object sender, RoutedEventArgs e)
        {
            Button addButton = sender as Button;
            if (!flavorCodes.Contains(addButton.DataContext.ToString()))
            {
                this.flavorCodes.Add(addButton.DataContext.ToString());
                addButton.Style = this.FindResource("ItemSelect") as Style;
            }
            else
            {
                this.flavorCodes.Remove(addButton.DataContext.ToString());
                addButton.Style = this.FindResource("Item") as Style;
            }

            // Rebuilding from allFlavorList keeps list order, not click order.
            List<SpecialFlavor> details = allFlavorList.Where(a => flavorCodes.Contains(a.Code)).ToList();
            details.ForEach(a => a.Number = Convert.ToDecimal(this.FlavorNumber.Content));
            // IsSpecialFlavor is set to true even when the last selection was just removed and
            // details is empty.
            dish.IsSpecialFlavor = true;
            dish.SpecialFlavor = details;
            this.DishPrice.Text = "¥" + dish.TotalFee.ToString();
        }

        /// <summary>
        /// Re-queries the menu so the save starts from the stored state rather than from the
        /// preview edits made to dish.
        /// </summary>
        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            Menus menu = new Menus();
            menu = menuService.Query(menusId);
            if (menu != null)
                lstUserTempMenu = menu.UserTempMenus;
            else
            {
                DialogUtil.Toast(_parentWin, "查询不到菜单信息", 500);
                return;
            }
            UserTempMenu dishs = lstUserTempMenu.FirstOrDefault(a => a.Id == dish.Id);
            List<SpecialFlavor> details = new List<SpecialFlavor>();
            // With nothing selected, an empty list is passed as flavorDate.
            if (flavorCodes.Count > 0)
                details = allFlavorList.Where(a => flavorCodes.Contains(a.Code)).ToList();

            decimal number = Convert.ToDecimal(this.FlavorNumber.Content);

            List<UserTempMenu> lstDishMenus = new UserTempMenuOption().BreakUpWithDish(false,
                                                                                      lstUserTempMenu,
                                                                                       dishs,
                                                                                       number,
                                                                                       out menuDishId,
                                                                                       flavorDate: details);
            menu.UserTempMenus = lstDishMenus;
            bool saved = menuService.Save(menu);
            // The cart reload runs whether or not the save succeeded.
            SOLRITRA.Client.DtoModel.ViewModel.Menu.CartLoding();
            // For a window opened with ShowDialog, setting DialogResult closes it and returns
            // saved to the caller.
            this.DialogResult = saved;
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void PageBtnJian_Click(object sender, RoutedEventArgs e)
        {
            // Page 0 is the first page, so there is nothing before it.
            if (pageIndex == 0)
                return;
            pageIndex--;
            BindData();
        }

        private void PageBtnJia_Click(object sender, RoutedEventArgs e)
        {
            // k counts items on pages up to and including the current one. Example: with 20
            // flavours on pages 0 and 1 holding 12 and 8, k is 20, so there is no next page.
            int k = 0;
            foreach (var item in page)
            {
                if (item.Key <= pageIndex)
                    k += item.Value;
            }

            if (k == allFlavorList.Count)
                return;
            pageIndex++;
            BindData();
        }

        private void DelNumber_Click(object sender, RoutedEventArgs e)
        {

            // The quantity never goes below 1.
            decimal number = Convert.ToDecimal(FlavorNumber.Content);
            if (number == 1)
            {
                return;
            }
            else
            {
                number--;

                FlavorNumber.Content = number;
                AddNumber.Style = this.FindResource("AddFangOk") as Style;

                // Reaching 1 switches minus to its disabled style.
                if (number == 1)
                {
                    DelNumber.Style = this.FindResource("DelFang") as Style;
                }

                dish.Number = number;
                List<SpecialFlavor> details = allFlavorList.Where(a => flavorCodes.Contains(a.Code)).ToList();
                details.ForEach(a => a.Number = number);
                dish.SpecialFlavor = details;
                DishPrice.Text = dish.TotalFee.ToString();
            }
        }

        private void AddNumber_Click(object sender, RoutedEventArgs e)
        {
            decimal number = Convert.ToDecimal(FlavorNumber.Content);
            // The quantity never exceeds the dish's original Number.
            if (number == maxNumber)
            {
                return;
            }
            else
            {
                number++;

                FlavorNumber.Content = number;
                DelNumber.Style = this.FindResource("DelFangOk") as Style;

                // Reaching maxNumber switches plus to its disabled style, matching the
                // constructor's start state.
                if (number == maxNumber)
                {
                    AddNumber.Style = this.FindResource("AddFang") as Style;
                }

                dish.Number = number;
                List<SpecialFlavor> details = allFlavorList.Where(a => flavorCodes.Contains(a.Code)).ToList();
                details.ForEach(a => a.Number = number);
                dish.SpecialFlavor = details;
                DishPrice.Text = dish.TotalFee.ToString();
            }
        }
    }
}
