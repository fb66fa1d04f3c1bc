/*
 * Drives the program's windows from the test thread. Pump runs the message loop until a condition
 * holds or a timeout passes. OnDialog uses a Windows Forms timer, whose ticks still fire inside
 * the modal loop that the trigger starts, to find the dialog, script it and close it. Get and Set
 * reach private members by reflection. OpenArchives, FindNode and ListFolder combine these to open
 * archives and list folders. Test parallelization is turned off for the assembly because all tests
 * share Application.OpenForms and this thread's message loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GardeLin.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: pumps messages, scripts modal dialogs, closes
    /// the message boxes the program shows, and reads the private controls the program joins.
    /// </summary>
    public static class Ui
    {
        public static void Pump(Func<bool> done, int seconds = 60)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                // The time limit is checked before each round, so a condition that never holds
                // throws TimeoutException after about 60 seconds by default.
                if (watch.Elapsed.TotalSeconds > seconds)
                {
                    throw new TimeoutException();
                }
                // DoEvents runs queued messages, so the form's handlers and timers progress on
                // this thread. The short sleep keeps the loop from spinning flat out.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs script on the dialog of type T that trigger shows modally, from inside its loop;
        /// message boxes shown meanwhile are closed and their captions and texts collected.
        /// </summary>
        public static void OnDialog<T>(Action trigger, Action<T> script) where T : Form
        {
            Exception error = null;
            bool ran = false;
            // A Windows Forms timer ticks on this thread from any running message loop, including
            // the modal loop inside trigger.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Only a visible form of type T counts, so hidden or disposed instances left in
                // OpenForms are skipped.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null && !ran)
                {
                    // ran is set and the timer stopped before the script runs, so a tick during
                    // the script cannot start it again.
                    ran = true;
                    timer.Stop();
                    try
                    {
                        script(form);
                    }
                    catch (Exception ex)
                    {
                        // The failure is kept and rethrown after trigger returns, wrapped with the
                        // original as inner exception.
                        error = ex;
                    }
                    // The dialog is closed even when the script failed, so the modal loop ends and
                    // trigger can return.
                    form.Close();
                }
            };
            timer.Start();
            trigger();
            // Stopping here also covers the case where the dialog never appeared, so no tick fires
            // later in another test.
            timer.Stop();
            if (error != null)
            {
                throw new Exception("dialog script failed", error);
            }
            if (!ran)
            {
                throw new Exception(typeof(T).Name + " was not shown");
            }
        }

        /// <summary>
        /// Until disposed, every message box the program shows is closed and its text kept.
        /// </summary>
        public sealed class MessageBoxes : IDisposable
        {
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            public readonly List<string> Texts = new List<string>();

            public MessageBoxes()
            {
                // Every 50 ms, each open form whose type name contains "MessageBox" has its text
                // recorded and is closed. A copy of OpenForms is iterated because closing changes
                // that collection.
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name.Contains("MessageBox"))
                        {
                            Texts.Add(MessageText(form));
                            form.Close();
                        }
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Disposing the timer ends the watching, while Texts stays readable.
            /// </summary>
            public void Dispose()
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Returns the first non-empty private string field that differs from the caption, or ""
        /// when none qualifies.
        /// </summary>
        private static string MessageText(Form messageBox)
        {
            foreach (FieldInfo field in messageBox.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(string))
                {
                    string text = field.GetValue(messageBox) as string;
                    if (!string.IsNullOrEmpty(text) && text != messageBox.Text)
                    {
                        return text;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Walks up the base types because a private field of a base class is not found through the
        /// derived type. At each level a field wins over a property. MissingMemberException is
        /// thrown when no level has the name.
        /// </summary>
        public static T Get<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type != null)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
                PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (property != null)
                {
                    return (T)property.GetValue(owner);
                }
                type = type.BaseType;
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Unlike Get, looks only at the runtime type's own non-public instance fields.
        /// </summary>
        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
        }

        /// <summary>
        /// Opens the archives in a new main window through its Open button and dialog, and waits
        /// until the tree is built.
        /// </summary>
        public static Form1 OpenArchives(params string[] paths)
        {
            Form1 form = new Form1();
            form.Show();
            OnDialog<BrowseLoadDialog>(() => Get<ToolStripButton>(form, "openButton").PerformClick(), dialog =>
            {
                // The paths are put straight into the dialog's list, and its accept button
                // confirms them as a user would.
                Get<ListBox>(dialog, "fileList").Items.AddRange(paths);
                ((Button)dialog.AcceptButton).PerformClick();
            });
            // Returns only once the form reports the conversion complete, so the tree is built
            // before the caller reads it.
            Pump(() => Get<bool>(form, "ConversionComplete"));
            return form;
        }

        public static TreeNode FindNode(Form1 form, string text)
        {
            // Searches depth-first in pre-order and returns the first node with that text. First
            // throws when no node matches.
            return Nodes(Get<TreeView>(form, "folderTree").Nodes).First(n => n.Text == text);
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Selects a folder node and waits until its items are listed.
        /// </summary>
        public static List<clsMessageHeader> ListFolder(Form1 form, string folder)
        {
            BrightIdeasSoftware.FastObjectListView list = Get<BrightIdeasSoftware.FastObjectListView>(form, "fileListView2");
            // The old rows are removed first, so the wait below needs rows from the new folder. A
            // folder with no items therefore ends in a timeout.
            list.ClearObjects();
            Get<TreeView>(form, "folderTree").SelectedNode = FindNode(form, folder);
            // The tree being enabled again is also required before the rows count as loaded.
            Pump(() => Get<TreeView>(form, "folderTree").Enabled && list.Objects.Cast<object>().Any());
            return list.Objects.Cast<clsMessageHeader>().ToList();
        }
    }
}
