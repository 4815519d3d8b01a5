using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY
{
    /// <summary>
    /// 程序入口：本地数据库、门店绑定、员工登录、门店基础信息，然后是主窗口
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            InitService init = new InitService();
            SysParamService sys = new SysParamService();
            // CreateDatabase makes the file only when it is missing.
            init.CreateDatabase();
            if (!init.HasTable())
                init.CreateDataTables(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RMSCY.sql")), true);

            // AutoUpdater starts the program with "complete <VersionId> <VersionNo> <Version>" only
            // to record the new version; it starts it again itself when the user asks.
            if (e.Args.Length == 4 && e.Args[0] == "complete")
            {
                sys.Save(new List<SysParam>() {
                    new SysParam("*", SysParamValue.CurrentVersionId, e.Args[1]),
                    new SysParam("*", SysParamValue.CurrentVersionNo, e.Args[2]),
                    new SysParam("*", SysParamValue.Version, e.Args[3])
                });
                Shutdown();
                return;
            }

            // InitWindow saves the API root it was bound with; before that it comes from App.config.
            Session.SaaSApiUrl = sys.QueryValue("*", SysParamValue.SaaSApiUrl);
            if (string.IsNullOrEmpty(Session.SaaSApiUrl))
                Session.SaaSApiUrl = ConfigurationManager.AppSettings["SaaSApiUrl"];
            Session.CurrentVersionId = sys.QueryValue("*", SysParamValue.CurrentVersionId);
            Session.CurrentVersionNo = sys.QueryValue("*", SysParamValue.CurrentVersionNo);

            // No store bound yet: InitWindow binds one (its Cancel ends the program).
            if (string.IsNullOrEmpty(sys.GetStoreId()) && new InitWindow().ShowDialog() != true)
            {
                Shutdown();
                return;
            }
            Session.StoreId = sys.GetStoreId();

            // A newer version: AutoUpdater takes over (it ends this program before it copies).
            AppCheckUpdaterRequestDto check = new AppCheckUpdaterRequestDto
            {
                AppId = sys.QueryValue("*", SysParamValue.AppId),
                StoreId = Session.StoreId,
                CurrentVersionId = Session.CurrentVersionId,
                CurrentVersionNo = Session.CurrentVersionNo
            };
            AppCheckUpdaterResponseDto update = init.CheckUpdater(check);
            if (update.Status)
            {
                AppVersion.StartUpdate(check, update);
                Shutdown();
                return;
            }
            AppVersion.DeleteUpdateTemp();

            if (new LoginWindow().ShowDialog() != true)
            {
                Shutdown();
                return;
            }

            StoreBasicInfoResponseDto info = new StoreManagerService().GetStoreBasicInfo(new StoreBasicInfoRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token
            });
            if (!info.Status)
            {
                DialogUtil.ShowTips(null, info.Message);
                Shutdown();
                return;
            }
            Session.StoreName = info.StoreName;
            Session.SaaSUrl = info.SaaSUrl;
            // Saved as the enum name, which SysParamService.GetValue<BusinessModel> parses.
            sys.Save(new List<SysParam>() {
                new SysParam(Session.StoreId, SysParamValue.ManagementModel, info.BusinessModel.ToString()),
                new SysParam(Session.StoreId, SysParamValue.BusinessDate, info.BusinessDate),
                new SysParam(Session.StoreId, SysParamValue.DaySettleTime, info.DaySettleTime)
            });
            new DinnerCardNoService().ResetDinnerCardNo();
            Session.ServerDateTime = init.GetDateTime().ToDateTime();

            // The shell is the main window from here on; closing it ends the program
            // (MainWindows.Window_Closing clears the customer display and exits).
            MainWindow = new MainWindows();
            MainWindow.Show();
        }
    }
}
