/*
 * Secondary window that, when constructed, attaches a handler to the static
 * MainWindows.MainMenuChange event; the handler does nothing, and its own static ViceMenuChange
 * event is declared but not raised in this class.
 */
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Pages;
using System;

namespace SOLRITRA.Client.CY.Views.Vice
{
    /// <summary>
    /// ViceMainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ViceMainWindow
    {
        public static event EventHandler<MenuChangeEventArgs> ViceMenuChange;


        public ViceMainWindow()
        {
            InitializeComponent();

            //set subscribers
            MainWindows.MainMenuChange += MainWindow_MainMenuChange;
        }

        private void MainWindow_MainMenuChange(object sender, MenuChangeEventArgs e)
        {
        }
    }
}
