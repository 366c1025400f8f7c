using System.ComponentModel;
using System.Windows.Forms;

namespace Gui.Wizard
{
	/// <summary>
	/// One page of a Wizard; on a design surface it gets the Remove Page verb.
	/// </summary>
	[Designer(typeof(WizardPageDesigner))]
	public class WizardPage : Panel
	{
	}
}
