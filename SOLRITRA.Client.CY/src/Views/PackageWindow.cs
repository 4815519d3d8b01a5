/*
 * A WPF dialog that sets how many units of one dish on a saved menu are packed. The constructor
 * loads the menu through MenuService.Query, finds the dish by id and fetches the dish's pack
 * special make from DishService. If any lookup fails, it shows a toast and clears isShow. A
 * one-unit dish is packed right away inside the constructor. Otherwise the plus and minus buttons
 * keep the chosen quantity between 1 and the dish's Number, and OK calls SetPack, which reloads
 * the menu, adds or removes the pack make, splits the dish line and saves.
 */
namespace SOLRITRA.Client.CY.Views
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Windows;
    using System.Windows.Markup;
    using System.Windows.Controls;
    using SOLRITRA.Client.Service;
    using SOLRITRA.Client.DtoModel.ViewModel;

    /// <summary>PackageWindow</summary>
    public partial class PackageWindow : Window, IComponentConnector
    {
        /// <summary>
        /// Backing field for ParentWindow; nothing else in this class reads it.
        /// </summary>
        private MainWindows _parentWin;
        MenuService menuService = new MenuService();
        List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();
        SpecialMake specialMake = new SpecialMake();
        UserTempMenu dish = new UserTempMenu();
        /// <summary>
        /// Upper bound for the quantity, copied from dish.Number in the constructor;
        /// AddNumber_Click stops at this value.
        /// </summary>
        decimal maxNumber = 0;
        /// <summary>是否显示</summary>
        public bool isShow = true;
        /// <summary>是否刷新</summary>
        public bool isRefresh = false;  
        /// <summary>
        /// Kept so SetPack can reload the same menu later.
        /// </summary>
        string menusId = "";
        /// <summary>菜品id</summary>
        public string menuDishId = ""; 
        /// <summary>
        /// 主窗口
        /// </summary>
        public MainWindows ParentWindow 
        {
            get
            {
                return _parentWin;
            }
            set
            {
                _parentWin = value;
            }
        }
        /// <summary>打包</summary>
        public PackageWindow(string menuId, string tempMenuDishId)
        {
            this.InitializeComponent();
            //读取菜单
            DtoModel.ViewModel.Menus menuResponse = new DtoModel.ViewModel.Menus();
            // If the menu is null, lstUserTempMenu stays the empty list, so the dish lookup below
            // finds nothing and the constructor returns at the dish check.
            menuResponse = this.menuService.Query(menuId);
            //判断读取菜单
            if (menuResponse != null)
            {
                this.lstUserTempMenu = menuResponse.UserTempMenus;
            }
            else
            {
                SOLRITRA.Client.CY.Modules.DialogUtil.Toast(null, "查询不到菜单信息", 500, false);
                this.isShow = false;
            }
            this.menusId = menuId;
            //菜单菜品列表
            this.lstUserTempMenu = this.lstUserTempMenu.OrderByDescending(x => x.CreateOn).ToList();
            // Only dish.Id, Number, ItemCode and ItemName are used later; SetPack looks the entry
            // up again by Id in a freshly loaded list.
            this.dish = AutoMapperHelper.MapTo<UserTempMenu>(this.lstUserTempMenu.FirstOrDefault(a => a.Id.Equals(tempMenuDishId)));
            //读取类型
            if (dish == null)
            {
                SOLRITRA.Client.CY.Modules.DialogUtil.Toast(null, "查询不到菜品信息", 500, false);
                this.isShow = false;
                return;
            }
            this.maxNumber = dish.Number;
            //菜品特殊做法
            DtoModel.Request.StoreDishSpecialMakeListRequestDto packMakeRequest = new DtoModel.Request.StoreDishSpecialMakeListRequestDto()
            {
                DishCode = dish.ItemCode,
                StoreId = Utils.Session.StoreId,
                Token = Utils.Session.Token,
                ItemType = Utils.Enums.ItemType.Pack
            };
            DishService DishService = new DishService();
            DtoModel.Response.StoreDishSpecialMakeListResponseDto packMakeResponse = DishService.GetDishSpecialMakeList(packMakeRequest);
            // The dish counts as packable only when Status is true and TotalNumber is above zero.
            // Only the first make returned is used. If Data is empty, specialMake keeps its
            // default empty value.
            if (packMakeResponse.Status == true && packMakeResponse.TotalNumber > 0)
            {
                if (packMakeResponse.Data.Count > 0)
                {
                    DtoModel.Response.DishSpecialMakeSingleDto model = packMakeResponse.Data.FirstOrDefault();
                    this.specialMake = new SpecialMake()
                    {
                        Code = model.MakeCode,
                        Price = model.Price,
                        Name = model.MakeName
                    };
                }
            }
            else
            {
                SOLRITRA.Client.CY.Modules.DialogUtil.Toast(null, "此菜品暂不可打包", 500, false);
                this.isShow = false;
                return;
            }
            //如果菜品数量为1
            if (dish.Number == 1)
            {
                this.MakeNumber.Content = this.dish.Number;
                this.SetPack();
                this.isRefresh = true;
                this.isShow = false;
            }
            else
            {
                //菜品数量
                this.MakeNumber.Content = this.dish.Number;
                //菜品名称
                this.dishName.Text = this.dish.ItemName;
                //判断减一号样式
                if (dish.Number == 1)
                {
                    this.DelNumber.Style = this.FindResource("DelFang") as Style;
                    this.AddNumber.Style = this.FindResource("AddFang") as Style;
                }
                else
                {
                    this.DelNumber.Style = this.FindResource("DelFangOk") as Style;
                    this.AddNumber.Style = this.FindResource("AddFang") as Style;
                }
            }
        }
        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is set to true even when SetPack returns early or the save fails.
            this.SetPack();
            this.DialogResult = true;
        }

        /// <summary>
        /// 打包
        /// </summary>
        private void SetPack()
        {
            //读取菜单
            DtoModel.ViewModel.Menus menuResponse = new DtoModel.ViewModel.Menus();
            // The menu is reloaded rather than reusing the constructor's list, so the saved state
            // is what gets changed.
            menuResponse = this.menuService.Query(this.menusId );
            //判断读取菜单
            if (menuResponse != null)
            {
                this.lstUserTempMenu = menuResponse.UserTempMenus;
            }
            else
            {
                SOLRITRA.Client.CY.Modules.DialogUtil.Toast(null, "查询不到菜单信息", 500, false);
                return;
            }
            UserTempMenu model = this.lstUserTempMenu.FirstOrDefault(a => a.Id == this.dish.Id);
            List<SpecialMake> specialMakes = model.SpecialMake;
            // This is the quantity the user chose; for example, a dish of 5 with 2 selected gives
            // 2.
            decimal dishNumber = Convert.ToDecimal(this.MakeNumber.Content);
            List<SpecialMake> lstspecialMake = new List<SpecialMake>();
            lstspecialMake.AddRange(model.SpecialMake);
            bool isPack = true;
            //判断餐具
            if (model.SpecialType == Utils.Enums.ItemType.Pack)
            {
                lstspecialMake = lstspecialMake.Where(x => x.Code != this.specialMake.Code).ToList();
                isPack = false;
            }
            else
            {
                lstspecialMake.Add(this.specialMake);
            }
            // The helper receives the direction, the whole list, the target entry, the quantity
            // and the new make list. It returns the list that replaces the menu's items and sets
            // menuDishId.
            List<UserTempMenu> lstMenuDish = new Helper.UserTempMenuOption().BreakUpWithDish(isPack, this.lstUserTempMenu, model, dishNumber, out this.menuDishId, lstspecialMake);
            menuResponse.UserTempMenus = lstMenuDish;
            // A toast appears only on success; a failed save gives no message.
            if (this.menuService.Save(menuResponse))
            {
                SOLRITRA.Client.CY.Modules.DialogUtil.Toast(null, "操作成功", 500, false);
            } 
        }
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 减一
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelNumber_Click(object sender, RoutedEventArgs e)
        {
            //获取菜品数量
            decimal dishNumber = Convert.ToDecimal(this.MakeNumber.Content);
            // The lower bound is 1, so the minus button does nothing at 1.
            if (dishNumber == 1)
            {
                return;
            }
            else
            {
                dishNumber--;
                //判断减一号样式
                if (dishNumber == 1)
                {
                    // DelFang is used at the lower bound and DelFangOk above it. AddFangOk is
                    // applied because after a decrement the value is below maxNumber.
                    this.DelNumber.Style = this.FindResource("DelFang") as Style;
                }
                this.AddNumber.Style = this.FindResource("AddFangOk") as Style;
            }
            this.MakeNumber.Content = dishNumber;
        }

        /// <summary>
        /// 点击加一
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddNumber_Click(object sender, RoutedEventArgs e)
        {
            //获取菜品数量
            decimal dishNumber = Convert.ToDecimal(this.MakeNumber.Content);
            // Example: with maxNumber 3 and the current value at 2, the value becomes 3 and
            // AddFang is applied. A further click returns here without changing anything.
            if (dishNumber == this.maxNumber)
            {
                return;
            }
            else
            {
                dishNumber++;
                //判断加一号样式
                if (this.maxNumber == dishNumber)
                {
                    this.AddNumber.Style = this.FindResource("AddFang") as Style;
                }
                this.DelNumber.Style = this.FindResource("DelFangOk") as Style;
            }
            this.MakeNumber.Content = dishNumber;
        }
    }
}
