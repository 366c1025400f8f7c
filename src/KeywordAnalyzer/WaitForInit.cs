/*
 * Waits in the background for a browser page's initial loading indicator to disappear, then starts
 * a callback on a new thread. The constructor registers WaitForHandler with the base class
 * handler, and the handler polls IsAjaxLoading every 3 seconds until it returns false or
 * ShouldStop is true. IsAjaxLoading marshals to the browser's thread and also flags a redirect to
 * a sign-in page, which ends the application when an error callback is set.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace KeywordAnalyzer
{
    class WaitForInit : WaitForBase
    {
        public delegate void Callback();
        /// <summary>
        /// Must be set before the handler finishes waiting; it runs on its own thread, not the UI
        /// thread.
        /// </summary>
        public Callback m_callback = null;
        public Callback m_callbackError = null;
        private Thread m_threadCallback = null;
        /// <summary>
        /// Set by IsAjaxLoading on the browser thread and read by WaitForHandler after polling
        /// ends.
        /// </summary>
        private bool m_bAuthRequired = false;
        public WaitForInit(WebBrowser browser) : base(browser)
        {
            m_browser = browser;
            m_handler += new WaitForHandlerDelegate(WaitForHandler);
        }

        public void WaitForHandler()
        {
            try
            {
                do
                {
                    if(ShouldStop()) return;
                    Trace.WriteLine("Sleeping for 3 seconds");
                    m_thread.Join(3000);
                    Trace.WriteLine("Woke up. Checking if Init loader is showing");
                } while (IsAjaxLoading());
                // m_callbackError is only tested for null, never invoked; when it is null, a
                // sign-in redirect falls through to starting m_callback.
                if (m_bAuthRequired && m_callbackError != null)
                {
                    MessageBox.Show("Please login with your Google Account in Internet Explorer. Tool is exiting now!!");
                    Application.Exit();
                    return;
                }
                Trace.WriteLine("Sleeping for 3 seconds before checking CAPTCHA");
                m_thread.Join(3000);
                Trace.WriteLine("woke up");
                Trace.WriteLine("Starting thread to check captcha");
                ThreadStart ts = new ThreadStart(m_callback);
                m_threadCallback = new Thread(ts);
                m_threadCallback.Start();
                Trace.WriteLine("done...");
            }
            catch (Exception exc)
            {
                Trace.WriteLine(Form1.GetDebugTrace(exc));
            }
        }
        private delegate bool IsAjaxLoadingCallback();
        /// <summary>
        /// True means keep waiting: there is no document yet, no initialLoading element, a visible
        /// loader, or an exception. False means the loader is hidden or the URL is a sign-in page.
        /// </summary>
        private bool IsAjaxLoading()
        {
            // WebBrowser must be touched on its own thread, so the call re-enters through Invoke,
            // where InvokeRequired is false.
            if (m_browser.InvokeRequired)
            {
                IsAjaxLoadingCallback ajaxCallback = new IsAjaxLoadingCallback(IsAjaxLoading);
                return (bool)m_browser.Invoke(ajaxCallback);
            }

            try
            {
                if (m_browser == null || m_browser.Document == null)
                {
                    return true;
                }
                if (m_browser.Url.AbsoluteUri.Contains("accounts.google.com/"))
                {
                    m_bAuthRequired = true;
                    return false;
                }
                HtmlElement loader = GetById("initialLoading");
                if (null != loader)
                {
                    string loaderHtml = loader.OuterHtml;
                    // Visibility is read from the inline style text; for example, style="DISPLAY:
                    // none" lowercases to a match, while a loader hidden by other means keeps the
                    // loop waiting.
                    if (null != loaderHtml && loaderHtml.ToLower().Contains("display: none"))
                    {
                        Trace.WriteLine("Initial loader is NOT visible");
                        return false;
                    }
                    else
                    {
                        Trace.WriteLine("Initial loader is visible");
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(Form1.GetDebugTrace(exc));
            }
            return true;
        }
        
    } // class WaitForInit
} // namespace KeywordAnalyzer
