/*
 * Hosts a WebView2 browser that opens the designer's shop address, or a URL given to the
 * constructor instead. Each navigation re-subscribes to title changes, so the window title follows
 * the page. When a page on the live-stream host finishes loading and the view is not muted,
 * cancelMute scans the page's buttons through injected scripts. It clicks the first button whose
 * text reads "click to unmute". Closing the window disposes the browser control.
 */
using System;
using System.Windows.Forms;
using Pellerio;

namespace SolriLor
{
    public partial class WebLiveForm : Form
    {
        public WebLiveForm(string url = "")
        {
            InitializeComponent();
            webView2.InitializeLifetimeService();
            if (!string.IsNullOrEmpty(url))
            {
                webView2.Source = new Uri(url);
            }
        }

        // 页面加载完成事件
        private async void webView2_NavigationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            if (webView2.CoreWebView2.Source.IndexOf("live.douyin.com") == -1)
            {
                return;
            }
            // 判断直播间是不是静音
            if (!webView2.CoreWebView2.IsMuted)
            {
                cancelMute();
            }
        }

        //--导航状态更改
        private async void webView2_NavigationStarting(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs e)
        {
            // Removing the handler before adding it keeps exactly one subscription however many
            // navigations start, so the title updates once per change.
            webView2.CoreWebView2.DocumentTitleChanged -= new EventHandler<object>(webView2TitleChanged);
            webView2.CoreWebView2.DocumentTitleChanged += new EventHandler<object>(webView2TitleChanged);
        }

       

        // 窗口标题被改变
        private void webView2TitleChanged(object sender, object e)
        {
            this.Text = webView2.CoreWebView2.DocumentTitle;
        }

        /// <summary>
        /// ExecuteScriptAsync returns JSON-encoded results, so a text result such as abc arrives
        /// wrapped in quotes with escapes. Regex.Unescape removes the escapes and the leading and
        /// trailing quote are trimmed, giving abc. A count such as 12 has no quotes and is returned
        /// as it is. Null becomes an empty string.
        /// </summary>
        private string htmlObjToStr(object obj)
        {
            string outstr = "";
            if (obj == null)
                return outstr;
            outstr = obj.ToString();
            if (string.IsNullOrEmpty(outstr))
                return outstr;
            outstr = System.Text.RegularExpressions.Regex.Unescape(outstr);
            if (outstr.StartsWith("\""))
            {
                outstr = outstr.Substring(1);
            }
            if (outstr.EndsWith("\""))
            {
                outstr = outstr.Substring(0, outstr.Length - 1);
            }
            return outstr;
        }


        // 取消静音，
        private async void cancelMute()
        {
            try
            {
                // One script call reads the button count, then one call per button reads its text,
                // so the page can change between calls. Any exception, including a failed number
                // conversion, is caught and ignored.
                string buttonCount = await webView2.CoreWebView2.ExecuteScriptAsync($"document.getElementsByTagName('button').length;");
                int iLen = Convert.ToInt32(htmlObjToStr(buttonCount));
                for (int i = 0; i < iLen; i++)
                {
                    string buttonInnerText = await webView2.CoreWebView2.ExecuteScriptAsync($"document.getElementsByTagName('button')[{i}].innerText;");
                    if (htmlObjToStr(buttonInnerText) == "点击取消静音")
                    {
                        // The click is not awaited, and the loop stops at the first match.
                        webView2.CoreWebView2.ExecuteScriptAsync($"document.getElementsByTagName('button')[{i}].click();");
                        break;
                    }
                }
            }catch(Exception e)
            {

            }
         }

        private void WebLiveForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            webView2.Dispose();
        }

        private void WebLiveForm_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void WebLiveForm_Load(object sender, EventArgs e)
        {
             Win32API.SetTopWindow(this.Handle);
        }
    }
}
