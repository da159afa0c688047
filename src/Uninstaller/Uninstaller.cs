/*
 * Deletes a plugin's two install folders, one under the 32-bit Program Files common files and one
 * under the roaming application-data profile, after checking that the host process is not running.
 * It then reports the result in a message box, and any exception along the way is shown in an
 * error dialog instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

internal static class Uninstaller
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        try
        {
            // Stops before deleting anything while a process with this name exists; the thrown
            // message becomes the dialog text in the catch block.
            if (Process.GetProcessesByName("Illustrator").Length > 0)
            {
                throw new InvalidOperationException("Adobe Illustrator is still running. Please fully exit Illustrator, then run this uninstaller again.");
            }

            string x86Programs = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            string commonFiles = Path.Combine(x86Programs, "Common Files", "Adobe", "CEP", "extensions", "AI-CMF-Pantone-CEP");
            string extensionFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Adobe", "CEP", "extensions", "com.belreno.ai-cmf-pantone");

            // Counts the folders deleted: 0 selects the not-found message, while 1 or 2 selects
            // the removed message.
            int removed = 0;
            if (Directory.Exists(commonFiles))
            {
                // Deletes recursively, including all contents; if the second delete throws, the
                // first folder stays deleted and the error dialog is shown.
                Directory.Delete(commonFiles, true);
                removed += 1;
            }
            if (Directory.Exists(extensionFolder))
            {
                Directory.Delete(extensionFolder, true);
                removed += 1;
            }

            string message = removed > 0 ? "The PANTONE ColorBoard plugin has been removed from this computer." : "No PANTONE ColorBoard plugin folder was found. The plugin may already be removed.";
            MessageBox.Show(message + "\r\n\r\nPlease restart Adobe Illustrator before checking the Extensions panel.", "PANTONE ColorBoard Uninstall", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception ex)
        {
            MessageBox.Show("The plugin could not be removed.\r\n\r\n" + ex.Message, "PANTONE ColorBoard Uninstall", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // A nonzero exit code lets a calling script detect failure; the success path leaves it
            // at 0.
            Environment.ExitCode = 1;
        }
    }
}
