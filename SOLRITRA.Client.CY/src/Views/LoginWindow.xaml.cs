using System;
using System.Linq;
using System.Windows;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.VirtualKeyboard;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// 员工登录（启动时），可记住工号和密码（本地Staff表，存MD5）
    /// </summary>
    public partial class LoginWindow : Window
    {
        private LoginViewModel vm = new LoginViewModel();
        private StaffService staffService = new StaffService();

        public LoginWindow()
        {
            InitializeComponent();
            // The remembered staff is the latest saved one. The password box only shows as many
            // placeholders as the password had; the stored MD5 is sent until the user types.
            Staff staff = (staffService.GetStaff() ?? new System.Collections.Generic.List<Staff>()).OrderByDescending(x => x.CreateOn).FirstOrDefault();
            if (staff != null)
            {
                vm.StaffCode = staff.Code;
                vm.RememberPassword = true;
                txtPassword.Password = new string('*', staff.PassLength);
                vm.Md5Password = staff.Password;
                vm.HasMd5 = true;
            }
            this.DataContext = vm;
            this.Frame_pnlKeyboard.Content = new FullKeyboard(KeyboardStatus.Lower);
            this.txtStaffCode.Focus();
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            vm.Password = txtPassword.Password;
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            string errMsg = "";
            // Validate writes its reason into errMsg when it fails.
            if (!vm.Validate(ref errMsg))
            {
                DialogUtil.Toast(this, errMsg, 500);
                return;
            }
            // The first login also checks the store's status; SwitchStaff and the lock screen do not.
            var response = StaffLogin(vm.StaffCode, vm.Md5Password, true);
            if (!response.Status)
            {
                DialogUtil.ShowTips(this, response.Message);
                return;
            }
            // PassLength is stored so the next start can show the same number of placeholders.
            // Unchecking the option deletes the saved entry for this staff code.
            if (vm.RememberPassword)
                staffService.Save(new Staff { Code = vm.StaffCode, Password = vm.Md5Password, PassLength = vm.Password.Length, CreateOn = DateTime.Now });
            else
                staffService.Delete(vm.StaffCode);
            // Tells the caller that login succeeded and Session is filled.
            this.DialogResult = true;
        }

        /// <summary>
        /// 员工登录（生成令牌、拉取权限）；成功时令牌、员工、登录时间和权限写入Session
        /// </summary>
        public static StoreStaffValidateResponseDto StaffLogin(string staffCode, string md5Password, bool isValidStoreStatus)
        {
            // A token is requested and permissions are pulled here, unlike the lock screen check.
            // Session changes only when Status is true.
            var response = new InitService().StaffValidate(new StoreStaffValidateRequestDto
            {
                StoreId = Session.StoreId,
                StaffCode = staffCode,
                Password = md5Password,
                IsGenerateToken = true,
                IsValidStoreStatus = isValidStoreStatus,
                IsPullPermission = true
            });
            if (response.Status)
            {
                Session.Token = response.Token;
                Session.StaffCode = response.StaffCode;
                Session.StaffName = response.StaffName;
                // LoginTime uses the local clock, not server time.
                Session.LoginTime = DateTime.Now;
                Session.SetPermissions(response.Permissions);
            }
            return response;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Tells the caller that login was abandoned.
            this.DialogResult = false;
        }
    }
}
