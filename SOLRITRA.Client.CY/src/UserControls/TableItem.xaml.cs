/*
 * A table tile whose click is passed out as UserControlBtnClicked, with the clicked element as
 * sender and empty EventArgs, so the owning page decides what a table click does.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// TableItem.xaml 的交互逻辑
    /// </summary>
    public partial class TableItem : UserControl
    {
        #region 方法
        public TableItem()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件
        //定义委托
        public delegate void BtnClickHandle(object sender, EventArgs e);
        //按钮事件
        public event BtnClickHandle UserControlBtnClicked;
        #endregion

        #region 控件事件
        /// <summary>
        /// Takes EventArgs rather than RoutedEventArgs, which still fits a routed click handler.
        /// </summary>
        private void Table_Click(object sender, EventArgs e)
        {
            //调用委托
            if (UserControlBtnClicked != null)
                UserControlBtnClicked(sender, new EventArgs());
        }
        #endregion
    }
}
