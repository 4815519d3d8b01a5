/*
 * Login form state: staff code, password, a remember flag, and a password hash that is either
 * stored or computed. HasMd5 marks that Md5Password already holds a stored hash, and typing a new
 * Password clears that mark so the hash is computed from the new text instead. Validate checks
 * only that both inputs are non-empty.
 */
using System.ComponentModel;
using Tools;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class LoginViewModel : INotifyPropertyChanged
    {
        #region 属性相关

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        /// <summary>
        /// 员工帐号
        /// </summary>
        public string StaffCode { get; set; }

        private string password;
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password
        {
            get { return password; }
            // Any new password clears HasMd5. When restoring a saved hash, set Password before
            // HasMd5, or the saved hash is ignored.
            set
            {
                if (this.HasMd5)
                {
                    this.HasMd5 = false;
                }
                password = value;
            }
        }

        /// <summary>员工密码是否MD5
        /// </summary>
        public bool HasMd5 { get; set; }

        private string md5Password;
        public string Md5Password
        {
            get
            {
                // With HasMd5 set, the stored hash is returned as is. Otherwise
                // EDecrypt.MD5Encrypt is applied to Password on every read and the result is
                // lower-cased.
                if (this.HasMd5)
                    return md5Password;
                else
                    return EDecrypt.MD5Encrypt(this.Password).ToLower();
            }
            set
            {
                // This does not set HasMd5; the stored value is returned only after HasMd5 is set
                // to true.
                md5Password = value;
            }
        }

        /// <summary>
        /// 记住密码
        /// </summary>
        public bool RememberPassword { get; set; }

        /// <summary>
        /// 验证登录信息
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Validate(ref string errMsg)
        {
            // Checks run in order and stop at the first failure, so an empty staff code is
            // reported even when the password is also empty. On success errMsg is left untouched.
            if (string.IsNullOrEmpty(StaffCode))
            {
                errMsg = "请输入员工工号";
                return false;
            }
            else if (string.IsNullOrEmpty(Password))
            {
                errMsg = "请输入登录密码";
                return false;
            }

            return true;
        }
    }
}
