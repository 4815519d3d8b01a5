/*
 * Gives TextBoxes a placeholder hint through the attached HintText property. When the property
 * first changes on a TextBox, a TextBlock bound to the hint is wrapped in a VisualBrush and set as
 * the box's background. A static dictionary maps each hooked TextBox to its brush. TextChanged
 * switches the background between that brush and null, depending on whether Text is empty.
 * Unloaded unhooks the box and drops its entry, then arms a one-shot Loaded handler that restores
 * both when the box is loaded again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace SOLRITRA.Client.CY.Helper
{
    public class TextBoxHelper
    {
        /// <summary>
        /// An entry's presence marks a TextBox as hooked. Hooked boxes stay referenced here until
        /// their Unloaded event fires.
        /// </summary>
        private static readonly Dictionary<TextBox, VisualBrush> TxtBrushes = new Dictionary<TextBox, VisualBrush>();

        /// <summary>
        /// OnHintTextChanged runs only when the value changes. A TextBox that never sets HintText
        /// therefore gets no hint and no brush.
        /// </summary>
        public static readonly DependencyProperty HintTextProperty = DependencyProperty.RegisterAttached("HintText",
            typeof(string), typeof(TextBoxHelper), new PropertyMetadata("请在此处输入", OnHintTextChanged));

        public static string GetHintText(DependencyObject obj)
        {
            return (string)obj.GetValue(HintTextProperty);
        }

        public static void SetHintText(DependencyObject obj, string value)
        {
            obj.SetValue(HintTextProperty, value);
        }

        public static void OnHintTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = d as TextBox;
            // Only the first change hooks a box. Later hint changes reach the TextBlock through
            // the binding, not through this branch.
            if (textBox != null && !TxtBrushes.ContainsKey(textBox))
            {
                // Path "(0)" resolves to HintTextProperty on the TextBox, so the TextBlock text
                // follows later hint changes.
                Binding binding = new Binding
                {
                    Source = textBox,
                    Path = new PropertyPath("(0)", HintTextProperty)
                };
                // Width, Height, Background and Padding are copied once at hook time, so later
                // changes to the TextBox are not reflected in the hint.
                TextBlock textBlock = new TextBlock
                {
                    Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#aab2bd")),
                    FontStyle = FontStyles.Normal,
                    Background = textBox.Background,
                    Width = textBox.Width, 
                    Height = textBox.Height,
                    Padding = new Thickness(textBox.Padding.Left+2, // 因文本在textBox里面有gap offset
                                            textBox.Padding.Top, 
                                            textBox.Padding.Right, 
                                            textBox.Padding.Bottom)
                };
                textBlock.SetBinding(TextBlock.TextProperty, binding);
                VisualBrush txtBrush = new VisualBrush
                {
                    AlignmentX = AlignmentX.Left,
                    Stretch = Stretch.None,
                    Visual = textBlock
                };
                textBox.Background = txtBrush;
                textBox.TextChanged += HintTextTextBox_TextChanged;
                textBox.Unloaded += HintTextTextBox_Unloaded;
                TxtBrushes.Add(textBox, txtBrush);
            }
        }

        static void HintTextTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null && TxtBrushes.ContainsKey(textBox))
            {
                VisualBrush visualBrush = TxtBrushes[textBox];
                // Null or empty text shows the hint brush. Any text sets Background to null.
                textBox.Background = String.IsNullOrEmpty(textBox.Text) ? visualBrush : null;
            }
        }

        static void HintTextTextBox_Unloaded(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null && TxtBrushes.ContainsKey(textBox))
            {
                VisualBrush txtBrush = TxtBrushes[textBox];
                TxtBrushes.Remove(textBox);
                textBox.TextChanged -= HintTextTextBox_TextChanged;
                textBox.Unloaded -= HintTextTextBox_Unloaded;
                // Declared before it is assigned so the lambda can unsubscribe itself after the
                // first Loaded event.
                RoutedEventHandler onLoaded = null;
                onLoaded = (s, args) =>
                {
                    textBox.Loaded -= onLoaded;
                    // Skips restoring if the box was hooked again while unloaded, for example by
                    // HintText changing before the reload. This avoids a duplicate dictionary key
                    // and double event subscriptions.
                    if (!TxtBrushes.ContainsKey(textBox))
                    {
                        TxtBrushes.Add(textBox, txtBrush);
                        textBox.TextChanged += HintTextTextBox_TextChanged;
                        textBox.Unloaded += HintTextTextBox_Unloaded;
                        // TextChanged was unhooked while the box was unloaded, so the hint state
                        // is reapplied for the current text.
                        textBox.Background = String.IsNullOrEmpty(textBox.Text) ? txtBrush : null;
                    }
                };
                textBox.Loaded += onLoaded;
            }
        }

    }
}
