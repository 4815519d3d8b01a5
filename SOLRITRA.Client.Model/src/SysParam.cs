/*
 * Stores system parameters as key/value records for each store, and names the keys those records
 * use. A SysParam pairs a StoreId with a KeyCode and its KeyValue, plus an optional Remark.
 * SysParamValue supplies constant strings meant for KeyCode, so code that reads or writes a
 * parameter can use a constant instead of typing the key. Every value is kept as a string, so the
 * code that reads a numeric or on/off setting has to parse it.
 */
using System;

namespace SOLRITRA.Client.Model
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class SysParam
    {
        /// <summary>
        /// Leaves every property null. Callers set them afterwards, for example through an object
        /// initializer.
        /// </summary>
        public SysParam()
        {

        }

        /// <summary>
        /// Sets the store, key and value, and leaves Remark null.
        /// </summary>
        public SysParam(string storeId, string keyCode, string keyValue)
        {
            StoreId = storeId;
            KeyCode = keyCode;
            KeyValue = keyValue;
        }

        /// <summary>
        /// Does the same as the three-argument form and also records a remark.
        /// </summary>
        public SysParam(string storeId, string keyCode, string keyValue, string remark)
        {
            StoreId = storeId;
            KeyCode = keyCode;
            KeyValue = keyValue;
            Remark = remark;
        }

        /// <summary>
        /// 门店ID
        /// </summary>
        public string StoreId { get; set; }
        /// <summary>
        /// 参数Key
        /// </summary>
        public string KeyCode { get; set; }
        /// <summary>
        /// 参数值
        /// </summary>
        public string KeyValue { get; set; }
        /// <summary>
        /// 备注/说明
        /// </summary>
        public string Remark { get; set; }
    }


    /// <summary>
    /// 参数的key值
    /// 以Param_开头 * 表示此参数的值支持，中文，如果不支持，则需编码: Uri.EscapeUriString(s)
    /// </summary>
    public class SysParamValue
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public const string StoreId = "StoreId";
        /// <summary>
        /// Apart from AutoDinnerCardNoResetDate, each constant's string equals its own name, so the
        /// constant name shows the key text that is stored.
        /// </summary>
        public const string StoreName = "StoreName";
        public const string MerchantNo = "MerchantNo";
        public const string InitTime = "InitTime";
        public const string ManagementModel = "ManagementModel";
        public const string BusinessStatus = "BusinessStatus";
        public const string SaaSUrl = "SaaSUrl";
        public const string SaaSApiUrl = "SaaSApiUrl";
        public const string AppId = "AppId";
        public const string Version = "Version";
        public const string CurrentVersionId = "CurrentVersionId";
        public const string CurrentVersionNo = "CurrentVersionNo";

        /// <summary>
        /// These are only key names. What is stored under them is a plain string whose format
        /// depends on whoever writes it, since KeyValue has no type beyond string.
        /// </summary>
        public const string BusinessDate = "BusinessDate";
        public const string DaySettleTime = "DaySettleTime";
        public const string HaveDaySettle = "HaveDaySettle";
        public const string LogoUrl = "LogoUrl";
        public const string MemberType = "MemberType";
        public const string StoreType = "StoreType";
        public const string FastPrintSmallTicket = "FastPrintSmallTicket";

        public const string AutoDinnerCardNo = "AutoDinnerCardNo";
        public const string AutoDinnerCardNoMin = "AutoDinnerCardNoMin";
        public const string AutoDinnerCardNoMax = "AutoDinnerCardNoMax";
        public const string AutoDinnerCardNoCurrent = "AutoDinnerCardNoCurrent";
        /// <summary>
        /// The key text stored here is "AutoDinnerCardNoReset", without the Date suffix. Any code
        /// that looks this parameter up by a literal string must use that shorter text.
        /// </summary>
        public const string AutoDinnerCardNoResetDate = "AutoDinnerCardNoReset";

        /// <summary>
        /// 是否显示菜品图片
        /// </summary>
        public const string ShowDishImage = "ShowDishImage";
        /// <summary>
        /// 第二屏开关:0关闭,1打开
        /// </summary>
        public const string CustomerDisplayOpen = "CustomerDisplayOpen";
        /// <summary>
        /// 第二屏
        /// </summary>
        public const string CustomerDisplayComPort = "CustomerDisplayComPort";
        /// <summary>
        /// 第2屏发送的支付二维码支付方式伪码(扫码支付编号或扫码枪编号)
        /// 此标识随第二屏信息变化，默认为null，表示不开启扫码模式
        /// 当第二屏在展示时产生扫码模式时此方式不为空，否则为空
        /// </summary>
        public const string QrCodePayMode = "QrCodePayMode";
        /// <summary>
        /// 前端第二屏支付二维码展示模式，单独展示/聚合展示
        /// 0 单独展示 1聚合展示
        /// 与前端配置PosParamValue.SaaS_QrCodeDisPlayMode相同。
        /// 以解耦为优先，所有此处单首标记。
        /// 因为两个系统虽然配置功能一样，但配置时可能遇到同时配置，造成参数冲突的情况。
        /// 这样做可以以单首解耦，保持各自独立，同时复用前端配置表内容。
        /// </summary>
        public const string QrCodePayShowMode = "QrCodePayShowMode";

        /// <summary>
        /// From here on the keys follow the same pattern as those above: their text is the
        /// constant's own name.
        /// </summary>
        public const string SearchResultAddCart = "SearchResultAddCart";

        public const string QuickOrderModel = "QuickOrderModel";

        public const string TableCallBill = "TableCallBill";

        /// <summary>
        /// 挂账危险金额重新计算方式：1 ：按 application.package里面的 maxOwingAmount   2：计算呆账机制
        /// </summary>
        public const string SystemAccountCalcMethod = "SystemAccountCalcMethod";

    }
}
