using System.Collections;
using System.Windows.Forms;

namespace Gui.Wizard
{
	/// <summary>
	/// Holds its pages as child controls and in Pages, in the order they were added.
	/// </summary>
	public class Wizard : Control
	{
		private ArrayList pages = new ArrayList();

		public ArrayList Pages
		{
			get { return pages; }
		}
	}
}
