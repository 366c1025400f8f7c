using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace KeywordAnalyzer
{
    /// <summary>
    /// Polls every 2 seconds until the page has loaded after the captcha answer was submitted,
    /// then calls m_callbackError when the captcha is still shown (a wrong answer) and m_callback
    /// otherwise. Both are called on this worker thread.
    /// </summary>
    class WaitForCaptchaSubmit : WaitForBase
    {
        public delegate void Callback();
        public Callback m_callback = null;
        public Callback m_callbackError = null;
        public WaitForCaptchaSubmit(WebBrowser browser)
            : base(browser)
        {
            m_handler += new WaitForHandlerDelegate(WaitForHandler);
        }

        public void WaitForHandler()
        {
            try
            {
                if (!PollUntil(IsPageLoaded))
                {
                    return;
                }
                if (IsCaptchaShown())
                {
                    m_callbackError();
                }
                else
                {
                    m_callback();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(Form1.GetDebugTrace(e));
            }
        }

        private delegate bool CheckCallback();
        private bool IsPageLoaded()
        {
            if (m_browser.InvokeRequired)
            {
                CheckCallback d = new CheckCallback(IsPageLoaded);
                return (bool)m_browser.Invoke(d);
            }
            return m_browser.Document != null && !m_browser.IsBusy && m_browser.ReadyState == WebBrowserReadyState.Complete;
        }

        /// <summary>
        /// Looks at the first captcha img, as GAdwords.CaptchaURL does.
        /// </summary>
        private bool IsCaptchaShown()
        {
            if (m_browser.InvokeRequired)
            {
                CheckCallback d = new CheckCallback(IsCaptchaShown);
                return (bool)m_browser.Invoke(d);
            }
            foreach (HtmlElement img in m_browser.Document.GetElementsByTagName("img"))
            {
                if (img.GetAttribute("src").Contains("captchaData"))
                {
                    return GAdwords.IsVisible(img);
                }
            }
            return false;
        }
    }
}
