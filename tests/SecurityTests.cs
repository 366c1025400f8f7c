/*
 * Tests Security's licence checks; each test uses a fresh application name, so nothing stored by
 * one test or an earlier run is seen by another. One test closes the modal error box with a timer
 * and records its caption. Another points the process-wide proxy at a local licence server started
 * on a free port, and restores the old proxy afterwards.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using KeywordAnalyzer;
using Xunit;

// The WinForms tests share one display, and the licence test sets the process-wide proxy.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class SecurityTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own name.
        /// </summary>
        private readonly string m_app = "KeywordAnalyzerTest-" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// Binding to port 0 lets the system pick an unused port, which is read back and released
        /// for the caller to bind.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void CheckLicenseRefusesWithNothingStored()
        {
            Assert.False(new Security(m_app).CheckLicense());
        }

        [Fact]
        public void ActivationWithWrongKeyRefusesAndStoresNothing()
        {
            Security security = new Security(m_app);
            List<string> captions = new List<string>();
            // A WinForms timer ticks only while a message loop runs, which the message box
            // supplies.
            Timer closer = new Timer();
            closer.Interval = 100;
            // The message box runs a modal loop on this thread, so the timer ticks inside it.
            closer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Message box windows are found by being nested types declared in MessageBox.
                    if (form.GetType().DeclaringType == typeof(MessageBox))
                    {
                        captions.Add(form.Text);
                        form.Close();
                        break;
                    }
                }
            };
            closer.Start();
            bool activated = security.ActivateApplication("Jane Doe", "jane@example.com", "0123456789ABCDEF0123456789ABCDEF");
            closer.Dispose();

            Assert.False(activated);
            // Exactly one box is shown, with this caption.
            Assert.Equal(new[] { "Keyword Examiner" }, captions);
            // The stored key name is encrypted first, so the setting is looked up under the
            // encrypted tag; getting the default "none" means nothing was saved.
            string tag = "";
            security.Encrypt("KeyLicense", ref tag);
            Assert.Equal("none", new XMLSettings(false).GetSetting(m_app, "Settings", tag, "none"));
        }

        [Fact]
        public void LicenseServerStandInRefusesValidation()
        {
            int port = FreePort();
            HttpListener server = LicenseServer.Program.Start(port);
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Requests made through the default proxy now go to the local server.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            try
            {
                Assert.False(new Security(m_app).ValidateWithLicenseServer("0123456789ABCDEF0123456789ABCDEF", "", true));
            }
            finally
            {
                // Restored in finally so later tests use the real proxy even if the assertion
                // fails.
                WebRequest.DefaultWebProxy = proxy;
                server.Stop();
            }
        }
    }
}
