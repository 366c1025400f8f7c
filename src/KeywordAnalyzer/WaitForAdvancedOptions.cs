using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace KeywordAnalyzer
{
    /// <summary>
    /// Polls every 2 seconds until the advanced options' country picker is on the page, then
    /// calls m_callback on this worker thread.
    /// </summary>
    class WaitForAdvancedOptions : WaitForBase
    {
        public delegate void Callback();
        public Callback m_callback = null;
        public WaitForAdvancedOptions(WebBrowser browser)
            : base(browser)
        {
            m_handler += new WaitForHandlerDelegate(WaitForHandler);
        }

        public void WaitForHandler()
        {
            try
            {
                if (PollUntil(IsPickerShown))
                {
                    m_callback();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(Form1.GetDebugTrace(e));
            }
        }

        private delegate bool IsPickerShownCallback();
        /// <summary>
        /// Looks for the select that GAdwords.RetrieveData picks the country in.
        /// </summary>
        private bool IsPickerShown()
        {
            if (m_browser.InvokeRequired)
            {
                IsPickerShownCallback d = new IsPickerShownCallback(IsPickerShown);
                return (bool)m_browser.Invoke(d);
            }
            if (m_browser.Document == null)
            {
                return false;
            }
            foreach (HtmlElement select in m_browser.Document.GetElementsByTagName("select"))
            {
                if (select.GetAttribute("className").Contains("aw-ti-advancedOptions-picker"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
