/*
 * Runs at each request start: turns off response storing, and for .aspx pages writes a stylesheet
 * link, picked by day-of-month parity, plus the dialog script tag into the response ahead of the
 * page markup, then sets the charset.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Data.OleDb;
using _welriLio;
namespace gallanex
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
            System.Web.HttpContext.Current.Response.Cache.SetNoStore();
            string strThisPage = "";
            strThisPage = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];

            if (strThisPage == null)
                return;

            // Segments without a dot, or whose only dot is the first character, are skipped.
            if (strThisPage.IndexOf(".") <= 0)
                return;

            // Only the last five characters are compared, upper-cased: Show.aspx gives .ASPX;
            // Math.Max keeps names shorter than five characters from getting a negative start
            // index.
            strThisPage = strThisPage.Substring(Math.Max(0, strThisPage.Length - 5)).ToUpper();

            if (strThisPage == ".ASPX")
            {
                // On the 15th the odd branch picks all_001.css; on the 16th, all_003.css.
                if (System.DateTime.Now.Day % 2 == 1)
                {
                    Response.Write("<link   rel='stylesheet'  href='/css/all_001.css'>");

                }
                else
                {
                    Response.Write("<link   rel='stylesheet'  href='/css/all_003.css'>");

                }
                // 今天的浏览器没有 showModalDialog，由 dialog.js 补上
                Response.Write("<script type='text/javascript' src='/dialog.js'></script>");
                // Mono 的 Content-Type 不带字符集，浏览器会按 windows-1252 读页面
                Response.Charset = Response.ContentEncoding.WebName;
            }
        }
        protected void Application_Start(object sender, EventArgs e)
        {
            // 在应用程序启动时运行的代码
        }

        protected void Application_End(object sender, EventArgs e)
        {
            //  在应用程序关闭时运行的代码

        }
    }
}
