using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace KeywordAnalyzer
{
    /// <summary>
    /// The main window: the search inputs, the captcha with its answer box, the result grid and the
    /// browser that GAdwords drives. GAdwords calls ShowCaptcha, EnableFormControls and the result
    /// handler from waiter threads too, so each marshals itself to the UI thread.
    /// </summary>
    public partial class Form1 : Form
    {
        public bool m_stopThread = false;
        public CaptchaState m_captchaState = CaptchaState.None;
        private GAdwords m_adwords;

        public Form1()
        {
            InitializeComponent();
            m_matchTypeCombo.SelectedIndex = 0;
        }

        public static string GetDebugTrace(Exception e)
        {
            return e.ToString();
        }

        /// <summary>
        /// GAdwords marshals through the browser, so it is created once the handles exist.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            m_adwords = new GAdwords(m_browser, this);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_adwords.Stop();
        }

        private void m_searchButton_Click(object sender, EventArgs e)
        {
            EnableFormControls(false);
            Application.UseWaitCursor = true;
            m_adwords.ExternalKeywordData(m_keywordText.Text, m_countryText.Text, m_captchaText.Text,
                (string)m_matchTypeCombo.SelectedItem, m_allIdeasCheck.Checked, new GAdwords.ResponseHandler(ShowResults));
        }

        delegate void ShowCaptchaCallback(Image img);
        /// <summary>
        /// Shows the captcha with an empty answer box; null hides the captcha area.
        /// </summary>
        public void ShowCaptcha(Image img)
        {
            if (InvokeRequired)
            {
                ShowCaptchaCallback d = new ShowCaptchaCallback(ShowCaptcha);
                Invoke(d, new object[] { img });
            }
            else
            {
                m_captchaPicture.Image = img;
                m_captchaText.Text = "";
                m_captchaPanel.Visible = img != null;
            }
        }

        delegate void EnableFormControlsCallback(bool enable);
        public void EnableFormControls(bool enable)
        {
            if (InvokeRequired)
            {
                EnableFormControlsCallback d = new EnableFormControlsCallback(EnableFormControls);
                Invoke(d, new object[] { enable });
            }
            else
            {
                m_keywordText.Enabled = enable;
                m_countryText.Enabled = enable;
                m_matchTypeCombo.Enabled = enable;
                m_allIdeasCheck.Enabled = enable;
                m_captchaText.Enabled = enable;
                m_searchButton.Enabled = enable;
            }
        }

        delegate void ShowResultsCallback(string html);
        /// <summary>
        /// The handler given to GAdwords: each row of the result tables' HTML becomes a grid row,
        /// one cell's text to a column, and the form is enabled again.
        /// </summary>
        public void ShowResults(string html)
        {
            if (InvokeRequired)
            {
                ShowResultsCallback d = new ShowResultsCallback(ShowResults);
                Invoke(d, new object[] { html });
            }
            else
            {
                m_resultsGrid.Rows.Clear();
                RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
                foreach (Match row in Regex.Matches(html, @"<tr\b.*?</tr>", options))
                {
                    MatchCollection cells = Regex.Matches(row.Value, @"<td\b[^>]*>(.*?)</td>", options);
                    if (cells.Count == 0)
                    {
                        continue;
                    }
                    while (m_resultsGrid.Columns.Count < cells.Count)
                    {
                        m_resultsGrid.Columns.Add("Column" + m_resultsGrid.Columns.Count, "");
                    }
                    string[] values = new string[cells.Count];
                    for (int i = 0; i < cells.Count; i++)
                    {
                        values[i] = HttpUtility.HtmlDecode(Regex.Replace(cells[i].Groups[1].Value, "<[^>]*>", "")).Trim();
                    }
                    m_resultsGrid.Rows.Add(values);
                }
                EnableFormControls(true);
                Application.UseWaitCursor = false;
            }
        }
    }
}
