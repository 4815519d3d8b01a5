using System.Windows;
using System.Windows.Input;

namespace SOLRITRA.Utils
{
    /// <summary>
    /// 窗口命令（XAML 中以 command:ApplicationCommands.Close 引用），Esc 触发
    /// </summary>
    public static class ApplicationCommands
    {
        /// <summary>
        /// This class has the same name as System.Windows.Input.ApplicationCommands. A file that
        /// imports both namespaces gets an ambiguity error unless it qualifies the name. Escape
        /// only fires this command where a CommandBinding handles it.
        /// </summary>
        public static readonly RoutedUICommand Close = new RoutedUICommand("关闭", "Close", typeof(ApplicationCommands),
            new InputGestureCollection { new KeyGesture(Key.Escape) });
    }

    /// <summary>
    /// 虚拟键盘命令，Delete 键触发
    /// </summary>
    public static class VirtualKeyboardCommands
    {
        public static readonly RoutedUICommand Delete = new RoutedUICommand("删除", "Delete", typeof(VirtualKeyboardCommands),
            new InputGestureCollection { new KeyGesture(Key.Delete) });
    }

    /// <summary>
    /// 输入框附加属性：标记输入内容的类型（如 AuthCode 付款码）
    /// </summary>
    public static class InputBoxHelp
    {
        /// <summary>
        /// Registered without metadata, so the default is null and GetInputType returns null on an
        /// element that never had it set.
        /// </summary>
        public static readonly DependencyProperty InputTypeProperty =
            DependencyProperty.RegisterAttached("InputType", typeof(string), typeof(InputBoxHelp));

        public static string GetInputType(DependencyObject obj)
        {
            return (string)obj.GetValue(InputTypeProperty);
        }

        public static void SetInputType(DependencyObject obj, string value)
        {
            obj.SetValue(InputTypeProperty, value);
        }
    }
}
