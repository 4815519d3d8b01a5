/*
 * Starts a thread-pool task whose only work is a blocking Dispatcher.Invoke. That call runs
 * WaitingBox.Loading on the UI thread, with the main window as owner and the default text 请稍后...
 * when none is given. The task finishes when that call returns.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Tools;

namespace SOLRITRA.Client.CY.Modules.Util
{
    public class TaskHelper
    {
        public static Task Execute(Action action)
        {
            return Execute(action, "请稍后...");
        }

        public static Task Execute(Action action, string text)
        {
            Task task = new Task(() =>
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    WaitingBox.Loading(Application.Current.MainWindow, action, text, true);

                }));
            });
            task.Start();
            return task;
        }
    }

}
