/*
 * Shows messages in the browser by registering startup script blocks on an ASP.NET Web Forms page.
 * These are alert and confirm dialogs, optionally followed by navigation, layer.msg toasts, and
 * raw scripts. Message text passes through Replace before it goes into a single-quoted JavaScript
 * string, and URLs are encoded with JavaScriptStringEncode. Every call registers under the page
 * type and an empty key. The page keeps only one startup script per type and key, so only the
 * first of these calls in a request has an effect.
 */
using System.Web;
using System.Web.UI;

namespace Tools
{
    /*
     * 消息框类
     */

    public static class Message
    {
        /// <summary>
        /// 弹出一个序列框信息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        public static void Alert(Page page, string msg)
        {
            msg = Replace(msg);
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script>alert('" + msg.Replace("'", "\"") + "');</script>", false);
        }

        /// <summary>
        /// 弹出一个序列框信息，跳转到制定的页面上
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        /// <param name="url"></param>
        public static void Alert(Page page, string msg, string url)
        {
            msg = Replace(msg);
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script>alert('" + msg.Replace("'", "\"") + "');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "'</script>", false);
        }

        /// <summary>
        /// 弹出一个是否确定的信息框，你决定才执行代码，不你就走你的阳光道吧
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        public static void Confirm(Page page, string msg)
        {
            msg = Replace(msg);
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script>confirm('" + msg.Replace("'", "\"") + "');</script>", false);
        }
        /// <summary>
        /// 耍耍线程等待弹窗
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        public static void Worker(Page page, string msg)
        {
            // msg is inserted verbatim as script with no encoding, so it must already be valid
            // JavaScript.
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script>" + msg + "</script>", false);
        }

        /// <summary>
        /// 弹个信息带确定按钮
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        /// <param name="url"></param>
        public static void Confirm(Page page, string msg, string url)
        {
            msg = Replace(msg);
            // The browser navigates only when the user confirms; cancelling leaves the page where
            // it is.
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script>if(confirm('" + msg.Replace("'", "\"") + "')){location.href='" + HttpUtility.JavaScriptStringEncode(url) + "'}</script>", false);
        }

        /// <summary>
        /// 弹出一个类似于文档右下角提示的信息
        /// </summary>
        /// <param name="page">当前页面</param>
        /// <param name="msg">显示信息</param>
        /// <param name="iconIndex">图标样式1-5</param>
        public static void RunMsg(Page page, string msg, Icon iconIndex = Icon.Error)
        {
            msg = Replace(msg);
            // The numeric value of the Icon member is passed to layer.msg as its icon option.
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script type='text/javascript'>layer.msg('" + msg.Replace("'", "\"") + "', {icon: " + (int)iconIndex + "},function(){});</script>", false);
        }

        /// <summary>
        /// 弹出一个类似于文档右下角提示的信息
        /// </summary>
        /// <param name="page">当前页面</param>
        /// <param name="msg">显示信息</param>
        /// <param name="iconIndex">图标样式1-5</param>
        /// <param name="callbackScripts">回调事件</param>
        public static void RunMsg(Page page, string msg, Icon iconIndex, string callbackScripts = "")
        {
            msg = Replace(msg);
            // This overload adds a 1000 ms display time and runs callbackScripts when the toast
            // closes. A call with only page, msg and icon binds to the overload above, because C#
            // prefers the candidate with no omitted optional arguments. To reach this one, pass
            // callbackScripts, even an empty one.
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script type='text/javascript'>layer.msg('" + msg.Replace("'", "\"") + "', {time:1000,icon: " + (int)iconIndex + "},function(){" + callbackScripts + "});</script>", false);
        }
        /// <summary>
        /// 弹出一个类似于文档右下角提示的JS脚本
        /// </summary>
        /// <param name="page">当前页面</param>
        /// <param name="script">输出的脚本</param>
        public static void RunScripts(Page page, string script)
        {
            // script is inserted verbatim, like Worker, so it must be complete, valid JavaScript.
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script type='text/javascript'>" + script + "</script>", false);
        }

        /// <summary>
        /// 替换HTML
        /// </summary>
        /// <param name="msg">要显示的内容</param>
        /// <returns></returns>
        private static string Replace(string msg)
        {
            // msg must not be null. Single quotes become double quotes and CR, LF and backslashes
            // are removed before JavaScriptStringEncode escapes the rest. For example, It's, a
            // newline, then ok becomes It\"sok, which displays as It"sok.
            return HttpUtility.JavaScriptStringEncode(msg.Replace("'", "\"").Replace("\r", "").Replace("\n", "").Replace("\\", ""));
        }
    }
}
