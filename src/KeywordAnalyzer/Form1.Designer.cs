namespace KeywordAnalyzer
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_keywordLabel = new System.Windows.Forms.Label();
            this.m_keywordText = new System.Windows.Forms.TextBox();
            this.m_countryLabel = new System.Windows.Forms.Label();
            this.m_countryText = new System.Windows.Forms.TextBox();
            this.m_matchTypeLabel = new System.Windows.Forms.Label();
            this.m_matchTypeCombo = new System.Windows.Forms.ComboBox();
            this.m_allIdeasCheck = new System.Windows.Forms.CheckBox();
            this.m_searchButton = new System.Windows.Forms.Button();
            this.m_captchaPanel = new System.Windows.Forms.Panel();
            this.m_captchaPicture = new System.Windows.Forms.PictureBox();
            this.m_captchaLabel = new System.Windows.Forms.Label();
            this.m_captchaText = new System.Windows.Forms.TextBox();
            this.m_resultsGrid = new System.Windows.Forms.DataGridView();
            this.m_browser = new System.Windows.Forms.WebBrowser();
            this.m_captchaPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_captchaPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_resultsGrid)).BeginInit();
            this.SuspendLayout();
            //
            // m_keywordLabel
            //
            this.m_keywordLabel.AutoSize = true;
            this.m_keywordLabel.Location = new System.Drawing.Point(12, 15);
            this.m_keywordLabel.Name = "m_keywordLabel";
            this.m_keywordLabel.Text = "Keyword";
            //
            // m_keywordText
            //
            this.m_keywordText.Location = new System.Drawing.Point(70, 12);
            this.m_keywordText.Name = "m_keywordText";
            this.m_keywordText.Size = new System.Drawing.Size(200, 20);
            //
            // m_countryLabel
            //
            this.m_countryLabel.AutoSize = true;
            this.m_countryLabel.Location = new System.Drawing.Point(285, 15);
            this.m_countryLabel.Name = "m_countryLabel";
            this.m_countryLabel.Text = "Country (* = all)";
            //
            // m_countryText
            //
            this.m_countryText.Location = new System.Drawing.Point(390, 12);
            this.m_countryText.Name = "m_countryText";
            this.m_countryText.Size = new System.Drawing.Size(50, 20);
            this.m_countryText.Text = "*";
            //
            // m_matchTypeLabel
            //
            this.m_matchTypeLabel.AutoSize = true;
            this.m_matchTypeLabel.Location = new System.Drawing.Point(455, 15);
            this.m_matchTypeLabel.Name = "m_matchTypeLabel";
            this.m_matchTypeLabel.Text = "Match type";
            //
            // m_matchTypeCombo
            //
            this.m_matchTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_matchTypeCombo.Items.AddRange(new object[] { "BROAD", "PHRASE", "EXACT" });
            this.m_matchTypeCombo.Location = new System.Drawing.Point(525, 12);
            this.m_matchTypeCombo.Name = "m_matchTypeCombo";
            this.m_matchTypeCombo.Size = new System.Drawing.Size(90, 21);
            //
            // m_allIdeasCheck
            //
            this.m_allIdeasCheck.AutoSize = true;
            this.m_allIdeasCheck.Checked = true;
            this.m_allIdeasCheck.Location = new System.Drawing.Point(625, 14);
            this.m_allIdeasCheck.Name = "m_allIdeasCheck";
            this.m_allIdeasCheck.Text = "All ideas";
            //
            // m_searchButton
            //
            this.m_searchButton.Location = new System.Drawing.Point(700, 10);
            this.m_searchButton.Name = "m_searchButton";
            this.m_searchButton.Size = new System.Drawing.Size(72, 23);
            this.m_searchButton.Text = "Search";
            this.m_searchButton.Click += new System.EventHandler(this.m_searchButton_Click);
            //
            // m_captchaPanel
            //
            this.m_captchaPanel.Controls.Add(this.m_captchaPicture);
            this.m_captchaPanel.Controls.Add(this.m_captchaLabel);
            this.m_captchaPanel.Controls.Add(this.m_captchaText);
            this.m_captchaPanel.Location = new System.Drawing.Point(12, 40);
            this.m_captchaPanel.Name = "m_captchaPanel";
            this.m_captchaPanel.Size = new System.Drawing.Size(760, 70);
            this.m_captchaPanel.Visible = false;
            //
            // m_captchaPicture
            //
            this.m_captchaPicture.Location = new System.Drawing.Point(0, 0);
            this.m_captchaPicture.Name = "m_captchaPicture";
            this.m_captchaPicture.Size = new System.Drawing.Size(200, 70);
            this.m_captchaPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            //
            // m_captchaLabel
            //
            this.m_captchaLabel.AutoSize = true;
            this.m_captchaLabel.Location = new System.Drawing.Point(210, 5);
            this.m_captchaLabel.Name = "m_captchaLabel";
            this.m_captchaLabel.Text = "Type the characters shown, then Search again";
            //
            // m_captchaText
            //
            this.m_captchaText.Location = new System.Drawing.Point(210, 25);
            this.m_captchaText.Name = "m_captchaText";
            this.m_captchaText.Size = new System.Drawing.Size(200, 20);
            //
            // m_resultsGrid
            //
            this.m_resultsGrid.AllowUserToAddRows = false;
            this.m_resultsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_resultsGrid.ColumnHeadersVisible = false;
            this.m_resultsGrid.Location = new System.Drawing.Point(12, 116);
            this.m_resultsGrid.Name = "m_resultsGrid";
            this.m_resultsGrid.ReadOnly = true;
            this.m_resultsGrid.Size = new System.Drawing.Size(760, 200);
            //
            // m_browser
            //
            this.m_browser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_browser.Location = new System.Drawing.Point(12, 322);
            this.m_browser.Name = "m_browser";
            this.m_browser.Size = new System.Drawing.Size(760, 227);
            //
            // Form1
            //
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.m_keywordLabel);
            this.Controls.Add(this.m_keywordText);
            this.Controls.Add(this.m_countryLabel);
            this.Controls.Add(this.m_countryText);
            this.Controls.Add(this.m_matchTypeLabel);
            this.Controls.Add(this.m_matchTypeCombo);
            this.Controls.Add(this.m_allIdeasCheck);
            this.Controls.Add(this.m_searchButton);
            this.Controls.Add(this.m_captchaPanel);
            this.Controls.Add(this.m_resultsGrid);
            this.Controls.Add(this.m_browser);
            this.Name = "Form1";
            this.Text = "Keyword Examiner";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.m_captchaPanel.ResumeLayout(false);
            this.m_captchaPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_captchaPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_resultsGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_keywordLabel;
        private System.Windows.Forms.TextBox m_keywordText;
        private System.Windows.Forms.Label m_countryLabel;
        private System.Windows.Forms.TextBox m_countryText;
        private System.Windows.Forms.Label m_matchTypeLabel;
        private System.Windows.Forms.ComboBox m_matchTypeCombo;
        private System.Windows.Forms.CheckBox m_allIdeasCheck;
        private System.Windows.Forms.Button m_searchButton;
        private System.Windows.Forms.Panel m_captchaPanel;
        private System.Windows.Forms.PictureBox m_captchaPicture;
        private System.Windows.Forms.Label m_captchaLabel;
        private System.Windows.Forms.TextBox m_captchaText;
        private System.Windows.Forms.DataGridView m_resultsGrid;
        private System.Windows.Forms.WebBrowser m_browser;
    }
}
