/*
 * Drives the whole archive-to-store conversion through the windows. Convert writes an archive,
 * opens it in a main window, opens the SaveData dialog from the convert button, points it at a
 * fresh output folder, lets the test change options, presses Convert and waits for the status
 * label. It then reads the written store file as text, and the tests search that text for folder
 * names, subjects and tab-separated folder classes. Ui.MessageBoxes records message box texts, so
 * success and failure messages can be asserted without a user present.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GardeLin.Tests
{
    public class ConvertDialogTests
    {
        /// <summary>
        /// Opens the archive in a new main window, opens the convert dialog from its Convert
        /// button, runs the script on the dialog, presses Convert and waits for "Completed!".
        /// Returns the PST stand-in file the conversion wrote.
        /// </summary>
        private static string Convert(OlmArchive archive, Action<SaveData> script)
        {
            string output = OlmArchive.TempFolder();
            using (Ui.MessageBoxes messages = new Ui.MessageBoxes())
            using (Form1 form = Ui.OpenArchives(archive.Write(Path.Combine(OlmArchive.TempFolder(), "box.olm"))))
            {
                // Clicking the toolbar button opens the dialog, and the lambda runs against that
                // open dialog.
                Ui.OnDialog<SaveData>(() => Ui.Get<ToolStripButton>(form, "convertButton").PerformClick(), dialog =>
                {
                    // What the Browse button leaves: the chosen folder, ending in a backslash.
                    Ui.Set(dialog, "outputFolder", output + "\\");
                    script(dialog);
                    Ui.Get<Button>(dialog, "exportButton").PerformClick();
                    // Waits while messages are pumped, until the status label reads Completed!;
                    // the asserts after it depend on the conversion having finished.
                    Ui.Pump(() => Ui.Get<Label>(dialog, "statusLabel").Text == "Completed!");
                });
                Assert.Contains(messages.Texts, m => m.Contains("Completed!"));
            }
            // The store file name is the archive's name, box, followed by _OLMtoPSTConvert.pst;
            // Single fails unless exactly one such file exists.
            return File.ReadAllText(Directory.GetFiles(output, "box_OLMtoPSTConvert.pst").Single());
        }

        [Fact]
        public void AConversionHoldsTheArchivesFoldersAndItems()
        {
            string pst = Convert(Samples.Standard(), dialog => { });
            // Folder names and item titles from the standard sample, covering mail, contacts,
            // appointments, tasks and notes.
            foreach (string text in new[] { "Local", "Address Book", "Calendar", "Tasks", "Notes", "Q1 report", "Lunch", "Re: Lunch", "Jane Doe", "Max Roe", "Budget review", "Send invoice", "Office" })
            {
                Assert.Contains(text, pst);
            }
            // The store's standard folders carry their own kinds.
            Assert.Contains("IPF.Note\tdeleted items", pst);
            // Folder lines hold the class and the folder name separated by a tab.
            Assert.Contains("IPF.Task\ttask", pst);
        }

        [Fact]
        public void EveryTaskOfAListLongerThanTheFolderIsConverted()
        {
            // Five task records in a single Tasks.xml file; the test expects the fifth one to
            // reach the output as well.
            OlmArchive archive = new OlmArchive().Add("Local/Tasks/Tasks.xml", OlmArchive.Part("tasks", "task",
                Enumerable.Range(1, 5).Select(i => OlmArchive.Field("OPFTaskCopyName", "Task " + i)).ToArray()));
            Assert.Contains("Task 5", Convert(archive, dialog => { }));
        }

        [Fact]
        public void AFailedConversionIsShownAndTheDialogCanBeUsedAgain()
        {
            using (Ui.MessageBoxes messages = new Ui.MessageBoxes())
            using (Form1 form = Ui.OpenArchives(Samples.Standard().Write(Path.Combine(OlmArchive.TempFolder(), "box.olm"))))
            {
                Ui.OnDialog<SaveData>(() => Ui.Get<ToolStripButton>(form, "convertButton").PerformClick(), dialog =>
                {
                    // A destination folder that is gone by the time Convert is pressed.
                    Ui.Set(dialog, "outputFolder", Path.Combine(OlmArchive.TempFolder(), "gone") + "\\");
                    Button convert = Ui.Get<Button>(dialog, "exportButton");
                    convert.PerformClick();
                    // Waits for a message box whose text mentions the missing folder's name.
                    Ui.Pump(() => messages.Texts.Any(m => m.Contains("gone")));
                    // After the failure the Convert button is enabled again, so the dialog can be
                    // used once more.
                    Assert.True(convert.Enabled);
                });
            }
        }

        [Fact]
        public void TheDateFilterLeavesOutAMailOutsideTheRange()
        {
            string pst = Convert(Samples.Standard(), dialog =>
            {
                Ui.Get<CheckBox>(dialog, "filterByDateCheckBox").Checked = true;
                // The range is set so that, going by the asserts, the Lunch mail falls inside it
                // and the Q1 report falls outside it.
                Ui.Get<DateTimePicker>(dialog, "fromDatePicker").Value = new DateTime(2019, 5, 1);
                Ui.Get<DateTimePicker>(dialog, "toDatePicker").Value = new DateTime(2019, 6, 1);
            });
            Assert.DoesNotContain("Q1 report", pst);
            Assert.Contains("Lunch", pst);
        }

        [Fact]
        public void TrialModeStopsEachListAfter30Items()
        {
            OlmArchive archive = new OlmArchive();
            for (int i = 0; i < 35; i++)
            {
                // Two-digit numbers make name order agree with index order, so the first 30 items
                // are the same whichever of the two orders the conversion follows.
                archive.Mail("Inbox", i, "Mail " + i.ToString("00"), "2019-03-04T10:11:12", "Body");
            }
            string pst = Convert(archive, dialog => { });
            Assert.Contains("Mail 29", pst);
            Assert.DoesNotContain("Mail 30", pst);
        }

        [Fact]
        public void AnUncheckedFolderIsLeftOut()
        {
            string pst = Convert(Samples.Standard(), dialog =>
            {
                // Tree node keys are full paths ending in a backslash; Find searches all levels,
                // and Single fails unless exactly one node has that key.
                Ui.Get<TreeView>(dialog, "folderTree").Nodes.Find("Local\\Sent Items\\", true).Single().Checked = false;
            });
            Assert.DoesNotContain("Re: Lunch", pst);
            Assert.Contains("Q1 report", pst);
        }

        [Fact]
        public void ChoosingAnOptionNarrowsTheExportToThatData()
        {
            string pst = Convert(Samples.Standard(), dialog =>
            {
                ListView options = Ui.Get<BrightIdeasSoftware.FastObjectListView>(dialog, "exportOptionListView");
                // Clears the default selection first, so only the contact option stays selected.
                options.SelectedItems.Clear();
                // The second option, "Contact"; the option list's cells show its hidden column keys.
                options.Items[1].Selected = true;
            });
            Assert.Contains("Jane Doe", pst);
            Assert.DoesNotContain("Q1 report", pst);
            Assert.DoesNotContain("Budget review", pst);
        }
    }
}
