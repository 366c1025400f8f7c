using System;
using System.Drawing;
using System.Windows.Forms;

namespace KeywordAnalyzer
{
    static class Program
    {
        /// <summary>
        /// The main window opens only once the licence check passes, either with the activation
        /// already stored or with one made in the activation dialog.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Security security = new Security("Keyword Examiner");
            if (security.CheckLicense() || Activate(security))
            {
                Application.Run(new Form1());
            }
        }

        /// <summary>
        /// Shows the activation dialog. OK closes it only when ActivateApplication accepts the
        /// entries; otherwise it stays open after ActivateApplication's message.
        /// </summary>
        static bool Activate(Security security)
        {
            Form dialog = new Form();
            dialog.Text = "Activate Keyword Examiner";
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.ClientSize = new Size(330, 125);
            TextBox name = AddField(dialog, "Name", 0);
            TextBox email = AddField(dialog, "E-mail", 1);
            TextBox key = AddField(dialog, "License key", 2);

            Button ok = new Button();
            ok.Text = "OK";
            ok.Location = new Point(160, 92);
            ok.Click += delegate
            {
                if (security.ActivateApplication(name.Text, email.Text, key.Text))
                {
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Location = new Point(245, 92);
            cancel.DialogResult = DialogResult.Cancel;
            dialog.Controls.Add(ok);
            dialog.Controls.Add(cancel);
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            return dialog.ShowDialog() == DialogResult.OK;
        }

        static TextBox AddField(Form dialog, string label, int row)
        {
            Label caption = new Label();
            caption.Text = label;
            caption.Location = new Point(12, 15 + row * 26);
            caption.AutoSize = true;
            TextBox box = new TextBox();
            box.Location = new Point(90, 12 + row * 26);
            box.Width = 230;
            dialog.Controls.Add(caption);
            dialog.Controls.Add(box);
            return box;
        }
    }
}
