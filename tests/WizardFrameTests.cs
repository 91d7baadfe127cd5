/*
 * Tests the wizard's frame: the state at start, moving from step one to step two, the confirmation
 * on Back, and Exit. Each test opens its own Wizard inside a using block, so its window and timer
 * are disposed at the end. Expected texts come from EncodedStrings ids, so the asserts hold
 * whatever text those ids stand for.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DOCXMigrator.Tests
{
    public class WizardFrameTests
    {
        [Fact]
        public void StartsOnStepOneAsAnUnregisteredCopyWithAnEmptyWorkingFolder()
        {
            // The working folder is built from three ids under the temp folder, and a leftover
            // file is put in it so the test can check that start-up empties it.
            string folder = Path.Combine(Path.GetTempPath(), EncodedStrings.Decode(1192) + EncodedStrings.Decode(1221) + EncodedStrings.Decode(1159));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "left.docx"), "from an earlier run");

            using (Wizard wizard = new Wizard())
            {
                Assert.True(wizard.Get<RichTextBox>("lblAppInfo").Visible);
                Assert.Equal(EncodedStrings.Decode(157), wizard.Window.Text);
                // The stored working directory is that folder followed by one more id.
                Assert.Equal(folder + EncodedStrings.Decode(1156), wizard.Get<string>("strWorkingDirectory"));
                Assert.Empty(Directory.GetFileSystemEntries(folder));
                Assert.Equal(0, wizard.Boxes);
            }
        }

        [Fact]
        public void NextGoesToStepTwoAndWantsASourcePath()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Click("btnNext");
                Assert.True(wizard.Get<TextBox>("tbPathSource").Visible);
                Assert.False(wizard.Get<RichTextBox>("lblAppInfo").Visible);

                // Next with an empty source path raises one box and leaves currentStep at 2.
                wizard.Click("btnNext");
                Assert.Equal(1, wizard.Boxes);
                Assert.Equal(2, wizard.Get<int>("currentStep"));
                Assert.True(wizard.Get<TextBox>("tbPathSource").Visible);
            }
        }

        [Fact]
        public void BackAsksFirstAndOnlyYesGoesBack()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Click("btnNext");
                // Answering No counts a box but keeps step two on screen.
                wizard.Click("btnBack", DialogResult.No);
                Assert.Equal(1, wizard.Boxes);
                Assert.True(wizard.Get<TextBox>("tbPathSource").Visible);

                wizard.Click("btnBack", DialogResult.Yes);
                Assert.Equal(2, wizard.Boxes);
                Assert.True(wizard.Get<RichTextBox>("lblAppInfo").Visible);
                Assert.False(wizard.Get<TextBox>("tbPathSource").Visible);
            }
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Click("btnExit");
                // IsDisposed is already true right after the click, so Exit closes the window
                // before PerformClick returns.
                Assert.True(wizard.Window.IsDisposed);
            }
        }
    }
}
