/*
 * Backs a dialog that asks for a member's payment password and controls whether its confirm button
 * can be pressed. Each time PayPassword is assigned, the setter recomputes ValidButtonEnabled from
 * the password's length, and both changes are announced through PropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class SelectMemberValidPayPasswordViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string payPassword { get; set; }
        public string PayPassword
        {
            get
            {
                return payPassword;
            }

            // The PayPassword notification goes out first and then ValidButtonEnabled changes. For
            // example, "12345" disables the button, while "123456" or any longer value enables it.
            set
            {
                payPassword = value;
                OnPropertyChanged("PayPassword");

                // A null value is treated like a short one, so clearing the field leaves the
                // button disabled.
                if (payPassword == null || payPassword.Length < 6)
                {
                    ValidButtonEnabled = false;
                }
                else
                {
                    ValidButtonEnabled = true;
                }

            }
        }

        public string CardNo { get; set; }

        /// <summary>
        /// Starts false, so the button stays disabled until a password of at least six characters
        /// is entered.
        /// </summary>
        private bool validButtonEnabled = false;
        public bool ValidButtonEnabled
        {
            get
            {
                return validButtonEnabled;
            }

            set
            {
                validButtonEnabled = value;
                OnPropertyChanged("ValidButtonEnabled");
            }
        }
        /// <summary>
        /// Holds the confirm button's caption. It can be changed at run time, for example to show
        /// progress, and the bound button updates.
        /// </summary>
        private string validButtonText = "确定";
        public string ValidButtonText
        {
            get
            {
                return validButtonText;
            }

            set
            {
                validButtonText = value;
                OnPropertyChanged("ValidButtonText");
            }
        }
        private void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
