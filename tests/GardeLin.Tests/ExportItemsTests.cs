using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace GardeLin.Tests
{
    public class ExportItemsTests
    {
        /// <summary>
        /// Opens the archive, lists the folder (Inbox unless named), lets select pick rows, opens the export dialog from
        /// the item list's menu, runs the script on it, presses Start Convert and waits until it is
        /// done. Returns the destination folder.
        /// </summary>
        private static string Export(OlmArchive archive, Action<ListView> select, Action<RightExportItems> script, string folder = "Inbox")
        {
            // Each call gets a new destination folder, so calls within one test do not see each
            // other's files.
            string output = OlmArchive.TempFolder();
            using (Ui.MessageBoxes boxes = new Ui.MessageBoxes())
            using (Form1 form = Ui.OpenArchives(archive.Write(Path.Combine(OlmArchive.TempFolder(), "box.olm"))))
            {
                // Rows must exist before select runs, because it picks them by index.
                Ui.ListFolder(form, folder);
                select(Ui.Get<BrightIdeasSoftware.FastObjectListView>(form, "fileListView2"));
                Ui.OnDialog<RightExportItems>(() => Ui.Get<ToolStripMenuItem>(form, "exportItemsMenuItem").PerformClick(), dialog =>
                {
                    // What the Browse button leaves: the chosen folder, ending in a backslash.
                    Ui.Set(dialog, "destination", output + "\\");
                    script(dialog);
                    Ui.Get<Button>(dialog, "ConvertBtn").PerformClick();
                    // Waits while messages are pumped until label1 reads Processing Completed!,
                    // which is the export's end signal for this helper.
                    Ui.Pump(() => Ui.Get<Label>(dialog, "label1").Text == "Processing Completed!");
                });
                // Copied before the recorder is disposed; each call replaces the previous list.
                shown = boxes.Texts;
            }
            return output;
        }

        /// <summary>
        /// The texts of the message boxes of the last export.
        /// </summary>
        private static List<string> shown;

        /// <summary>
        /// The "I" lines of the PST stand-in file that an export wrote, by field.
        /// </summary>
        private static string[][] PstItems(string output)
        {
            return File.ReadAllText(Files(output, "*.pst").Single()).Split('\n').Where(l => l.StartsWith("I\t")).Select(l => l.Split('\t')).ToArray();
        }

        private static Action<RightExportItems> Format(string radio)
        {
            // Checks the named radio button; the same helper is used for the scope buttons as well
            // as the format buttons.
            return dialog => Ui.Get<RadioButton>(dialog, radio).Checked = true;
        }

        private static string[] Files(string folder, string pattern)
        {
            // Searches subfolders too and sorts by full path, so index-based assertions depend on
            // file names and not on file system order.
            return Directory.GetFiles(folder, pattern, SearchOption.AllDirectories).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void OnlyTheSelectedRowsAreExported()
        {
            // Adds a third Inbox mail at index 2; with rows 0 and 2 selected, only the first and
            // last mails are expected.
            OlmArchive archive = Samples.Standard().Mail("Inbox", 2, "Minutes", "2019-06-01T09:00:00", "Notes of the day.");
            string output = Export(archive, list =>
            {
                list.Items[0].Selected = true;
                list.Items[2].Selected = true;
            }, dialog =>
            {
                Format("emlRbtn")(dialog);
                Ui.Get<RadioButton>(dialog, "selectedItemsRbtn").Checked = true;
            });
            Assert.Equal(new[] { "Q1 report", "Minutes" }, Files(output, "*.eml").Select(f => MimeMessage.Load(f).Subject));
        }

        [Fact]
        public void OnlyTheChosenRecordsOfAListAreExportedEachOnce()
        {
            OlmArchive archive = new OlmArchive().Add("Local/Address Book/Contacts.xml", OlmArchive.Part("contacts", "contact",
                OlmArchive.Field("OPFContactCopyDisplayName", "Karl"), OlmArchive.Field("OPFContactCopyDisplayName", "Pia"), OlmArchive.Field("OPFContactCopyDisplayName", "Lena")));
            // Selects only the second contact record; the store file then holds exactly one item
            // line.
            string selected = File.ReadAllText(Files(Export(archive, list => list.Items[1].Selected = true, Format("selectedItemsRbtn"), "Address Book"), "box.pst").Single());
            Assert.Equal(new[] { "Pia" }, selected.Split('\n').Where(l => l.StartsWith("I\t")).Select(l => l.Split('\t')[6]));

            string msg = Export(archive, list =>
            {
                // Uses checked rows rather than selected ones; the second and third records must
                // each be written once, in list order.
                list.Items[1].Checked = true;
                list.Items[2].Checked = true;
            }, dialog =>
            {
                Format("msgButton")(dialog);
                Format("checkedItemsRbtn")(dialog);
            }, "Address Book");
            Assert.Equal(new[] { "Pia", "Lena" }, Files(msg, "*.msg").Select(f => new MsgReader.Outlook.Storage.Message(f).Subject));
        }

        [Fact]
        public void EachFormatWritesItsOwnFormat()
        {
            // With no radio button changed, the default output is the store file named after the
            // archive.
            string pst = Export(Samples.Standard(), list => { }, dialog => { });
            Assert.Contains("Q1 report", File.ReadAllText(Files(pst, "box.pst").Single()));

            string msg = Export(Samples.Standard(), list => { }, Format("msgButton"));
            using (var message = new MsgReader.Outlook.Storage.Message(Files(msg, "*.msg")[0]))
            {
                Assert.Equal("Q1 report", message.Subject);
            }

            string eml = Export(Samples.Standard(), list => { }, Format("emlRbtn"));
            // Index 1 of the sorted eml files is the second Inbox mail.
            Assert.Equal("Lunch", MimeMessage.Load(Files(eml, "*.eml")[1]).Subject);

            string mhtml = Export(Samples.Standard(), list => { }, Format("mhtmlRbtn"));
            MimeMessage page = MimeMessage.Load(Files(mhtml, "*.mhtml")[0]);
            Assert.Contains("See the figures.", page.HtmlBody);

            string html = Export(Samples.Standard(), list => { }, Format("htmlRbtn"));
            Assert.Contains("See the figures.", File.ReadAllText(Files(html, "*.html")[0]));

            string mbox = Export(Samples.Standard(), list => { }, Format("mboxButton"));
            using (FileStream stream = File.OpenRead(Files(mbox, "*.mbox").Single()))
            {
                // The mbox file holds the mails one after another, in list order.
                MimeParser parser = new MimeParser(stream, MimeFormat.Mbox);
                Assert.Equal("Q1 report", parser.ParseMessage().Subject);
                Assert.Equal("Lunch", parser.ParseMessage().Subject);
            }
        }

        [Fact]
        public void ContactListsAmongMailsKeepEveryItemInItsOwnFile()
        {
            // A contacts file sits between two Inbox mails, so the contact must get its own output
            // item at its place in the list.
            OlmArchive archive = new OlmArchive().Mail("Inbox", 0, "First", "2019-03-04T10:11:12", "A")
                .Add("Local/com.microsoft.__Messages/Inbox/Contacts.xml", OlmArchive.Part("contacts", "contact", OlmArchive.Field("OPFContactCopyDisplayName", "Jane")))
                .Mail("Inbox", 1, "Second", "2019-03-04T10:11:12", "B").Mail("Inbox", 2, "Third", "2019-03-04T10:11:12", "C");
            string[] all = { "First", "Jane", "Second", "Third" };
            Assert.Equal(all, Files(Export(archive, list => { }, Format("msgButton")), "*.msg").Select(f => new MsgReader.Outlook.Storage.Message(f).Subject));
            Assert.Equal(all, PstItems(Export(archive, list => { }, dialog => { })).Select(i => i[6]));
        }

        [Fact]
        public void PstFoldersGetTheClassesOfTheirNames()
        {
            // A top-level Contacts folder; the store is expected to contain the standard Inbox and
            // Outbox folders next to a Contacts folder of the contact class.
            OlmArchive archive = new OlmArchive().Add("Contacts/Contacts.xml", OlmArchive.Part("contacts", "contact", OlmArchive.Field("OPFContactCopyDisplayName", "Jane")));
            string[] folders = File.ReadAllText(Files(Export(archive, list => { }, dialog => { }, "Contacts"), "*.pst").Single()).Split('\n');
            foreach (string folder in new[] { "IPF.Note\tInbox", "IPF.Note\tOutbox", "IPF.Contact\tContacts" })
            {
                Assert.Contains(folders, l => l.EndsWith("\t" + folder));
            }
        }

        [Fact]
        public void ItemsWithoutTitleAreExportedAndAFailingItemIsReported()
        {
            string start = OlmArchive.Field("OPFCalendarEventCopyStartTime", "2019-03-04T14:00:00");
            // Three records: one with only a start time, one with only a title, and one with both.
            OlmArchive archive = new OlmArchive().Add("Local/Calendar/Calendar.xml", OlmArchive.Part("appointments", "appointment",
                start, OlmArchive.Field("OPFCalendarEventCopySummary", "Undated"), OlmArchive.Field("OPFCalendarEventCopySummary", "Lunch") + start));
            // The untitled record is still exported, with an empty title field.
            Assert.Equal(new[] { "", "Undated", "Lunch" }, PstItems(Export(archive, list => { }, dialog => { }, "Calendar")).Select(i => i[6]));
            Export(archive, list => { }, Format("msgButton"), "Calendar");
            // The msg export reports the record that has no start date, naming it by its title.
            Assert.Contains(shown, m => m.Contains("\"Undated\" has no start date"));
        }

        [Fact]
        public void TrialModeStopsAfter30Items()
        {
            OlmArchive archive = new OlmArchive();
            for (int i = 0; i < 35; i++)
            {
                archive.Mail("Inbox", i, "Mail " + i, "2019-03-04T10:11:12", "Body");
            }
            // 35 mails are listed, but only 30 eml files are expected.
            Assert.Equal(30, Files(Export(archive, list => { }, Format("emlRbtn")), "*.eml").Length);
        }
    }
}
