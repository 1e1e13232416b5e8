/*
 * Builds real MainFrame instances and checks their menus and toolbars, the toolbar layout file and
 * the recent-windows menu. Items walks a menu tree depth first so that MenuItem can find nested
 * items by name. Exit saves the layout as ToolStrip.xml in a GLViewer folder under the local
 * application data, and the other tests read that same file back or replace it, so the tests share
 * it and the registry's online-toolbar setting. ShowWithToolbarsInPlace shows a frame without its
 * Shown handler and checks that every visible toolbar fits its panel without overlap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using Xunit;

namespace GLViewer.Tests
{
    // Part 007: the main frame's own jobs. A frame gets a window handle, or is shown without
    // MainFrame_Shown, which would take the test host's command line for a file to open.
    public class Part007MainFrameTests
    {
        /// <summary>
        /// Yields each item and then, for a drop-down item, all of its descendants at any depth, so
        /// File &gt; Recent &gt; A comes out as File, Recent, A.
        /// </summary>
        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                var dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                {
                    foreach (ToolStripItem child in Items(dropDown.DropDownItems))
                    {
                        yield return child;
                    }
                }
            }
        }

        private static ToolStripMenuItem MenuItem(MainFrame frame, string name)
        {
            // First throws when no item has the name, and the cast throws when the match is not a
            // ToolStripMenuItem.
            return (ToolStripMenuItem)Items(frame.MainMenuStrip.Items).First(i => i.Name == name);
        }

        [Fact]
        public void Start_EveryMenuItemAndToolbarButtonIsLabelled()
        {
            using (var frame = new MainFrame())
            {
                var items = Items(frame.MainMenuStrip.Items).ToList();
                // Toolbar buttons come only from ToolStrips inside the frame's ToolStripPanels,
                // and only their ToolStripButton items.
                foreach (ToolStrip strip in frame.Controls.OfType<ToolStripPanel>().SelectMany(p => p.Controls.OfType<ToolStrip>()))
                {
                    items.AddRange(strip.Items.OfType<ToolStripButton>());
                }
                // The lower bound keeps an empty or shallow walk from passing the emptiness check
                // below.
                Assert.True(items.Count > 150);
                // Items without a name are the blanks the frame adds to empty drop-downs.
                Assert.Empty(items.Where(i => !(i is ToolStripSeparator) && i.Name != "" && string.IsNullOrEmpty(i.Text)).Select(i => i.Name));
            }
        }

        [Fact]
        public void Exit_ClosesTheFrameAndItsToolbarLayoutIsRestoredAtTheNextStart()
        {
            // With a handle, Close sends the close message that runs CanCloseMainFrame.
            var frame = new MainFrame();
            // Reading Handle forces the native window to exist before the exit command runs.
            Assert.NotEqual(IntPtr.Zero, frame.Handle);
            // Clicking Online changes its check state; the next frame is expected to restore it
            // unchecked from the saved layout.
            MenuItem(frame, "toolStripMenuItem_online").PerformClick();
            // Moving the window toolbar into the left panel gives the layout a non-default
            // position to save and restore.
            frame.GetToolStripPanelByDock(DockStyle.Left).Controls.Add(frame.GetToolStripByName("toolStrip_window"));
            MenuItem(frame, "toolStripMenuItem_exit").PerformClick();
            Assert.True(frame.IsDisposed);
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GLViewer");
            Assert.True(File.Exists(Path.Combine(data, "ToolStrip.xml")));

            // The layout file holds two records back to back; both are read again.
            using (var next = new MainFrame())
            {
                ShowWithToolbarsInPlace(next);
                Assert.Equal(DockStyle.Left, ((ToolStripPanel)next.GetToolStripByName("toolStrip_window").Parent).Dock);
                // Six toolbars across all panels: none was lost or doubled when the left-docked
                // one was restored.
                Assert.Equal(6, next.Controls.OfType<ToolStripPanel>().Sum(p => p.Controls.Count));
                Assert.False(MenuItem(next, "toolStripMenuItem_online").Checked);
                Assert.True(MenuItem(next, "toolStripMenuItem_standard").Checked);
                Assert.Equal(Path.Combine(data, "Favorite"), Define.FAVORITE_FOLDER);
            }
        }

        [Fact]
        public void Start_WithoutALayoutFile_ShowsEveryToolbarInItsOwnPlace()
        {
            // The layout file is handled directly, and Online visibility is set on so the count
            // below does not rest on what earlier tests left in the registry.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GLViewer", "ToolStrip.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            RegistryAccessor.SetOnlineToolbarVisibled(true);
            // A damaged file is taken as no file.
            foreach (string layout in new[] { null, "<damaged" })
            {
                // Each pass starts from no file; the second pass then writes text that is not
                // well-formed XML.
                File.Delete(file);
                if (layout != null)
                {
                    File.WriteAllText(file, layout);
                }
                using (var frame = new MainFrame())
                {
                    ShowWithToolbarsInPlace(frame);
                    Assert.Equal(6, frame.Controls.OfType<ToolStripPanel>().Sum(p => p.Controls.Count));
                    // The default layout, which opens with the standard toolbar.
                    Assert.Equal(0, frame.GetToolStripByName("toolStrip_standard").Left);
                }
            }
        }

        [Fact]
        public void WorkspaceFavoriteWithADamagedToolbarLayout_ShowsEveryToolbar()
        {
            using (var frame = new MainFrame())
            {
                ShowWithToolbarsInPlace(frame);
                var node = new System.Xml.XmlDocument();
                node.LoadXml("<mainframe><ToolbarPosition>&lt;damaged</ToolbarPosition></mainframe>");
                // RecoverMainFrame is private; it gets the mainframe element, whose
                // ToolbarPosition text unescapes to the broken fragment <damaged.
                typeof(MainFrame).GetMethod("RecoverMainFrame", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frame, new object[] { node.DocumentElement });
                Assert.Equal(6, frame.Controls.OfType<ToolStripPanel>().Sum(p => p.Controls.Count));
            }
        }

        [Fact]
        public void RecentWindowsMenu_WithADamagedRecentFile_Opens()
        {
            using (var frame = new MainFrame())
            {
                // The recent real-time monitor window item keeps its recent files in RootFolder.
                var item = (GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem)MenuItem(frame, "toolStripMenuItem_recentRealtimeMonitorWindow");
                Directory.CreateDirectory(item.RootFolder);
                // The folder is emptied so the damaged file is the only one found.
                foreach (string old in Directory.GetFiles(item.RootFolder))
                {
                    File.Delete(old);
                }
                File.WriteAllText(Path.Combine(item.RootFolder, "a." + Define.RECENT_EXTENSION), "<recent");
                // The private drop-down opening handler is called with a null sender; any
                // exception it throws surfaces through Invoke and fails the test.
                typeof(MainFrame).GetMethod("toolStripMenuItem_recentWindows_DropDownOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frame, new object[] { null, EventArgs.Empty });
                Assert.True(item.Enabled);
            }
        }

        // Shows the frame and checks that every shown toolbar lies whole inside its panel, beside the
        // others.
        private static void ShowWithToolbarsInPlace(MainFrame frame)
        {
            // Delegate removal matches by target and method, so a new delegate over this frame's
            // MainFrame_Shown takes out the frame's own subscription.
            frame.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), frame, typeof(MainFrame).GetMethod("MainFrame_Shown", BindingFlags.NonPublic | BindingFlags.Instance));
            frame.Show();
            // DoEvents runs pending layout messages so the toolbar bounds are settled before they
            // are checked.
            Application.DoEvents();
            foreach (ToolStripPanel panel in frame.Controls.OfType<ToolStripPanel>())
            {
                var shown = panel.Controls.OfType<ToolStrip>().Where(s => s.Visible).ToList();
                // Contains requires each visible toolbar to lie wholly within the panel's client
                // area.
                Assert.All(shown, s => Assert.True(panel.ClientRectangle.Contains(s.Bounds), s.Name + " " + s.Bounds + " outside " + panel.ClientRectangle));
                Assert.All(shown, s => Assert.DoesNotContain(shown, o => o != s && o.Bounds.IntersectsWith(s.Bounds)));
            }
        }
    }
}
