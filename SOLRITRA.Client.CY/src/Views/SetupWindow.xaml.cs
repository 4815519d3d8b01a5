/*
 * Edits store-level system parameters in a settings dialog. On load, the store's parameters are
 * queried, and any key found only in the defaults queried with "*" is appended. GetValue then
 * converts each stored string into the type a control needs, falling back to preset values when a
 * key is absent or cannot be converted. Combo boxes are filled from fixed option lists and the
 * machine's serial port names. Saving validates the dinner card range, rebuilds the parameters as
 * SysParam entries for the current store and passes the list to the service in one call.
 */
namespace SOLRITRA.Client.CY.Views
{
    using SOLRITRA.Client.CY.Modules;
    using SOLRITRA.Client.Model;
    using SOLRITRA.Client.Service;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Tools;
    using System.IO.Ports;
    using SOLRITRA.Client.DtoModel.Domain;
    using System.Reflection;

    /// <summary>
    /// SetupWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SetupWindow : Window
    {
        private SysParamService sysParamService = new SysParamService();

        /// <summary>
        /// Captured from the session once in the constructor, and every saved SysParam is tagged
        /// with it.
        /// </summary>
        private string StoreId;


        public SetupWindow()
        {
            InitializeComponent();
            StoreId = SOLRITRA.Utils.Session.StoreId;
            this.Loaded += new RoutedEventHandler(SetupWindow_Loaded);
            // Reactivates the owner on closing, so focus returns to the window that opened this
            // dialog.
            this.Closing += (sender, e) =>
            {
                if (Owner != null)
                    Owner.Activate();
            };
        }

        #region 获取参数
        /// <summary>
        /// Returns the KeyValue of the first entry whose KeyCode matches, converted to T. Enums go
        /// through ToEnum. For Nullable&lt;U&gt; the conversion targets U, so GetValue&lt;bool?&gt;
        /// on "True" gives true. A null list, a missing key or any conversion exception yields
        /// default(T): false for bool, null for string or bool?.
        /// </summary>
        private static T GetValue<T>(List<SysParam> source, string code)
        {
            if (source == null || !source.Any(x => x.KeyCode == code)) return default(T);
            var value = source.Where(x => x.KeyCode == code).First().KeyValue;
            Type type = typeof(T);
            try
            {
                if (type.IsEnum)
                {
                    return value.ToEnum<T>();
                }
                if (type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    NullableConverter newNullableConverter = new NullableConverter(type);
                    type = newNullableConverter.UnderlyingType;
                }
                return (T)Convert.ChangeType(value, type);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        #endregion

        private void SetupWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // A null result for the store ends the load and leaves every control unset.
            var sysParams = sysParamService.Query(this.StoreId);
            if (sysParams == null) return;

            var sysDefaultParams = sysParamService.Query("*");
            if (sysDefaultParams != null)
            {
                foreach (var item in sysDefaultParams)
                {
                    // Store values win over defaults: a default is added only when the store has
                    // no entry with the same KeyCode.
                    if (!sysParams.Any(x => x.KeyCode == item.KeyCode))
                    {
                        sysParams.Add(item);
                    }
                }
            }

            chkAutoDinnerCardNo.IsChecked = GetValue<bool>(sysParams, "AutoDinnerCardNo");
            txtAutoDinnerCardNoMin.Text = GetValue<string>(sysParams, "AutoDinnerCardNoMin");
            txtAutoDinnerCardNoMax.Text = GetValue<string>(sysParams, "AutoDinnerCardNoMax");

            // Reading as bool? separates a missing or unparseable flag (null) from a stored false.
            // Only in the null case is the range reset to 1 to 100, overriding the values read
            // just above.
            if (!GetValue<bool?>(sysParams, "AutoDinnerCardNo").HasValue)
            {
                txtAutoDinnerCardNoMin.Text = "1";
                txtAutoDinnerCardNoMax.Text = "100";
            }

            txtCurrentVersion.Text = GetValue<string>(sysParams, "Version");
            List<KeyValueOptionDto<string, string>> payMode = new List<KeyValueOptionDto<string, string>>()
            {
                new KeyValueOptionDto<string, string> { Key = "扫码支付", Value = "0" },
                new KeyValueOptionDto<string, string> { Key = "刷卡支付", Value = "1" },
            };
            cmbQrCodePayMode.ItemsSource = payMode;
            string currentQrCodePayMode = GetValue<string>(sysParams, "QrCodePayMode");
            // A stored value that is not among the option Values, such as "2", falls back to the
            // first option, as does an empty one.
            if (string.IsNullOrEmpty(currentQrCodePayMode) || !payMode.Any(x => x.Value == currentQrCodePayMode))
            {
                cmbQrCodePayMode.SelectedIndex = 0;
            }
            else
            {
                cmbQrCodePayMode.SelectedValue = payMode.Where(x => x.Value == currentQrCodePayMode).FirstOrDefault();
            }
            List<KeyValueOptionDto<string, string>> payShowMode = new List<KeyValueOptionDto<string, string>>()
            {
                new KeyValueOptionDto<string, string> { Key = "直接显示", Value = "0" },
                new KeyValueOptionDto<string, string> { Key = "打印到预结账单", Value = "1" },
            };
            cmbQrCodePayShowMode.ItemsSource = payShowMode;
            string currentQrCodePayShowMode = GetValue<string>(sysParams, "QrCodePayShowMode");
            if (string.IsNullOrEmpty(currentQrCodePayShowMode) || !payShowMode.Any(x => x.Value == currentQrCodePayShowMode))
            {
                cmbQrCodePayShowMode.SelectedIndex = 0;
            }
            else
            {
                cmbQrCodePayShowMode.SelectedValue = payShowMode.Where(x => x.Value == currentQrCodePayShowMode).FirstOrDefault();
            }
            chkCustomerDisplay.IsChecked = GetValue<bool>(sysParams, "CustomerDisplayOpen");
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // Each port name serves as both key and value, so the stored port can be selected
            // below by building an equal KeyValuePair.
            foreach (var port in SerialPort.GetPortNames())
            {
                dict.Add(port, port);
            }
            cmbCustomDisplayPortName.ItemsSource = dict;
            string customDisply = GetValue<string>(sysParams, "CustomerDisplayComPort");
            // With no stored port, the first listed port is selected.
            if (string.IsNullOrEmpty(customDisply))
            {
                cmbCustomDisplayPortName.SelectedIndex = 0;
            }
            else
            {
                cmbCustomDisplayPortName.SelectedValue = new KeyValuePair<string, string>(customDisply, customDisply);
            }

            // Read through the service with the session's store id rather than from the merged
            // list. It can only turn the checkbox on, never clear it.
            bool val = new SysParamService().GetValue<bool>(SOLRITRA.Utils.Session.StoreId, "SearchResultAddCart");

            if (val == true)
            {
                this.SearchSetUp.IsChecked = true;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void CloseCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            List<SysParam> parms = new List<SysParam>();
            parms.Add(new SysParam(this.StoreId, "AutoDinnerCardNo", chkAutoDinnerCardNo.IsChecked.Value.ToString()));
            // The range is checked and saved only when automatic numbering is on; otherwise the
            // min and max are left out of the list. For example, min 5 with max 5 is rejected
            // because max must exceed min, while min 1 with max 100 passes. Either failure shows a
            // toast and returns before anything is saved.
            if (chkAutoDinnerCardNo.IsChecked.Value)
            {
                int autoDinnerCardNoMin;
                if (!int.TryParse(txtAutoDinnerCardNoMin.Text, out autoDinnerCardNoMin) || autoDinnerCardNoMin < 1)
                {
                    CY.Modules.DialogUtil.Toast(this, "最小牌号必须大于0");
                    return;
                }
                int autoDinnerCardNoMax;
                if (!int.TryParse(txtAutoDinnerCardNoMax.Text, out autoDinnerCardNoMax) || autoDinnerCardNoMax <= autoDinnerCardNoMin)
                {
                    CY.Modules.DialogUtil.Toast(this, "最大牌号必须大于最小牌号");
                    return;
                }

                parms.Add(new SysParam(this.StoreId, "AutoDinnerCardNoMin", autoDinnerCardNoMin.ToString()));
                parms.Add(new SysParam(this.StoreId, "AutoDinnerCardNoMax", autoDinnerCardNoMax.ToString()));
            }

            parms.Add(new SysParam(this.StoreId, "CustomerDisplayOpen", chkCustomerDisplay.IsChecked.Value.ToString()));
            string qrCodePayMode = "0";
            // QrCodePayShowMode is written only when a pay mode is selected. Its combo value is
            // used only for mode "0" (scan to pay); with mode "1" it is saved as "0".
            if (cmbQrCodePayMode.SelectedValue != null)
            {
                qrCodePayMode = (cmbQrCodePayMode.SelectedValue as KeyValueOptionDto<string, string>).Value;
                string qrCodePayShowMode = "0";
                if (qrCodePayMode == "0" && cmbQrCodePayShowMode.SelectedValue != null)
                {
                    qrCodePayShowMode = (cmbQrCodePayShowMode.SelectedValue as KeyValueOptionDto<string, string>).Value;
                }
                parms.Add(new SysParam(this.StoreId, "QrCodePayShowMode", qrCodePayShowMode));
            }
            parms.Add(new SysParam(this.StoreId, "QrCodePayMode", qrCodePayMode));
            string customComPort = "";
            if (cmbCustomDisplayPortName.SelectedValue != null)
            {
                // CastFrom unpacks the selected dictionary entry. Any other kind of selected value
                // gives a null Value, which is saved as an empty string.
                var val = CastFrom(cmbCustomDisplayPortName.SelectedValue).Value;
                customComPort = (val ?? String.Empty).ToString();
            }
            parms.Add(new SysParam(this.StoreId, "CustomerDisplayComPort", customComPort));
            //菜品搜索结果直接单击加入点菜
            parms.Add(new SysParam(this.StoreId, "SearchResultAddCart", SearchSetUp.IsChecked.Value.ToString()));
            // The dialog result is set to true after either toast, so a failed save still ends the
            // dialog as accepted.
            if (sysParamService.Save(parms))
            {
                CY.Modules.DialogUtil.Toast(this, "保存成功");
            }
            else
            {
                CY.Modules.DialogUtil.Toast(this, "保存失败");
            }

            this.DialogResult = true;
        }

        private void btnOfficial_Click(object sender, RoutedEventArgs e)
        {
            //跳转官网链接
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            // Starting a process with an address as the file name opens it through the shell's
            // default handler.
            proc.StartInfo.FileName = "http://www.vendor-site.example";
            proc.Start();
        }
        /// <summary>
        /// 获取KeyValue的值
        /// </summary> 
        public static KeyValuePair<Object, Object> CastFrom(Object obj)
        {
            // Only a boxed KeyValuePair<string, string> is unpacked, with Key and Value read by
            // reflection. Every other type, generic or not, gives a pair of nulls.
            Type t = obj.GetType();
            if (t.IsGenericType)
            {
                if (t == typeof(KeyValuePair<string, string>))
                {
                    PropertyInfo properKey = t.GetProperty("Key");
                    PropertyInfo properValue = t.GetProperty("Value");

                    Object key = properKey.GetValue(obj, null);
                    Object value = properValue.GetValue(obj, null);

                    return new KeyValuePair<Object, Object>(key, value);
                }
            }
            return new KeyValuePair<Object, Object>(null, null);
        }

        private void cmbQrCodePayMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            KeyValueOptionDto<string, string> kv = this.cmbQrCodePayMode.SelectedItem as KeyValueOptionDto<string, string>;
            // The show-mode combo is visible only for option "0". Hidden rather than Collapsed
            // keeps its layout space.
            if (kv != null && kv.Value == "0")
            {
                cmbQrCodePayShowMode.Visibility = Visibility.Visible;
            }
            else
                cmbQrCodePayShowMode.Visibility = Visibility.Hidden;
        }
    }
}
