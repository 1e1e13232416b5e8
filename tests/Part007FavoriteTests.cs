/*
 * Drives the workspace favorites menu and the settings import/export wizard through real WinForms
 * controls. Modal runs an action that opens modal forms and answers each new one, from a timer
 * tick, with the next scripted step, collecting message-box texts on the way. Enter, Close and
 * Click build those steps. Each test redirects the settings folder through XDG_DATA_HOME, and
 * Dispose, which xUnit calls after every test, restores the value read when the test's instance
 * was created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleRex.Elvivia.FavoriteMenu;
using GalleRex.Elvivia.SW1DNN_VIEWER.Favorite.WorkSpace;
using GalleRex.Elvivia.SW1DNN_VIEWER.ImportExport;
using Xunit;

namespace GLViewer.Tests
{
    // Part 007's workspace favorites and settings import / export.
    public class Part007FavoriteTests : IDisposable
    {
        // The tests point the settings folder (LocalApplicationData) at temp folders: put it back.
        readonly string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public void Dispose()
        {
            // A null value removes the variable again if it was not set before the test.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
        }

        static string TempFolder()
        {
            // Each call gives a new, empty folder under the temp path.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Runs start; each modal form that opens meanwhile (a dialog or a message box) goes to the
        // next step. Returns the texts of the message boxes seen.
        internal static List<string> Modal(Action start, params Action<Form>[] steps)
        {
            List<string> messages = new List<string>();
            int next = 0;
            Form last = null;
            // A WinForms timer ticks on the UI thread. While start is blocked, the modal form's
            // own message loop keeps it running.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The modal, visible form opened last is taken as the one in front.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // A form already handled on an earlier tick is skipped, so a step never runs twice
                // while its form is closing. Once the steps run out, further forms are ignored.
                if (form == null || form == last || next >= steps.Length)
                {
                    last = form;
                    return;
                }
                last = form;
                // Only forms with a private msgbox_text field add a text, so the returned list
                // holds message boxes and not other dialogs.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(form));
                }
                // Run after this tick, so that the timer still ticks in a box the step opens.
                Action<Form> step = steps[next++];
                // The step is copied to a local first, because next has already moved on by the
                // time the delegate runs.
                form.BeginInvoke((Action)(() => step(form)));
            };
            timer.Start();
            try
            {
                start();
            }
            finally
            {
                // Disposing the timer stops it even when start throws.
                timer.Dispose();
            }
            // Every step must have been used. Fewer modal forms than steps fails the test.
            Assert.Equal(steps.Length, next);
            return messages;
        }

        static Action<Form> Enter(string text)
        {
            return form =>
            {
                // Only the form's direct controls are searched, and the first TextBox found gets
                // the text.
                form.Controls.OfType<TextBox>().First().Text = text;
                ((Button)form.AcceptButton).PerformClick();
            };
        }

        static void Close(Form form)
        {
            form.Close();
        }

        static Action<Form> Click(string text)
        {
            // Ampersands are stripped so that a mnemonic caption such as "&Yes" matches "Yes".
            // First throws if no button matches.
            return form => form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        // The workspace item as MainFrame sets it up, in a shown form's Window menu.
        static ToolStripFavoriteMenuItem Workspace(string root)
        {
            // Import, export and move-to-folder entries are hidden, so the drop-down offers adding
            // and the saved favorites.
            ToolStripFavoriteMenuItem item = new ToolStripFavoriteMenuItem { IsDispExport = false, IsDispImport = false, IsDispToFolderMenu = false, IsShowDropDown = true, EnableAdd = true };
            item.MaxDepth = 2;
            item.MaxFolders = item.MaxRegister = item.MaxRegisterAtFolder = 50;
            item.ToopType = ToolStripFavoriteMenuItem.FavoriteToolType.Workspace;
            item.RootFolder = root;
            item.FileExtension = "fav";
            item.FavoriteContextMenu = new FavoriteContextMenu(item);
            item.FavoriteNameInputDialog = new FavoriteNameInputDialog(item);
            // The handler writes a minimal favorite document, so each item added has a file on
            // disk.
            item.CreateNewFavoriteItem += (s, e) => File.WriteAllText(e.Path, "<favorite/>");
            Form form = new Form();
            MenuStrip strip = new MenuStrip();
            ToolStripMenuItem window = new ToolStripMenuItem("Window");
            window.DropDownItems.Add(item);
            strip.Items.Add(window);
            form.Controls.Add(strip);
            form.Show();
            window.ShowDropDown();
            return item;
        }

        static ToolStripMenuItem[] Open(ToolStripFavoriteMenuItem item)
        {
            // Hiding and reshowing the drop-down rebuilds it from the folder. Only favorite
            // entries are returned, not command items.
            item.HideDropDown();
            item.ShowDropDown();
            return item.DropDownItems.OfType<ToolStripFavoriteMenuItem.ToolStripMenuItemEx>().ToArray();
        }

        [Fact]
        public void WorkspaceFavoriteIsSavedUnderANonEmptyNameThenRenamedAndDeleted()
        {
            string root = TempFolder();
            ToolStripFavoriteMenuItem item = Workspace(root);
            Open(item);
            // The first drop-down item adds a favorite. An empty name raises a message box, which
            // is closed, and then "one" is entered.
            List<string> messages = Modal(item.DropDownItems[0].PerformClick, Enter(""), Close, Enter("one"));
            Assert.Equal(new[] { "Enter a name." }, messages);
            Assert.True(File.Exists(Path.Combine(root, "one.fav")));

            // The context menu acts on the first favorite. Item 1 renames it and item 0 deletes
            // it.
            item.FavoriteContextMenu.Show(Open(item)[0], Point.Empty);
            Modal(item.FavoriteContextMenu.Items[1].PerformClick, Enter("two"));
            Assert.Equal(new[] { "two" }, Open(item).Select(i => i.Name));
            Assert.True(File.Exists(Path.Combine(root, "two.fav")));

            item.FavoriteContextMenu.Show(Open(item)[0], Point.Empty);
            // Deletion waits for confirmation, which Yes gives.
            Modal(item.FavoriteContextMenu.Items[0].PerformClick, Click("Yes"));
            Assert.Empty(Directory.GetFiles(root, "*.fav"));
        }

        [Fact]
        public void ExportedSettingsAreImportedIntoAFreshSettingsFolder()
        {
            string exported = Path.Combine(TempFolder(), "settings.dat");
            string home = TempFolder();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            Directory.CreateDirectory(Path.Combine(home, "GLViewer", "Favorite", "Line"));
            File.WriteAllText(Path.Combine(home, "GLViewer", "Favorite", "Line", "a.fav"), "<favorite/>");
            // A plus sign in a file name must survive the round trip.
            File.WriteAllText(Path.Combine(home, "GLViewer", "Favorite", "Line", "a+b.fav"), "<favorite/>");
            // The .sort file at the folder root is carried across as well.
            File.WriteAllText(Path.Combine(home, "GLViewer", "Favorite", ".sort"), "<folderinfo/>");

            // The single Close dismisses the message box shown when the export finishes.
            List<string> messages = Modal(() => RunWizard(1, exported), Close);
            Assert.Equal(new[] { "The export finished." }, messages);
            Assert.True(File.Exists(exported));

            string fresh = TempFolder();
            // The import goes into an empty settings folder, so every file checked must come from
            // the archive.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", fresh);
            messages = Modal(() => RunWizard(0, exported), Close);
            Assert.Equal(new[] { "The import finished." }, messages);
            Assert.Equal("<favorite/>", File.ReadAllText(Path.Combine(fresh, "GLViewer", "Favorite", "Line", "a.fav")));
            Assert.True(File.Exists(Path.Combine(fresh, "GLViewer", "Favorite", "Line", "a+b.fav")));
            Assert.True(File.Exists(Path.Combine(fresh, "GLViewer", "Favorite", ".sort")));
        }

        [Fact]
        public void ImportOfAFileThatIsNoArchiveOffersNothing()
        {
            string path = Path.Combine(TempFolder(), "x.dat");
            File.WriteAllText(path, "not an archive");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", TempFolder());
            List<string> messages = null;
            using (ImportExportForm form = new ImportExportForm())
            {
                form.Show();
                Button next = Next(form);
                next.PerformClick();
                // After the first Next, the file path goes into the one visible text box.
                AllControls(form).OfType<TextBox>().First(t => t.Visible).Text = path;
                // Next on a file that is not an archive shows an error box and leaves Next
                // disabled.
                messages = Modal(next.PerformClick, Close);
                Assert.False(next.Enabled);
            }
            Assert.Equal(new[] { "The file \"" + path + "\" is broken." }, messages);
        }

        static Button Next(Form form)
        {
            return AllControls(form).OfType<Button>().First(b => b.Text == "Next >");
        }

        static IEnumerable<Control> AllControls(Control control)
        {
            // The tree is flattened depth-first, with each control listed before its children.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        // Chooses the importer (0) or the exporter (1), goes through its pages with the file named
        // and finishes.
        static void RunWizard(int choice, string file)
        {
            using (ImportExportForm form = new ImportExportForm())
            {
                form.Show();
                // The importer is the first radio button and the exporter the second.
                AllControls(form).OfType<RadioButton>().ElementAt(choice).Checked = true;
                Button next = Next(form);
                next.PerformClick();
                // The exporter has one extra page before the file page, and the importer one after
                // it.
                if (choice == 1)
                {
                    next.PerformClick();
                }
                AllControls(form).OfType<TextBox>().First(t => t.Visible).Text = file;
                next.PerformClick();
                if (choice == 0)
                {
                    next.PerformClick();
                }
                // Finishing the wizard leaves the form's DialogResult at OK.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
