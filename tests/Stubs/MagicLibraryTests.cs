/*
 * Checks that a three-page WizardControl moves on only when its NextClick handler leaves Cancel
 * false. The captured zrusit flag drives the handler, and zmen counts SelectionChanged events.
 */
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using Xunit;

namespace AspeTests.Stubs
{
    public class MagicLibraryTests
    {
        [Fact]
        public void PruvodceJdeNaDalsiStrankuJenKdyzToNextClickNezrusi()
        {
            // The import wizards check the page in NextClick and cancel to stay on it.
            using (var form = new Form())
            {
                var wizard = new WizardControl { Dock = DockStyle.Fill };
                wizard.WizardPages.AddRange(new[] { new WizardPage(), new WizardPage(), new WizardPage() });
                form.Controls.Add(wizard);
                form.Show();
                bool zrusit = true;
                wizard.NextClick += (s, e) => e.Cancel = zrusit;
                int zmen = 0;
                wizard.SelectionChanged += (s, e) => zmen++;

                // With zrusit true the handler cancels, so the wizard stays on page 0 and no
                // selection change is counted.
                wizard.NextButton.PerformClick();
                Assert.Equal(0, wizard.SelectedIndex);

                zrusit = false;
                // Now the handler allows the move: the index becomes 1, page 1 is selected and
                // exactly one SelectionChanged has fired.
                wizard.NextButton.PerformClick();
                Assert.Equal(1, wizard.SelectedIndex);
                Assert.True(wizard.WizardPages[1].Selected);
                Assert.Equal(1, zmen);
            }
        }
    }
}
