using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

namespace KeywordAnalyzer
{
    /// <summary>
    /// Base of the waiters: runs m_handler on a background thread, which polls the browser until
    /// its stage is reached. Stop makes ShouldStop true and cuts a m_thread.Join wait short.
    /// </summary>
    class WaitForBase
    {
        protected delegate void WaitForHandlerDelegate();
        protected WebBrowser m_browser;
        protected Thread m_thread;
        protected WaitForHandlerDelegate m_handler;
        private volatile bool m_stop = false;

        public WaitForBase(WebBrowser browser)
        {
            m_browser = browser;
        }

        public void Start()
        {
            m_thread = new Thread(new ThreadStart(m_handler));
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        /// <summary>
        /// The interrupt ends a Join in progress with ThreadInterruptedException, which the
        /// handlers catch and trace.
        /// </summary>
        public void Stop()
        {
            m_stop = true;
            if (m_thread != null)
            {
                m_thread.Interrupt();
            }
        }

        protected bool ShouldStop()
        {
            return m_stop;
        }

        /// <summary>
        /// Polls every 2 seconds, on this worker thread, until ready() is true.
        /// Returns false when stopped first.
        /// </summary>
        protected bool PollUntil(Func<bool> ready)
        {
            do
            {
                if (ShouldStop())
                {
                    return false;
                }
                m_thread.Join(2000);
            } while (!ready());
            return true;
        }

        protected HtmlElement GetById(string id)
        {
            return m_browser.Document.GetElementById(id);
        }

        protected ArrayList GetAllById(string id)
        {
            ArrayList elements = new ArrayList();
            foreach (HtmlElement ele in m_browser.Document.All)
            {
                if (ele.Id == id)
                {
                    elements.Add(ele);
                }
            }
            return elements;
        }
    }
}
