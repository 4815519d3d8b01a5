/*
 * Carries out the update once the user confirms it. The click handler kills running processes of
 * the target app and starts an asynchronous download of VersionInfo.PackURI. On completion, the
 * bytes are written as a zip into UpdateFileDir, and a thread-pool worker extracts it into a temp
 * folder and copies that folder over AppDir. The worker then goes back to the UI thread to delete
 * sibling folders of UpdateFileDir, post a completion report, start the app, offer to start it
 * again, wait for the report and end the process. Status text and progress reach the window only
 * through the bound view model.
 */
using AutoUpdater.ViewModel;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AutoUpdater
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow(UpdateInfoViewModel dataContext)
        {
            InitializeComponent();
            DataContext = dataContext;
            this.Topmost = true;
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            var updateContext = DataContext as UpdateInfoViewModel;
            // Status turns true only after a finished update, so a later click just shows a
            // notice.
            if (updateContext.Status)
            {
                var alterWindow = new AlterWindow("最新版本已更新完成", "提示信息", "确定");
                alterWindow.Owner = this;
                alterWindow.ShowDialog();
            }
            else
            {
                // 关闭进程
                Process[] processes = Process.GetProcessesByName(updateContext.AppName);
                // Processes are matched by name without the .exe extension. Killing them frees the
                // files that CopyDirectory overwrites. Kill does not wait for the process to exit.
                if (processes.Length > 0)
                {
                    foreach (var process in processes)
                    {
                        process.Kill();
                    }
                }
                // The button stays disabled while the download runs. Every failure path re-enables
                // it.
                btnUpdate.IsEnabled = false;
                try
                {
                    // DownUpdateFile returns as soon as the download has started, so this catch
                    // only sees errors raised while setting it up. Later errors are handled inside
                    // its callbacks.
                    DownUpdateFile();
                }
                catch (Exception ex) {
                    MessageBox.Show($"更新应用程序出错：{ex }");
                    this.btnUpdate.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// 下载更新文件
        /// </summary>
        private void DownUpdateFile()
        {
            const string zipFileName = "udpate.zip";
            const string catalogName = "temp";
            var context = DataContext as UpdateInfoViewModel;
            context.ProcessText = "正在建立连接...";
            context.PropressMaximum = 100d;
            // 下载更新包
            var client = new WebClient();
            client.DownloadProgressChanged += (sender, e) =>
            {
                context.ProcessText = "正在下载更新...";
                // Gives the percentage of bytes received. For example, 512 of 2048 bytes gives
                // (int)(51200f / 2048) = 25.
                context.PropressValue = (int)(e.BytesReceived * 100f / e.TotalBytesToReceive);
            };
            // WebClient raises this event through the synchronization context of the thread that
            // started the download, here the UI thread, so the handler may touch controls
            // directly.
            client.DownloadDataCompleted += (sender, e) =>
            {
                if (e.Error != null || e.Cancelled)
                {
                    MessageBox.Show($"下载更新文件出错：{e.Error}");
                    this.btnUpdate.IsEnabled = true;
                    return;
                }
                context.ProcessText = "更新文件下载完成";
                var zipFilePath = Path.Combine(context.UpdateFileDir, zipFileName);
                // FileMode.Create replaces a zip left from an earlier run.
                var obfile = new System.IO.BinaryWriter(new System.IO.FileStream(zipFilePath, FileMode.Create));
                obfile.Write(e.Result);
                obfile.Flush();
                obfile.Close();
                // 启动一个线程负责解压升级程序
                ThreadPool.QueueUserWorkItem((s) =>
                {
                    // Extraction and copying run on a thread-pool thread, off the UI thread.
                    // Anything that touches a window goes back through Dispatcher.Invoke.
                    try
                    {
                    var targetDir = Path.Combine(context.UpdateFileDir, catalogName);
                    if (!Directory.Exists(targetDir))
                        Directory.CreateDirectory(targetDir);
                    context.ProcessText = "正在解压文件...";
                    // 解压文件
                    UnZipFile(zipFilePath, targetDir);
                    // CopyDirectory overwrites same-named files in AppDir and leaves files the
                    // package lacks in place.
                    context.ProcessText = "正在更新程序...";
                    // 覆盖应用程序
                    CopyDirectory(targetDir, context.AppDir);
                    this.Dispatcher.Invoke(() =>
                    {
                        // Deletes every directory beside UpdateFileDir in its parent, except
                        // UpdateFileDir itself, compared case-insensitively. For example, with
                        // UpdateFileDir ending in upd\v2, every other folder in upd is removed.
                        // The temp extraction folder sits inside UpdateFileDir and survives. Any
                        // error here is ignored.
                        try
                        {
                            // 删除应用程序临时包
                            var dirs = Directory.EnumerateDirectories(context.UpdateFileDir.Substring(0, context.UpdateFileDir.LastIndexOf(Path.DirectorySeparatorChar)));
                            foreach (var item in dirs)
                            {
                                if (item.ToLower().Equals(context.UpdateFileDir.ToLower()))
                                {
                                    continue;
                                }
                                Directory.Delete(item, true);
                            }
                        }
                        catch (Exception ex) { }
                    });
                    context.ProcessText = "更新完成";
                    
                    // Invoke blocks the worker until this delegate finishes, and the delegate ends
                    // the process with Environment.Exit.
                    this.Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            // 上报更新;

                            var task = new Task(() =>
                            {
                                try
                                {
                                    // Posts RequestParameter as JSON to RequestUrl. Any failure is
                                    // swallowed, so the report cannot stop the app from starting.
                                    var t = HttpHelper.Request(new HttpItem { RequestMethod = RequestMethod.POST, Url = context.RequestUrl, Content = context.RequestParameter, ContentType = "application/json" });
                                }
                                catch { }
                            });
                            task.Start();
                            // 启动应用程序
                            context.Status = true;
                            // Builds the path of AppName.exe in AppDir. Everything before its last
                            // separator becomes the working directory.
                            var mainPath = Path.Combine(context.AppDir, context.AppName + ".exe");
                            // Starts the app with the verb complete followed by the quoted version
                            // id, number and text. For example, 12, 1.2.0 and Fix build give:
                            // complete "12" "1.2.0" "Fix build".
                            Process.Start(new ProcessStartInfo()
                            {
                                FileName = mainPath,
                                UseShellExecute = true,
                                WorkingDirectory = mainPath.Substring(0, mainPath.LastIndexOf(Path.DirectorySeparatorChar)),
                                Arguments = string.Format("complete {0} {1} {2}", QuoteArgument(context.VersionInfo.VersionId), QuoteArgument(context.VersionInfo.VersionNo), QuoteArgument(context.VersionInfo.Version))
                            });
                            // If the user confirms, the app is started a second time, with no
                            // arguments and with AppDir as the working directory.
                            var window = new CompleteWindow("更新完成，是否立即启动系统？");
                            window.Owner = Application.Current.MainWindow;
                            var dialogResult = window.ShowDialog();
                            if (dialogResult.Value)
                            {
                                ProcessStartInfo info = new ProcessStartInfo(mainPath)
                                {
                                    UseShellExecute = true,
                                    WorkingDirectory = context.AppDir,
                                };
                                Process.Start(info);
                            }
                            // 必须等待前面子命令完成后才能退出进程，否则可能会得到不完整数据
                            task.Wait();
                        }
                        catch (Exception ex)
                        {
                            // After this message, Environment.Exit ends the process whether or not
                            // the start succeeded.
                            MessageBox.Show($"启动应用程序出错：{ex}");
                        }
                        // 退出进程
                        Environment.Exit(0);
                    });
                    
                    }
                    catch (Exception ex)
                    {
                        // Reports an extraction or copy error on the UI thread and re-enables the
                        // button so the user can try again.
                        this.Dispatcher.Invoke(() =>
                        {
                            MessageBox.Show($"更新应用程序出错：{ex}");
                            this.btnUpdate.IsEnabled = true;
                        });
                    }
                });
            };
            // A null or malformed PackURI makes the Uri constructor throw here, synchronously,
            // into the catch in btnUpdate_Click.
            client.DownloadDataAsync(new Uri(context.VersionInfo.PackURI));
        }

        /// <summary>
        /// 命令行参数加引号并转义
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Quotes one Windows command-line argument. Backslashes before a quote are doubled and
            // the quote is escaped. Trailing backslashes are doubled so they cannot escape the
            // closing quote. For example, a"b becomes "a\"b" and C:\d\ becomes "C:\d\\". Null or
            // empty gives "".
            if (string.IsNullOrEmpty(value)) return "\"\"";
            var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <param name="targetDir"></param>
        private static void UnZipFile(string zipFilePath, string targetDir)
        {
            try
            {
                // ExtractToDirectory throws IOException if a file from the archive already exists
                // in targetDir, so files left in the temp folder make extraction fail.
                ZipFile.ExtractToDirectory(zipFilePath, targetDir);
            }
            catch (Exception e)
            {
                // Shows the error, then rethrows. The worker's catch reports it again and
                // re-enables the button.
                System.Windows.MessageBox.Show(e.ToString(), "解压文件");
                throw;
            }

        }

        /// <summary>
        /// 复制文件夹(覆盖模式)
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        public void CopyDirectory(string sourceDirName, string destDirName)
        {
            try
            {
                // Attributes are copied only onto a folder created here. A folder that already
                // exists keeps its own attributes.
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                    File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));//复制文件夹属性
                }

                // Adds a trailing separator so that file and folder names can be appended by plain
                // concatenation.
                if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
                    destDirName = destDirName + Path.DirectorySeparatorChar;

                string[] files = Directory.GetFiles(sourceDirName);
                foreach (string file in files)
                {
                    File.Copy(file, destDirName + Path.GetFileName(file),true); //复制文件，true表示可以覆盖同名文件
                    // Sets each copied file to Normal, clearing read-only, because File.Copy
                    // cannot overwrite a read-only file on the next update.
                    File.SetAttributes(destDirName + Path.GetFileName(file), FileAttributes.Normal);
                }
                string[] directories = Directory.GetDirectories(sourceDirName);
                foreach (string directoryName in directories)
                {
                    // Recursion copies the whole tree, depth first.
                    CopyDirectory(directoryName, destDirName + Path.GetFileName(directoryName));//复制子文件夹和子文件夹里的文件
                }
            }
            catch (Exception e)
            {
                // Each recursion level catches, shows a box and throws a new generic exception. A
                // failure deep in the tree therefore shows one box per level, and the original
                // exception is not kept as the inner exception.
                System.Windows.MessageBox.Show(e.ToString(), "复制文件");
                throw new Exception("复制文件错误");
            }
        }
    }
}
