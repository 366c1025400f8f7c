/*
 * Polls the browser on the waiter's thread until the loading indicator is not visible and the
 * results areas hold content, then passes the collected HTML to m_callback.
 */
using System;
using System.Windows.Forms;
using mshtml;
using System.Diagnostics;
using System.Web;
using System.Collections;

namespace KeywordAnalyzer
{
    class WaitForAjax : WaitForBase
    {
        public delegate void Callback(string data);
        public Callback m_callback;
        /// <summary>
        /// Registers WaitForHandler as the base's work routine, so it runs when the waiter starts.
        /// </summary>
        public WaitForAjax(WebBrowser browser)
            : base(browser)
        {
            m_browser = browser;
            m_handler += new WaitForHandlerDelegate(WaitForHandler);

        }

        /// <summary>
        /// Checks ShouldStop before every wait; a stop returns without calling the callback. Each
        /// pass waits up to 2000 ms and then asks the page for results, and an empty answer loops
        /// again. Exceptions are logged, and the callback is not called.
        /// </summary>
        public void WaitForHandler()
        {
            Trace.WriteLine("entering advanced options");
            try
            {
                string loadingStatus = "";
                do
                {
                    if (ShouldStop())
                    {
                        return;
                    }
                    m_thread.Join(2000);
                    loadingStatus = IsAjaxLoading();

                } while (loadingStatus.Length == 0);
                m_callback(loadingStatus);

            }
            catch (Exception e)
            {
                Trace.WriteLine(Form1.GetDebugTrace(e));
            }
            finally
            {
                Trace.WriteLine("exiting advanced submit");
            }

        }
        delegate string IsAjaxLoadingCallback();
        /// <summary>
        /// Marshals onto the browser's thread. It returns "" while the loadingStatus element's HTML
        /// contains "visibility: visible". Otherwise it joins the inner HTML of every element found
        /// with the results id, so areas "&lt;tr&gt;a&lt;/tr&gt;" and "&lt;tr&gt;b&lt;/tr&gt;" give
        /// "&lt;tr&gt;a&lt;/tr&gt;&lt;tr&gt;b&lt;/tr&gt;"; no areas give "" and keep the loop
        /// polling.
        /// </summary>
        private string IsAjaxLoading()
        {
            if (m_browser.InvokeRequired)
            {
                IsAjaxLoadingCallback d = new IsAjaxLoadingCallback(IsAjaxLoading);
                return (string)m_browser.Invoke(d, new object[] { });
            }
            try
            {
                string data = "";
                HtmlElement loadingStatus = GetById("loadingStatus");
                if (loadingStatus != null)
                {
                    string statusHtml = loadingStatus.OuterHtml;
                    if (statusHtml != null && statusHtml.ToLower().Contains("visibility: visible"))
                    {
                        return "";
                    }
                }


                ArrayList divResults = GetAllById("ideas-table-collapsible-area");
                if (divResults != null)
                {

                    foreach (HtmlElement ele in divResults)
                    {
                        data += ele.InnerHtml;

                    }
                }
                return data;
            }

            catch (Exception e)
            {
                Trace.WriteLine(Form1.GetDebugTrace(e));
            }
            return "";

        }

    }
}
