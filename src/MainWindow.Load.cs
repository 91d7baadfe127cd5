/*
 * Prepares a timestamped working directory under the temp path, then validates the environment and
 * starts the wizard.
 */
using System;
using System.IO;

namespace DOCXMigrator
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        private void MainWindow_Load(
            object sender,
            EventArgs e
        )
        {
            // Set first so the temp path remains if building the timestamped path fails.
            strWorkingDirectory = Path.GetTempPath();
            try
            {
                string timestamp = DateTime.Now.ToString(EncodedStrings.Decode(1159));
                strWorkingDirectory =
                    (
                        strWorkingDirectory
                        + EncodedStrings.Decode(1192)
                    + EncodedStrings.Decode(1221)
                    + timestamp
                    );
                try
                {
                    if (!(Directory.Exists(strWorkingDirectory)))
                    {
                        Directory.CreateDirectory(
                            strWorkingDirectory
                        );
                    }
                    else
                    {
                        // An existing folder is deleted recursively and recreated, so the run
                        // starts empty.
                        Directory.Delete(strWorkingDirectory, true);
                        Directory.CreateDirectory(strWorkingDirectory);
                    }
                }
                catch { }
                // Appended after creation, so the suffix never takes part in the directory calls.
                strWorkingDirectory +=
                    EncodedStrings.Decode(1156);
            }
            catch { }

            // Reached even when setup fails, because both catch blocks swallow errors.
            ValidateEnvironment();
            InitializeWizard();
        }
    }
}
