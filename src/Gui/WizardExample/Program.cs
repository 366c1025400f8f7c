using System;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Gui.Wizard.Example
{
	/// <summary>
	/// Does a designer host's part: puts a wizard with two pages on a design surface, removes the
	/// second page through its designer's Remove Page verb and prints the pages left.
	/// </summary>
	class Program
	{
		[STAThread]
		static void Main()
		{
			DesignSurface surface = new DesignSurface(typeof(Form));
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			Wizard wizard = (Wizard)host.CreateComponent(typeof(Wizard), "wizard");
			foreach (string name in new string[] { "welcomePage", "finishPage" })
			{
				WizardPage page = (WizardPage)host.CreateComponent(typeof(WizardPage), name);
				wizard.Pages.Add(page);
				wizard.Controls.Add(page);
			}

			DesignerVerbCollection verbs = host.GetDesigner((WizardPage)wizard.Pages[1]).Verbs;
			Console.WriteLine("Invoking " + verbs[0].Text + " on finishPage");
			verbs[0].Invoke();

			foreach (WizardPage page in wizard.Pages)
			{
				Console.WriteLine("Page left: " + page.Site.Name);
			}
		}
	}
}
