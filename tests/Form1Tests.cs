/*
 * Drives Form1 the way GAdwords does. Each test shows the form, calls ShowCaptcha or ShowResults
 * from a worker thread while this thread pumps messages, and then checks the controls. The form is
 * reached through the controls' designer names.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using KeywordAnalyzer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Form1 is created directly: the program opens it only behind the licence check.
    /// </summary>
    public class Form1Tests
    {
        /// <summary>
        /// These are the six controls that EnableFormControls switches.
        /// </summary>
        private static readonly string[] Inputs = { "m_keywordText", "m_countryText", "m_matchTypeCombo", "m_allIdeasCheck", "m_captchaText", "m_searchButton" };

        private static Control Find(Form1 form, string name)
        {
            // Passing true also searches nested controls, such as the picture inside the captcha
            // panel. Single throws unless exactly one control matches.
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs action on a worker thread, as GAdwords' waiters call the form, while this UI thread
        /// handles the Invoke it makes.
        /// </summary>
        private static void OnWorkerThread(Action action)
        {
            Task task = Task.Run(action);
            while (!task.IsCompleted)
            {
                // Pumping messages lets the form's Invoke from the worker run here; without it
                // both threads would wait on each other.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Rethrows any exception from action, wrapped in an AggregateException.
            task.Wait();
        }

        [Fact]
        public void ShowCaptchaShowsAndHidesTheCaptchaArea()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Bitmap captcha = new Bitmap(200, 70);
                OnWorkerThread(delegate { form.ShowCaptcha(captcha); });
                Assert.True(Find(form, "m_captchaPanel").Visible);
                Assert.Same(captcha, ((PictureBox)Find(form, "m_captchaPicture")).Image);

                // On the UI thread InvokeRequired is false, so the update runs directly.
                form.ShowCaptcha(null);
                Assert.False(Find(form, "m_captchaPanel").Visible);
                form.Close();
            }
        }

        [Fact]
        public void SearchDisablesInputsAndResultHandlerFillsGridAndEnablesThem()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Find(form, "m_keywordText").Text = "garden tools";
                ((Button)Find(form, "m_searchButton")).PerformClick();
                Assert.All(Inputs, name => Assert.False(Find(form, name).Enabled));
                Assert.True(Application.UseWaitCursor);

                // The first row has only TH cells, so it gives no TD match and is skipped. SPAN
                // tags are stripped, and Singleline lets a row span the CRLF. The result is 2 rows
                // of 3 columns, with &amp; decoded to &.
                string html = "<TABLE><TBODY><TR><TH>Keyword</TH><TH>Competition</TH></TR>"
                    + "<TR class=\"row\"><TD><SPAN>garden tools</SPAN></TD><TD>Low</TD><TD>1,000</TD></TR>"
                    + "<TR>\r\n<TD>tools &amp; more</TD><TD>High</TD><TD>880</TD></TR></TBODY></TABLE>";
                OnWorkerThread(delegate { form.ShowResults(html); });

                DataGridView grid = (DataGridView)Find(form, "m_resultsGrid");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(new object[] { "garden tools", "Low", "1,000" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(new object[] { "tools & more", "High", "880" }, grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.All(Inputs, name => Assert.True(Find(form, name).Enabled));
                // ShowResults clears this application-wide flag, which the click had set.
                Assert.False(Application.UseWaitCursor);
                // Closing raises FormClosing, which stops the GAdwords instance made on Load.
                form.Close();
            }
        }
    }
}
