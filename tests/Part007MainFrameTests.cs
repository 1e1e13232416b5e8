using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using Xunit;

namespace GLViewer.Tests
{
    // Part 007: the main frame's own jobs (1, 8). The frame gets a window handle but is not shown,
    // so MainFrame_Shown does not take the test host's command line for a file to open.
    public class Part007MainFrameTests
    {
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
            return (ToolStripMenuItem)Items(frame.MainMenuStrip.Items).First(i => i.Name == name);
        }

        [Fact]
        public void Start_EveryMenuItemAndToolbarButtonIsLabelled()
        {
            using (var frame = new MainFrame())
            {
                var items = Items(frame.MainMenuStrip.Items).ToList();
                foreach (ToolStrip strip in frame.Controls.OfType<ToolStripPanel>().SelectMany(p => p.Controls.OfType<ToolStrip>()))
                {
                    items.AddRange(strip.Items.OfType<ToolStripButton>());
                }
                Assert.True(items.Count > 150);
                // Items without a name are the blanks the frame adds to empty drop-downs.
                Assert.Empty(items.Where(i => !(i is ToolStripSeparator) && i.Name != "" && string.IsNullOrEmpty(i.Text)).Select(i => i.Name));
            }
        }

        [Fact]
        public void Exit_ClosesAnEmptyFrameAndItsToolbarLayoutIsRestoredAtTheNextStart()
        {
            var frame = new MainFrame();
            frame.CreateControl();
            MenuItem(frame, "toolStripMenuItem_exit").PerformClick();
            Assert.True(frame.IsDisposed);

            // The layout file holds two records back to back; both are read again.
            using (var next = new MainFrame())
            {
                ToolStripManagerEx.LoadSettings(next);
                ToolStrip standard = (ToolStrip)next.Controls.Find("toolStrip_standard", true)[0];
                Assert.IsType<ToolStripPanel>(standard.Parent);
                Assert.Equal(6, next.Controls.OfType<ToolStripPanel>().Sum(p => p.Controls.Count));
            }
        }
    }
}
