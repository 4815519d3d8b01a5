/*
 * Dialog that collects a payment authorization code. Pressing Enter with non-blank text stores
 * that text in AuthCode and closes with true. The close button closes with false and leaves
 * AuthCode unset.
 */
using System.Windows;
using System.Windows.Input;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// DinnerMicroPayWindow
    /// </summary>
    public partial class DinnerMicroPayWindow : Window
    {
        public string AuthCode;

        public DinnerMicroPayWindow()
        {
            InitializeComponent();
            txtAuthCode.Focus();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void txtAuthCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                if (txtAuthCode.Text == null || txtAuthCode.Text.Trim() == "")
                {
                    return;
                }
                // The box is disabled before closing so it takes no further keystrokes.
                txtAuthCode.IsEnabled = false;
                // The text is stored untrimmed; the trim is used only for the blank check above.
                AuthCode = txtAuthCode.Text;
                DialogResult = true;
            }
        }
    }
}
