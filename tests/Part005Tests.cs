/*
 * Tests a favorites menu item that lists the files and folders of a root folder in the order kept
 * in that folder's ".sort" XML file. Helpers build temporary folders, in which names with a dot
 * become files and others become folders, and they write and read ".sort". They also host the item
 * in a "Window" menu of a shown form so its drop-down can open. Two subclasses fix the user's
 * answers: the context menu's Rename always picks "x", and the name dialog accepts "one" in the
 * root folder as soon as it loads. Tests cover sort order, renaming and removing, sorting by name,
 * adding and clicking a favorite, a missing folder and recent lists.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GalleRex.Elvivia.FavoriteMenu;
using Xunit;

namespace GLViewer.Tests
{
    // Part 005's favorites menu, set up as part 007's MainFrame sets its workspace and recent items.
    public class Part005Tests
    {
        // Stands in for part 007's Favorite.WorkSpace.FavoriteContextMenu: renames to a fixed name.
        class ContextMenu : AbsFavoriteContextMenu
        {
            public ContextMenu(ToolStripFavoriteMenuItem item) : base(item) { }
            /// <summary>
            /// Rename needs no input: the target always becomes "x", so the tests know the new file
            /// will be x.lnk.
            /// </summary>
            protected override void Rename() { FavoriteMenuItem.Rename(TargetItem, "x"); }
        }

        // Stands in for part 007's Favorite.WorkSpace.FavoriteNameInputDialog: answers "one" in the root.
        class NameDialog : AbsFavoriteNameInputDialog
        {
            public NameDialog(ToolStripFavoriteMenuItem item) : base(item) { }
            /// <summary>
            /// Each request gets a new dialog bound to the same menu item.
            /// </summary>
            public override AbsFavoriteNameInputDialog GetNewInstance() { return new NameDialog(FavoriteMenuItem); }
            /// <summary>
            /// Loading sets the folder, name and OK result at once, so showing the dialog modally
            /// returns without user input.
            /// </summary>
            protected override void OnLoad(System.EventArgs e)
            {
                SelectedPath = RootFolder;
                InputFavoriteName = "one";
                DialogResult = DialogResult.OK;
            }
        }

        static string Folder(params string[] favorites)
        {
            // Each call makes a fresh random folder under the temp path; "a.lnk" becomes a file
            // containing "a.lnk", and "F" becomes a subfolder.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            foreach (string f in favorites)
            {
                if (f.Contains(".")) File.WriteAllText(Path.Combine(dir, f), f); else Directory.CreateDirectory(Path.Combine(dir, f));
            }
            return dir;
        }

        static void WriteSort(string dir, params string[] names)
        {
            // Writes a folderinfo element with version "1.00" and a files element with one name
            // per argument, in argument order, to ".sort" in dir.
            new XElement("folderinfo", new XAttribute("version", "1.00"),
                new XElement("files", names.Select(n => new XElement("name", n)))).Save(Path.Combine(dir, ".sort"));
        }

        static string[] Sort(string dir)
        {
            // Reads back every name element in document order, so asserts can check the order the
            // menu item wrote.
            return XDocument.Load(Path.Combine(dir, ".sort")).Descendants("name").Select(n => n.Value).ToArray();
        }

        // The item inside a "Window" menu of a shown form, with MainFrame's workspace settings.
        static ToolStripFavoriteMenuItem Workspace(string root, string extension)
        {
            // Export, import and move-to-folder entries are hidden, depth and count limits set,
            // the workspace tool type chosen and both subclasses attached before the item is
            // shown.
            var item = new ToolStripFavoriteMenuItem();
            item.IsDispExport = item.IsDispImport = item.IsDispToFolderMenu = false;
            item.IsShowDropDown = true;
            item.MaxDepth = 2;
            item.MaxFolders = item.MaxRegister = item.MaxRegisterAtFolder = 50;
            item.ToopType = ToolStripFavoriteMenuItem.FavoriteToolType.Workspace;
            item.RootFolder = root;
            item.FileExtension = extension;
            item.FavoriteContextMenu = new ContextMenu(item);
            item.FavoriteNameInputDialog = new NameDialog(item);
            Show(item);
            return item;
        }

        static void Show(ToolStripItem item)
        {
            // The form is shown and the Window drop-down opened, so the favorites item sits in an
            // open menu when its own drop-down is shown.
            var form = new Form();
            var strip = new MenuStrip();
            var window = new ToolStripMenuItem("Window");
            window.DropDownItems.Add(item);
            strip.Items.Add(window);
            form.Controls.Add(strip);
            form.Show();
            window.ShowDropDown();
        }

        static ToolStripMenuItem[] Open(ToolStripFavoriteMenuItem item)
        {
            // Hiding first makes every call open the drop-down again. Only ToolStripMenuItemEx
            // entries are returned, so command entries such as the add entry at DropDownItems[0]
            // are left out.
            item.HideDropDown();
            item.ShowDropDown();
            return item.DropDownItems.OfType<ToolStripFavoriteMenuItem.ToolStripMenuItemEx>().ToArray();
        }

        static string[] Names(ToolStripFavoriteMenuItem item)
        {
            // Names drop the extension: a.lnk is listed as "a".
            return Open(item).Select(i => i.Name).ToArray();
        }

        [Fact]
        public void WorkspaceListsFavoritesInSortOrderAndRenameAndRemoveChangeFolderAndSort()
        {
            string dir = Folder("a.lnk", "b.lnk", "c.lnk");
            WriteSort(dir, "c.lnk", "a.lnk", "b.lnk");
            var item = Workspace(dir, "lnk");
            // The ".sort" order c, a, b wins over the alphabetical order of the files.
            Assert.Equal(new[] { "c", "a", "b" }, Names(item));

            // Open(item)[1] is "a". Clicking the second context-menu entry runs the Rename
            // override, so a.lnk becomes x.lnk and takes a's place in ".sort".
            item.FavoriteContextMenu.Show(Open(item)[1], Point.Empty);
            item.FavoriteContextMenu.Items[1].PerformClick();
            Assert.True(File.Exists(Path.Combine(dir, "x.lnk")) && !File.Exists(Path.Combine(dir, "a.lnk")));
            Assert.Equal(new[] { "c.lnk", "x.lnk", "b.lnk" }, Sort(dir));

            // Open(item)[2] is "b": removing it deletes b.lnk and drops it from both the menu and
            // ".sort".
            item.Remove(Open(item)[2]);
            Assert.False(File.Exists(Path.Combine(dir, "b.lnk")));
            Assert.Equal(new[] { "c", "x" }, Names(item));
            Assert.Equal(new[] { "c.lnk", "x.lnk" }, Sort(dir));
        }

        [Fact]
        public void RenamedFolderKeepsItsPlace()
        {
            // Folder F comes first and file a.lnk second. After F is renamed G, G keeps first
            // place, and a folder is listed by its full name.
            string dir = Folder("F", "a.lnk");
            WriteSort(dir, "F", "a.lnk");
            var item = Workspace(dir, "lnk");
            item.Rename(Open(item)[0], "G");
            Assert.True(Directory.Exists(Path.Combine(dir, "G")));
            Assert.Equal(new[] { "G", "a" }, Names(item));
        }

        [Fact]
        public void SortFromTheContextMenuOrdersByName()
        {
            string dir = Folder("c.lnk", "a.lnk", "b.lnk");
            WriteSort(dir, "c.lnk", "b.lnk", "a.lnk");
            var item = Workspace(dir, "lnk");
            item.FavoriteContextMenu.Show(Open(item)[0], Point.Empty);
            // The third context-menu entry sorts by name, replacing the c, b, a order of ".sort"
            // with a, b, c.
            item.FavoriteContextMenu.Items[2].PerformClick();
            Assert.Equal(new[] { "a", "b", "c" }, Names(item));
        }

        [Fact]
        public void SavedFavoriteReopensFromItsFile()
        {
            string dir = Folder();
            // The extension "ws.xml" itself contains a dot. EnableAdd shows the add entry, which
            // is clicked below as DropDownItems[0].
            var item = Workspace(dir, "ws.xml");
            item.EnableAdd = true;
            string created = null, clicked = null;
            // The handler writes the file at the path it is given, so the new favorite exists on
            // disk when the menu is opened again.
            item.CreateNewFavoriteItem += (s, e) => { created = e.Path; File.WriteAllText(e.Path, "<favorite/>"); };
            item.ClickFavoriteItem += (s, e) => clicked = e.Path;
            Open(item);
            item.DropDownItems[0].PerformClick();
            // Exactly one favorite, named "one" by the dialog; clicking it must report the path
            // the create handler wrote.
            var favorite = Open(item).Single();
            Assert.Equal("one", favorite.Name);
            favorite.PerformClick();
            Assert.Equal(created, clicked);
            Assert.True(File.Exists(clicked));

            // Renamed and clicked before the menu is built again.
            item.Rename(favorite, "two");
            // The item object from before the rename still reports the path of an existing file,
            // so it follows the rename.
            favorite.PerformClick();
            Assert.True(File.Exists(clicked));
        }

        [Fact]
        public void ReadingAMissingFolderThrowsAndCreatesNoFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The missing folder must raise DirectoryNotFoundException and must not be created by
            // the read.
            Assert.Throws<DirectoryNotFoundException>(() => new FolderSortManager().ReadFolder(dir, "lnk"));
            Assert.False(Directory.Exists(dir));
        }

        [Fact]
        public void RecentListsNameTheirItemsAndReopenTheirFiles()
        {
            string dir = Folder("r1.lnk", "r2.lnk");
            // Recent tool type: OnAddingMenuItem names each entry "index:file name" with the index
            // from 0, and that name becomes the shown Text.
            var list = new ToolStripFavoriteMenuItem { IsDispAdd = false, IsDispExport = false, IsDispImport = false, IsDispToFolderMenu = false, IsShowDropDown = true };
            list.ToopType = ToolStripFavoriteMenuItem.FavoriteToolType.Recent;
            list.RootFolder = dir;
            list.OnAddingMenuItem += (s, e) => e.Name = e.Index + ":" + Path.GetFileName(e.Path);
            string clicked = null;
            list.ClickFavoriteItem += (s, e) => clicked = e.Path;
            Show(list);
            var items = Open(list);
            Assert.Equal(new[] { "0:r1.lnk", "1:r2.lnk" }, items.Select(i => i.Text));
            items[1].PerformClick();
            Assert.Equal(Path.Combine(dir, "r2.lnk"), clicked);

            // A single item with no drop-down and Name "r1" reports r1.lnk in its root folder when
            // clicked, though no extension was set on it.
            var single = new ToolStripFavoriteMenuItem { RootFolder = dir, IsShowDropDown = false, Name = "r1" };
            single.ClickFavoriteItem += (s, e) => clicked = e.Path;
            Show(single);
            single.PerformClick();
            Assert.Equal(Path.Combine(dir, "r1.lnk"), clicked);
        }
    }
}
