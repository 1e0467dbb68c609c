/*
 * Checks the license management window as it is built: a title made of a fixed caption, the
 * program name and its version, exactly two Panel controls, and one MenuStrip holding the help
 * item.
 */
using System.Windows.Forms;
using Xunit;

namespace QUAVIVIA.Tests
{
    public class ProgramStartTests
    {
        [Fact]
        public void TheStartsWindowHasItsTwoPanelsHelpMenuAndTitle()
        {
            using License.LicenseManagementForm form = new License.LicenseManagementForm();

            Assert.Equal("QUAVIVIA License Management - QUAVIVIA.Licensing " + ExecutingProgram.ProgramVersion, form.Text);
            // Only the form's direct child controls are counted; panels nested deeper do not
            // count.
            Assert.Equal(2, form.Controls.OfType<Panel>().Count());
            MenuStrip menu = Ui.All<MenuStrip>(form).Single();
            Assert.Contains(menu.Items.Cast<ToolStripItem>(), i => i.Name == CommonFilenamesAndControlInfo.quaviviaHelpToolStripMenuItem);
        }
    }
}
