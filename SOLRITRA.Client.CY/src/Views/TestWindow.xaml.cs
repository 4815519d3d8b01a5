/*
 * Blank window that only loads its XAML; it has no fields, handlers or logic beyond the
 * constructor that runs InitializeComponent.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

using System.Windows;


namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// Interaction logic for TestWindow.xaml
    /// </summary>
    public partial class TestWindow : Window
    {

        public TestWindow()
        {
            InitializeComponent();
        }






    }
}
