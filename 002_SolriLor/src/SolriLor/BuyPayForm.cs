/*
 * Hosts a payment page in a maximized embedded browser and turns the page it finally reaches into
 * a result. The constructor writes a browser emulation value to the current user's registry and
 * then starts navigation. Each completed navigation is checked against two result-address
 * prefixes. On a match, the page body text is read as JSON carrying errno and errmsg. Only errno 0
 * sets DialogResult to OK, and the form closes after any result page, whatever the outcome.
 */
using System;
using System.Windows.Forms;

namespace SolriLor
{
    /// <summary>
    /// 在线支付表单
    /// </summary>
    public partial class BuyPayForm : Form
    {
        private string type;
        /// <summary>
        /// 指定构造函数
        /// </summary>
        /// <param name="url">支付页面的网址</param>
        /// <param name="type">支付类型</param>
        public BuyPayForm(string url, string type)
        {
            InitializeComponent();
            webBrowser1.ScriptErrorsSuppressed = true;
            // The emulation value is written before Navigate, so it is already in the registry
            // when the first page is requested.
            SetWebBrowserFeatures();
            webBrowser1.Navigate(url);
            this.type = type;
        }

        /// <summary>
        /// 处理支付结果页面
        /// </summary>
        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // IndexOf(...) == 0 is a prefix test, so a query string after either address still
            // matches; any other page is left alone.
            if (e.Url.AbsoluteUri.IndexOf("http://www.payshop.example/index.php/pay/ali/return_softward/") == 0 || e.Url.AbsoluteUri.IndexOf("http://www.payshop.example/api/index/wxpaytradequery") == 0)
            {
                try
                {
                    string responseText = webBrowser1.Document.Body.InnerText;
                    User.PayCallback payResult = Newtonsoft.Json.JsonConvert.DeserializeObject<User.PayCallback>(responseText);
                    if (payResult.errno != 0)
                    {
                        MessageBox.Show(payResult.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    MessageBox.Show(payResult.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // This runs on every path out of the try, including the errno return and a
                    // caught exception, so the form always closes once a result page has loaded.
                    // Only the errno 0 branch sets OK.
                    Close();
                }
            }
        }

        private void BuyPayForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void BuyPayForm_Load(object sender, EventArgs e)
        {
            Pellerio.MSSound.scanPayment();
            Pellerio.Win32API.SetForegroundWindow(this.Handle);
            Pellerio.Win32API.SetTopWindow(this.Handle);
        }

        /// <summary>
        /// 修改WebBrowser设置，修改成功将返回TRUE
        /// </summary>
        private Boolean SetWebBrowserFeatures()
        {
            int ieVer = webBrowser1.Version.Major;
            int setVersion = 7000;//默认IE7模式
            // Maps the installed engine's major version to an emulation value. Any version outside
            // 8 to 11, such as 7 or 12, keeps the 7000 default.
            switch (ieVer)
            {
                case 11:
                    setVersion = 11001;
                    break;
                case 10:
                    setVersion = 10001;
                    break;
                case 9:
                    setVersion = 9999;
                    break;
                case 8:
                    setVersion = 8888;
                    break;
                default:
                    break;
            }

            try
            {
                Pellerio.Register rg = new Pellerio.Register(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", Pellerio.Register.RegDomain.CurrentUser);
                // The value name is the running process name plus ".exe", so a process named app
                // writes a value named app.exe. Any failure here returns false instead of
                // throwing.
                rg.WriteRegeditKey(System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe", setVersion, Pellerio.Register.RegValueKind.DWord);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
