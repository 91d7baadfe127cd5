/*
 * Tests step four of the wizard, where the chosen .doc files are converted to .docx files in a
 * destination folder. EnterStepFour skips steps one to three by writing the fields step three
 * would hand on through Wizard's reflection, then calls TabConfig(4). Run clicks Next, checks that
 * Back answered Yes leaves the wizard on step four during the run, and waits until Next shows its
 * idle text again. The first test needs `soffice` on the PATH to make real .doc input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DOCXMigrator.Tests
{
    public class ConversionTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, and xUnit builds a new instance for
        /// each test, so every test gets its own folders.
        /// </summary>
        private readonly string source = Path.Combine(Path.GetTempPath(), "docx-migrator-source-" + Guid.NewGuid().ToString("N"));
        private readonly string destination = Path.Combine(Path.GetTempPath(), "docx-migrator-destination-" + Guid.NewGuid().ToString("N"));
        private readonly Wizard wizard = new Wizard();

        /// <summary>Sets what step 3 hands on, then enters step 4 as the wizard does.</summary>
        private void EnterStepFour(params string[] files)
        {
            // These fields must be set before TabConfig runs, because the first test reads
            // cboInputListFolder straight after it and expects it to be filled from the same
            // paths.
            wizard.Set("currentStep", 4);
            wizard.Set("strSourceDirectory", source);
            wizard.Set("ListSelectedPath", new List<string>(files));
            // The same paths go in as an ArrayList here and as a List<string> above; SetValue
            // throws ArgumentException if the value's type does not fit the field.
            wizard.Set("srcDocFiles", new ArrayList(files));
            wizard.Call("TabConfig", 4);
        }

        private void Run()
        {
            wizard.Click("btnNext");
            // This is checked right after the click, so Next must show its busy text before the
            // conversion ends.
            Assert.Equal(EncodedStrings.Decode(772), wizard.Get<Button>("btnNext").Text);
            // Back is not taken while the files are converted.
            wizard.Click("btnBack", DialogResult.Yes);
            Assert.Equal(4, wizard.Get<int>("currentStep"));
            // Id 500 is also the text Next keeps in the second test when no run starts, so it
            // marks the idle state.
            wizard.WaitFor(() => wizard.Get<Button>("btnNext").Text == EncodedStrings.Decode(500));
        }

        [Fact]
        public void NextConvertsTheChosenFilesIntoTheDestination()
        {
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            foreach (string name in new[] { "first", "second", "third" })
                File.WriteAllText(Path.Combine(source, name + ".txt"), "Text of " + name);
            // The working directory is the source folder, so the bare file names resolve and three
            // .doc files land beside the .txt files.
            Process soffice = Process.Start(new ProcessStartInfo("soffice",
                "--headless --convert-to doc --outdir \"" + source + "\" first.txt second.txt third.txt") { UseShellExecute = false, WorkingDirectory = source });
            soffice.WaitForExit();
            // Nesting one input shows that the folder layout is kept, so the expected output is
            // sub/second.docx.
            File.Move(Path.Combine(source, "second.doc"), Path.Combine(source, "sub", "second.doc"));

            EnterStepFour(Path.Combine(source, "first.doc"), Path.Combine(source, "sub", "second.doc"), Path.Combine(source, "third.doc"));
            // Three files in two folders give two entries: first.doc and third.doc share the
            // source folder, which is listed once.
            Assert.Equal(new object[] { source, Path.Combine(source, "sub") }, wizard.Get<ComboBox>("cboInputListFolder").Items.Cast<object>());
            wizard.Get<TextBox>("tbPathDestination").Text = destination;
            Run();

            // Each pair holds an output path relative to the destination and the word its text
            // must contain.
            foreach (string[] output in new[] { new[] { "first.docx", "first" }, new[] { Path.Combine("sub", "second.docx"), "second" }, new[] { "third.docx", "third" } })
            {
                // A .docx is a zip archive whose body text sits in word/document.xml.
                using (ZipArchive document = ZipFile.OpenRead(Path.Combine(destination, output[0])))
                using (StreamReader body = new StreamReader(document.GetEntry("word/document.xml").Open()))
                    Assert.Contains("Text of " + output[1], body.ReadToEnd());
            }
            // The value is 3, one for each converted file.
            Assert.Equal(3, wizard.Get<ProgressBar>("progressBar").Value);
            Assert.True(wizard.Get<Button>("btnExit").Enabled);
            Assert.True(wizard.Get<Button>("btnBack").Enabled);
            Assert.Equal(0, wizard.Boxes);
        }

        [Fact]
        public void ARunNeedsADestinationAndLeavesAnExistingOutputAsItWas()
        {
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(destination);
            File.WriteAllText(Path.Combine(source, "old.doc"), "not converted again");
            File.WriteAllText(Path.Combine(destination, "old.docx"), "converted before");
            EnterStepFour(Path.Combine(source, "old.doc"));

            // The destination is still empty here, so one box is expected and Next keeps its idle
            // text, showing that no run began.
            wizard.Click("btnNext");
            Assert.Equal(1, wizard.Boxes);
            Assert.Equal(EncodedStrings.Decode(500), wizard.Get<Button>("btnNext").Text);

            wizard.Get<TextBox>("tbPathDestination").Text = destination;
            Run();
            // old.docx still holds its earlier text, so an output that already exists is not
            // written over.
            Assert.Equal("converted before", File.ReadAllText(Path.Combine(destination, "old.docx")));
        }

        public void Dispose()
        {
            wizard.Dispose();
            foreach (string folder in new[] { source, destination })
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }
}
