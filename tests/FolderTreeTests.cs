/*
 * Tests step three, where the source folder is shown as a tree of .doc files that can be ticked.
 * The constructor builds a small folder with two .doc files, a .txt file and a subfolder, then
 * moves through step two with that path and waits for the tree's single root node. Names sorts the
 * child texts, so the asserts do not depend on the order of nodes. The tests cover filling nodes
 * on expand and the warning when no ticked file can be found.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DOCXMigrator.Tests
{
    public class FolderTreeTests : IDisposable
    {
        private readonly string source = Path.Combine(Path.GetTempPath(), "docx-migrator-tree-" + Guid.NewGuid().ToString("N"));
        private readonly Wizard wizard = new Wizard();

        public FolderTreeTests()
        {
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            // notes.txt is created so the later asserts show that only .doc files and folders
            // appear.
            foreach (string name in new[] { "a.doc", "b.doc", "notes.txt", Path.Combine("sub", "c.doc") })
                File.WriteAllText(Path.Combine(source, name), name);

            wizard.Click("btnNext");
            wizard.Get<TextBox>("tbPathSource").Text = source;
            wizard.Click("btnNext");
            // The wait pumps messages until the root exists rather than expecting the tree to be
            // full when Click returns.
            wizard.WaitFor(() => wizard.Get<TreeView>("tvFolders").Nodes.Count == 1);
        }

        private static string[] Names(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void StepThreeShowsTheSourceFolderAndLoadsItsDocFilesOnExpanding()
        {
            // Back and Next again before the tree is built: currentStep is set as Back sets it.
            wizard.Click("btnBack", DialogResult.Yes);
            wizard.Click("btnNext");
            wizard.Set("currentStep", 2);
            wizard.Click("btnNext");
            wizard.WaitFor(() => wizard.Get<TreeView>("tvFolders").Nodes.Count == 1);

            TreeNode machine = wizard.Get<TreeView>("tvFolders").Nodes[0];
            // The root carries the machine name and holds the source folder as its only child.
            Assert.Equal(Environment.MachineName, machine.Text);
            TreeNode folder = Assert.Single(machine.Nodes.Cast<TreeNode>());
            Assert.Equal(source, folder.Text);

            // Expand raises BeforeExpand, which the designer wires to tvFolders_BeforeExpand, and
            // the folder's children are loaded at that point.
            folder.Expand();
            Assert.Equal(new[] { "a.doc", "b.doc", "sub" }, Names(folder));

            TreeNode sub = folder.Nodes.Cast<TreeNode>().Single(n => n.Text == "sub");
            sub.Expand();
            Assert.Equal(new[] { "c.doc" }, Names(sub));
            // A file node keeps its full path in Tag, while its Text holds only the name.
            Assert.Equal(Path.Combine(source, "sub", "c.doc"), sub.Nodes[0].Tag);
        }

        [Fact]
        public void NextWithNoFileThatCanBeFoundWarnsAndStaysOnStepThree()
        {
            // Next with nothing ticked raises one box.
            wizard.Click("btnNext");
            Assert.Equal(1, wizard.Boxes);

            // The ticked file's path is composed from the hidden strings, so here it is never found.
            TreeNode folder = wizard.Get<TreeView>("tvFolders").Nodes[0].Nodes[0];
            folder.Expand();
            folder.Nodes.Cast<TreeNode>().Single(n => n.Text == "a.doc").Checked = true;
            wizard.Click("btnNext");
            // A second box is raised, and the step and the visible tree both show the wizard
            // stayed on step three.
            Assert.Equal(2, wizard.Boxes);
            Assert.Equal(3, wizard.Get<int>("currentStep"));
            Assert.True(wizard.Get<TreeView>("tvFolders").Visible);
        }

        public void Dispose()
        {
            wizard.Dispose();
            Directory.Delete(source, true);
        }
    }
}
