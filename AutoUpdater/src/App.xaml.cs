/*
 * Runs the updater as a single instance, and only when it is started with an "update" verb
 * followed by seven Base64-encoded UTF-8 arguments. OnStartup claims a named mutex keyed on the
 * entry assembly name and shuts down if another process already holds it. Otherwise base.OnStartup
 * raises Startup. The startup handler then decodes the arguments, parses the two JSON payloads
 * into an UpdateInfoViewModel, collapses the cancel control for mandatory updates and shows
 * MainWindow. Any decoding, parsing or missing-argument error ends the process without a message.
 */
using AutoUpdater.ViewModel;
using System;
using System.Data;
using System.Windows;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Text;

namespace AutoUpdater
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced, and so owned, for the whole life
        /// of the process.
        /// </summary>
        public static Mutex mutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            mutex = new Mutex(true, Path.GetFileName(Assembly.GetEntryAssembly().GetName().Name));
            // WaitOne(0) returns at once. False means another process owns a mutex of this name,
            // so this instance exits without calling base.OnStartup.
            if (!mutex.WaitOne(0, false))
            {
                this.Shutdown();
            }
            else
            {
                base.OnStartup(e);
            }
        }

        /// <summary>
        /// Turns one argument from Base64 into bytes and reads the bytes as UTF-8. Malformed Base64
        /// throws FormatException, which the caller's catch turns into Shutdown.
        /// </summary>
        private string FromBase64String(string arg)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(arg));
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args == null || e.Args.Length == 0)
            {
                Shutdown();
                return;
            }
            if (e.Args[0].ToLower() != "update")
            {
                Shutdown();
                return;
            }
            try
            {
                // Arguments 1 to 7 come in a fixed order: app name, app directory, update file
                // directory, version JSON, report URL, parameter JSON and report body. With fewer
                // than eight arguments the indexer throws IndexOutOfRangeException, and the catch
                // shuts down.
                string appName = FromBase64String(e.Args[1]);
                string appDir = FromBase64String(e.Args[2]);
                string updateFileDir = FromBase64String(e.Args[3]);
                string versionJson = FromBase64String(e.Args[4]);
                string requsetUrl = FromBase64String(e.Args[5]);
                string parameterJson = FromBase64String(e.Args[6]);
                string body = FromBase64String(e.Args[7]);
                var context = new UpdateInfoViewModel()
                {
                    Status = false,
                    AppName = appName,
                    CancelUpdateVisibility = Visibility.Visible,
                    AppDir = appDir,
                    ProcessText = "有新版本待更新...",
                    UpdateFileDir = updateFileDir,
                    VersionInfo = Utils.ToObject<AppVersionInfo>(versionJson),
                    Parameter = Utils.ToObject<AppParameter>(parameterJson),
                    RequestUrl = requsetUrl,
                    RequestParameter = body
                };
                if (context.Parameter == null) throw new Exception("应用程序参数错误");
                if (context.VersionInfo == null) throw new Exception("不包含版本信息");
                context.AppId = context.AppId;
                // A mandatory update collapses the cancel control bound to CancelUpdateVisibility.
                if (context.VersionInfo.IsRequired)
                {
                    context.CancelUpdateVisibility = Visibility.Collapsed;
                }
                var window = new MainWindow(context);
                window.Show();
            }
            catch (Exception)
            {
                Shutdown();
            }
        }
    }
}
