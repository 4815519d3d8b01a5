/*
 * Holds the data that MainWindow binds to. AppParameter and AppVersionInfo receive the two JSON
 * payloads passed on the command line. UpdateInfoViewModel combines them with paths, URLs and
 * progress state. Properties shown in the UI raise PropertyChanged when set, so bindings refresh.
 * Status, AppId, AppDir, UpdateFileDir, RequestUrl and RequestParameter are plain auto-properties
 * that raise nothing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;

namespace AutoUpdater.ViewModel
{
    /// <summary>
    /// JavaScriptSerializer fills this from the parameter JSON, matching properties by name.
    /// </summary>
    public class AppParameter
    {
        public string AppId { get; set; }

        public string StoreId { get; set; }

        public string CurrentVersionId { get; set; }

        public string CurrentVersionNo { get; set; }
    }

    /// <summary>
    /// Deserialized from the version JSON. IsRequired collapses the cancel control, and PackURI is
    /// where the package is downloaded from.
    /// </summary>
    public class AppVersionInfo
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string VersionId { get; set; }

        /// <summary>
        /// 应用程序编号
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public string VersionNo { get; set; }

        /// <summary>
        /// 版说明
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 发布版本时间
        /// </summary>
        public DateTime ReleaseDate { get; set; }

        /// <summary>
        /// 发布版描述
        /// </summary>
        public string VersionDesc { get; set; }

        /// <summary>
        /// 最低版本号
        /// </summary>
        public string RequiredMinVersionNo { get; set; }

        /// <summary>
        /// 强制更新
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// 升级包路径
        /// </summary>
        public string PackURI { get; set; }

        /// <summary>
        /// Rebuilt on each get as three parts joined by CRLF: a line with the version label and
        /// Version, a log heading line, then VersionDesc. For example, Version 2.1 puts 2.1 at the
        /// end of the first line.
        /// </summary>
        public string UpdateLog
        {
            get
            {
                StringBuilder str = new StringBuilder();
                str.Append("最新版本：" + Version + "\r\n");
                str.Append("更新日志：\r\n");
                str.Append(VersionDesc);
                return str.ToString();
            }
        }
    }

    public class UpdateInfoViewModel : INotifyPropertyChanged
    {
        private string appName;

        /// <summary>
        /// Starts at 100, so progress values read as percentages before DownUpdateFile sets the
        /// maximum again.
        /// </summary>
        private double propressMaximum = 100D;
        private double propressValue;

        private Visibility cancelUpdateVisibility;

        private string processText;

        private AppVersionInfo versionInfo;

        private AppParameter parameter;

        /// <summary>
        /// Stays false until the update finishes. MainWindow sets it true just before starting the
        /// app, after which the update button only shows a notice.
        /// </summary>
        public bool Status { get; set; }

        public string AppId { get; set; }

        public string AppDir { get; set; }

        public string AppName
        {
            get { return appName; }
            set
            {
                appName = value;
                this.OnPropertyChanged("AppName");
            }
        }

        public string ProcessText
        {
            get { return processText; }
            set { processText = value; this.OnPropertyChanged("ProcessText"); }
        }

        public double PropressMaximum
        {
            get { return propressMaximum; }
            set { propressMaximum = value; this.OnPropertyChanged("PropressMaximum"); }
        }

        public double PropressValue
        {
            get { return propressValue; }
            set
            {
                propressValue = value;
                this.OnPropertyChanged("PropressValue");
            }
        }

        public Visibility CancelUpdateVisibility
        {
            get { return cancelUpdateVisibility; }
            set
            {
                cancelUpdateVisibility = value;
                this.OnPropertyChanged("CancelUpdateVisibility");
            }
        }

        /// <summary>
        /// The package zip is written into this folder. After an update, every other directory in
        /// its parent folder is deleted.
        /// </summary>
        public string UpdateFileDir { get; set; }

        public AppVersionInfo VersionInfo
        {
            get { return versionInfo; }
            set
            {
                versionInfo = value;
                this.OnPropertyChanged("VersionInfo");
            }
        }

        public AppParameter Parameter
        {
            get { return parameter; }
            set { parameter = value; OnPropertyChanged("Parameter"); }
        }

        /// <summary>
        /// 更新成功上报的接口
        /// </summary>
        public string RequestUrl { get; set; }

        /// <summary>
        /// Raw body posted as JSON to RequestUrl after a successful update.
        /// </summary>
        public string RequestParameter { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter passes its name explicitly, so the CallerMemberName default is never used
        /// here.
        /// </summary>
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
