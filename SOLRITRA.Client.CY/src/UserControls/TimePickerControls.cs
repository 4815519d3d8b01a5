using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// 小时选择（00-23），TDateTimeViewControl 的弹出层
    /// </summary>
    public class THourViewControl : UserControl
    {
        public event Action<string> HourClick;

        public THourViewControl(string hour)
        {
            // 24 buttons in rows of six give four rows, 00 to 23. The handler is looked up at
            // click time, so subscribers added after construction still fire.
            Content = TimeButtons.Create(24, 6, hour, value => { if (HourClick != null) HourClick(value); });
        }
    }

    /// <summary>
    /// 分钟（或秒钟）选择（00-59），标题为 textBlockTitle
    /// </summary>
    public class TMinSexViewControl : UserControl
    {
        public event Action<string> MinClick;

        public TextBlock textBlockTitle = new TextBlock { Text = "分    钟", Margin = new System.Windows.Thickness(4) };

        public TMinSexViewControl(string minute)
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(textBlockTitle);
            // 60 buttons in rows of ten give 00 to 59. The host reuses this picker for seconds.
            panel.Children.Add(TimeButtons.Create(60, 10, minute, value => { if (MinClick != null) MinClick(value); }));
            Content = panel;
        }
    }

    /// <summary>
    /// "00" 到 count-1 的按钮网格，当前值高亮
    /// </summary>
    internal static class TimeButtons
    {
        public static UniformGrid Create(int count, int columns, string current, Action<string> click)
        {
            UniformGrid grid = new UniformGrid { Columns = columns, Background = System.Windows.Media.Brushes.White };
            for (int i = 0; i < count; i++)
            {
                // The "00" format matches the two-digit strings the host text blocks hold, so the
                // current value can be highlighted. A single-digit "7" would match no button.
                string value = i.ToString("00");
                Button button = new Button { Content = value, Width = 36, Height = 28, Margin = new System.Windows.Thickness(1) };
                if (value == current)
                    button.Background = System.Windows.Media.Brushes.Orange;
                // value is declared inside the loop, so each lambda captures its own string.
                button.Click += (s, e) => click(value);
                grid.Children.Add(button);
            }
            return grid;
        }
    }
}
