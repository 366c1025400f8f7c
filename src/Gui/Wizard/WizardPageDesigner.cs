/*
 * Adds a "Remove Page" designer verb to a wizard page. When the page's parent is a Wizard, the
 * verb takes the page out of both the wizard's Pages list and its Controls collection, wrapped in
 * change notifications on the wizard, and then destroys the page through the designer host.
 * Otherwise it disposes the page, wrapped in notifications on the page itself.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Gui.Wizard
{
	public class WizardPageDesigner: ParentControlDesigner
	{
		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection verbs = new DesignerVerbCollection();
				verbs.Add(new DesignerVerb("Remove Page", new EventHandler(handleRemovePage)));
				return verbs;
			}
		}

		private void handleRemovePage(Object sender, EventArgs e) 
		{
			WizardPage page = this.Control as WizardPage;
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			IComponentChangeService ccs = (IComponentChangeService)GetService(typeof(IComponentChangeService));

			// Every step runs inside one designer transaction, so the designer can undo the whole
			// removal as a single action.
			DesignerTransaction transaction = host.CreateTransaction("Remove Page");
			if (page.Parent is Wizard)
			{
				Wizard wizard = page.Parent as Wizard;
				ccs.OnComponentChanging(wizard, null);
				wizard.Pages.Remove(page);
				wizard.Controls.Remove(page);
				ccs.OnComponentChanged(wizard, null, null, null);
				host.DestroyComponent(page);
			}
			else
			{
				ccs.OnComponentChanging(page, null);
				page.Dispose();
				ccs.OnComponentChanged(page, null, null, null);
			}
			transaction.Commit();
		}
	}
}
