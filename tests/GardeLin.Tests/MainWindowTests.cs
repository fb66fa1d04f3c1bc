/*
 * Runs the main window end to end with no user input. Most tests write the standard sample archive
 * to a new temp folder, open it with Ui.OpenArchives and read the form's private controls by name
 * through Ui.Get. Ui.OpenArchives drives the Open button and the load dialog, then waits for
 * ConversionComplete. Folder listings go through Ui.ListFolder, which waits until rows appear.
 * Previews wait for a page file to show up in the form's tempDirectory. Each form is disposed by
 * its using block.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GardeLin.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Each call writes the archive into its own GUID-named folder, so no two tests share or
        /// overwrite an archive file.
        /// </summary>
        private static string StandardArchive()
        {
            return Samples.Standard().Write(Path.Combine(OlmArchive.TempFolder(), "box.olm"));
        }

        [Fact]
        public void OpeningAnArchiveFillsTheTree()
        {
            string path = StandardArchive();
            using (Form1 form = Ui.OpenArchives(path))
            {
                // Single() fails unless the tree has exactly one root, whose text is the full
                // archive path, and that root must hold exactly one child.
                TreeNode root = Ui.Get<TreeView>(form, "folderTree").Nodes.Cast<TreeNode>().Single();
                Assert.Equal(path, root.Text);
                TreeNode local = root.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Local", local.Text);
                // The sequences are compared element by element, so the order of the folder nodes
                // is checked as well as their names.
                Assert.Equal(new[] { "Inbox", "Sent Items", "Address Book", "Calendar", "Tasks", "Notes" }, local.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void SelectingAMailFolderListsItsMails()
        {
            using (Form1 form = Ui.OpenArchives(StandardArchive()))
            {
                var rows = Ui.ListFolder(form, "Inbox");
                // Rows follow message numbers: message_00000 is "Q1 report" and message_00001 is
                // "Lunch". For contacts, szSubject holds the display name.
                Assert.Equal(new[] { "Q1 report", "Lunch" }, rows.Select(r => r.szSubject));
                Assert.Equal("Ann Lee", rows[0].szFrom);
                Assert.Equal(new[] { "Jane Doe", "Max Roe" }, Ui.ListFolder(form, "Address Book").Select(r => r.szSubject));
            }
        }

        [Fact]
        public void OpeningArchivesAgainEmptiesTheItemLists()
        {
            using (Form1 form = Ui.OpenArchives(StandardArchive()))
            {
                Ui.ListFolder(form, "Address Book");
                // A second archive is opened while the Address Book is listed; once that
                // conversion finishes, the item list must be empty.
                Ui.OnDialog<BrowseLoadDialog>(() => Ui.Get<ToolStripButton>(form, "openButton").PerformClick(), dialog =>
                {
                    Ui.Get<ListBox>(dialog, "fileList").Items.Add(new OlmArchive().Mail("Drafts", 0, "Draft", "2019-03-04T10:11:12", "Body").Write(Path.Combine(OlmArchive.TempFolder(), "other.olm")));
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Ui.Pump(() => Ui.Get<bool>(form, "ConversionComplete"));
                Assert.Empty(Ui.Get<ListView>(form, "fileListView2").Items);
                // The test fails if this export click throws while no items are listed.
                Ui.Get<ToolStripMenuItem>(form, "exportItemsMenuItem").PerformClick();
            }
        }

        [Fact]
        public void PreviewingAnItemWritesItsPage()
        {
            using (Form1 form = Ui.OpenArchives(StandardArchive()))
            {
                string mail = Preview(form, "Inbox", "outStr.html");
                Assert.Contains("Subject: Q1 report", mail);
                Assert.Contains("See the figures.", mail);
                // The mail's one attachment appears in the separate fileListView, by its
                // OPFAttachmentName.
                Assert.Equal("figures.csv", Ui.Get<ListView>(form, "fileListView").Items.Cast<ListViewItem>().Single().Text);
                Assert.Contains("OPFContactCopyDisplayName:\"Jane Doe\";", Preview(form, "Address Book", "All_Attributes.txt"));
                Assert.Contains("Summary: Budget review", Preview(form, "Calendar", "outStr.html"));
                Assert.Contains("Name: Send invoice", Preview(form, "Tasks", "outStr.html"));
                Assert.Contains("Door code 4711", Preview(form, "Notes", "outStr.html"));
            }
        }

        /// <summary>
        /// Lists the folder, selects its first row and returns the page text that the selection
        /// writes into the form's temp directory.
        /// </summary>
        private static string Preview(Form1 form, string folder, string page)
        {
            Ui.ListFolder(form, folder);
            string file = Path.Combine(Ui.Get<string>(form, "tempDirectory"), page);
            // The old page is deleted first, so the wait below sees the file written for this
            // selection and not one left by an earlier preview.
            File.Delete(file);
            ListView list = Ui.Get<BrightIdeasSoftware.FastObjectListView>(form, "fileListView2");
            // The selection is cleared before row 0 is selected, so a selection change still
            // happens when row 0 was already selected.
            list.SelectedItems.Clear();
            list.Items[0].Selected = true;
            Ui.Pump(() => File.Exists(file));
            return File.ReadAllText(file);
        }

        [Fact]
        public void TheTitleShowsTheTrialState()
        {
            using (Form1 form = new Form1())
            {
                // The expected texts are read from the program's own resource table by number, so
                // the test follows whatever those entries hold.
                Assert.Equal(ResourceStrings.LookupTable.GetString(7034), Ui.Get<string>(form, "licenseStatus"));
                Assert.Contains(ResourceStrings.LookupTable.GetString(22766), form.Text);
            }
        }
    }
}
