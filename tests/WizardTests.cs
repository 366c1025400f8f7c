/*
 * Runs the WizardPage designer's "Remove Page" verb inside a DesignSurface hosting a Form. A page
 * inside a wizard must leave both the wizard's Pages and Controls and the host's container. A page
 * that belongs to no wizard must end up disposed.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using Gui.Wizard;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Does a designer host's part, as the example does, through a DesignSurface.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// The verb is taken by position, and its text is checked so a change in verb order fails
        /// here plainly.
        /// </summary>
        private static void RemovePage(IDesignerHost host, WizardPage page)
        {
            DesignerVerb verb = host.GetDesigner(page).Verbs[0];
            Assert.Equal("Remove Page", verb.Text);
            verb.Invoke();
        }

        [Fact]
        public void RemovePageTakesThePageOutOfWizardAndHost()
        {
            using (DesignSurface surface = new DesignSurface(typeof(Form)))
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                Wizard wizard = (Wizard)host.CreateComponent(typeof(Wizard));
                WizardPage first = (WizardPage)host.CreateComponent(typeof(WizardPage));
                WizardPage second = (WizardPage)host.CreateComponent(typeof(WizardPage));
                // Each page goes into both Pages and Controls, since the removal is checked
                // against both.
                foreach (WizardPage page in new[] { first, second })
                {
                    wizard.Pages.Add(page);
                    wizard.Controls.Add(page);
                }

                RemovePage(host, second);

                Assert.Equal(new object[] { first }, wizard.Pages.ToArray());
                Assert.Equal(new Control[] { first }, wizard.Controls.Cast<Control>());
                IComponent[] components = host.Container.Components.Cast<IComponent>().ToArray();
                Assert.Contains(first, components);
                Assert.DoesNotContain(second, components);
            }
        }

        [Fact]
        public void RemovePageDisposesAPageOutsideAWizard()
        {
            using (DesignSurface surface = new DesignSurface(typeof(Form)))
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                WizardPage page = (WizardPage)host.CreateComponent(typeof(WizardPage));

                RemovePage(host, page);

                Assert.True(page.IsDisposed);
            }
        }
    }
}
