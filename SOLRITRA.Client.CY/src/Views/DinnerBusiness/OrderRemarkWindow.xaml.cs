/*
 * Collects a free-text order remark in a modal dialog. The caller sets Remark before showing the
 * window, and Window_Loaded copies it into txtRemark. Confirming writes the edited text back to
 * Remark and sets DialogResult to true so the caller can read it, while btnClose leaves Remark
 * untouched. The keyboard button toggles the on-screen keyboard popup owned by ParentWindows, so
 * that property must be set before the button is used.
 */
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Model;
using SOLRITRA.Utils;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Views.DinnerBusiness
{
    /// <summary>
    /// OrderRemarkWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRemarkWindow : Window
    {
        #region 全局变量
        /// <summary>
        /// 父窗体
        /// </summary>
        private MainWindows _parentWins;

        /// <summary>
        /// 桌台操作界面
        /// </summary>
        private TableShowDinner _tableShow;

        #endregion

        #region 自定义属性

        /// <summary>
        /// 父窗体(菜单)
        /// </summary>
        public MainWindows ParentWindows
        {
            get
            {
                return _parentWins;
            }
            set { _parentWins = value; }
        }
        /// <summary>
        /// 桌台操作界面
        /// </summary>
        public TableShowDinner TableShow
        {
            get
            {
                return _tableShow;
            }
            set { _tableShow = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        #endregion
        #region 构造函数
        public OrderRemarkWindow()
        {
            InitializeComponent();



        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 确认备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnComfirm_Click(object sender, RoutedEventArgs e)
        {
            Remark = txtRemark.Text;
            // Remark is assigned before DialogResult; on a window shown with ShowDialog, setting
            // DialogResult closes it and makes ShowDialog return true.
            this.DialogResult = true;
        }



        /// <summary>
        /// 软下键盘跳出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnKeyboardClicked_Click(object sender, RoutedEventArgs e)
        {
            txtRemark.Focus();

            // The parent's HasVirtualKeyboard flag alone records whether the popup is open. It is
            // flipped after either branch, so a second click closes what the first opened.
            if (_parentWins.HasVirtualKeyboard)
            {
                _parentWins.PopupVirtualKeyboard.IsOpen = false;
            }
            else
            {
                // The popup is re-anchored to txtRemark each time it opens, because the same popup
                // is also anchored to controls in other windows. The -10 offset lifts it 10 units.
                _parentWins.PopupVirtualKeyboard.PlacementTarget = txtRemark;
                _parentWins.PopupVirtualKeyboard.VerticalOffset = -10;
                _parentWins.PopupVirtualKeyboard.IsOpen = true;
            }
            _parentWins.HasVirtualKeyboard = !_parentWins.HasVirtualKeyboard;
        }


        /// <summary>
        /// 覆盖备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtRemark.Text = Remark;
            txtRemark.Focus();
            // The caret is put after the last character, so typing appends to the existing remark
            // instead of starting at its front.
            txtRemark.SelectionStart = txtRemark.Text.Length;
        }
        #endregion
    }
}
