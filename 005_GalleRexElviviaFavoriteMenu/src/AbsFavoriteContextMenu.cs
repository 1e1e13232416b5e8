using System.Drawing;
using System.Windows.Forms;
using GalleRex.Elvivia.FavoriteMenu.Properties;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// Base of the context menu shown on a favorite or folder of a ToolStripFavoriteMenuItem,
    /// holding Delete, Rename and Sort. A derived menu asks for the new name in Rename and may
    /// change the items' texts.
    /// </summary>
    public abstract class AbsFavoriteContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Initializes the menu for the given favorites menu.
        /// </summary>
        protected AbsFavoriteContextMenu(ToolStripFavoriteMenuItem favoriteMenuItem)
        {
            FavoriteMenuItem = favoriteMenuItem;
            Items.Add(Resources.DefaultContextMenuDelete, null, delegate { Delete(); });
            Items.Add(Resources.DefaultContextMenuRename, null, delegate { Rename(); });
            Items.Add(Resources.DefaultContextMenuSort, null, delegate { Sort(); });
        }

        /// <summary>
        /// The favorites menu the items belong to.
        /// </summary>
        protected ToolStripFavoriteMenuItem FavoriteMenuItem { get; private set; }

        /// <summary>
        /// The favorite or folder item the menu was last shown for.
        /// </summary>
        protected ToolStripMenuItem TargetItem { get; private set; }

        /// <summary>
        /// Shows the menu for an item, at a point in its strip's client coordinates. The item's
        /// drop-down is kept open until the menu closes.
        /// </summary>
        public virtual void Show(ToolStripItem item, Point point)
        {
            TargetItem = item as ToolStripMenuItem;
            ((ToolStripFavoriteMenuItem.ToolStripMenuItemEx)item).CompelingOpen = true;
            Show(item.Owner, point);
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            ToolStripFavoriteMenuItem.ToolStripMenuItemEx item = TargetItem as ToolStripFavoriteMenuItem.ToolStripMenuItemEx;
            if (item != null)
            {
                item.CompelingOpen = false;
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// Deletes the item's favorite or folder after asking. The menu is closed first and shows
        /// the change when it is opened again.
        /// </summary>
        protected virtual void Delete()
        {
            FavoriteMenuItem.Close();
            string text = string.Format(Resources.MessageReadyRemove, TargetItem.Name);
            if (Win32.MessageBox.Show(FavoriteMenuItem.TopLevelApplication, text, FavoriteMenuItem.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FavoriteMenuItem.Remove(TargetItem);
            }
        }

        /// <summary>
        /// Asks for a new name and passes it to FavoriteMenuItem.Rename(TargetItem, name).
        /// </summary>
        protected abstract void Rename();

        /// <summary>
        /// Sorts the folder holding the item by name; the menu shows the new order when it is
        /// opened again.
        /// </summary>
        protected virtual void Sort()
        {
            FavoriteMenuItem.Sort(TargetItem, ToolStripFavoriteMenuItem.SortPattern.ByName);
            FavoriteMenuItem.Close();
        }
    }
}
