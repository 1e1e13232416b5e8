using System.Windows.Forms;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// Base of the dialog that asks for the folder and name of a new favorite. For each new
    /// favorite ToolStripFavoriteMenuItem takes a fresh dialog from GetNewInstance, sets
    /// RootFolder, SelectedPath and InputFavoriteName, shows it, and on OK creates
    /// SelectedPath\InputFavoriteName.(extension).
    /// </summary>
    public abstract class AbsFavoriteNameInputDialog : Form
    {
        /// <summary>
        /// Raised when the chosen folder is deeper than the menu allows.
        /// </summary>
        public event OverCreateSizeDepthEventHander OnDepthOver;

        /// <summary>
        /// Raised when the chosen folder holds as many favorites as the menu allows.
        /// </summary>
        public event OverCreateSizeFolderEventHander OnFolderSizeOver;

        /// <summary>
        /// Initializes the dialog for the given favorites menu.
        /// </summary>
        protected AbsFavoriteNameInputDialog(ToolStripFavoriteMenuItem favoriteMenuItem)
        {
            FavoriteMenuItem = favoriteMenuItem;
        }

        /// <summary>
        /// The favorites menu the dialog creates favorites for.
        /// </summary>
        protected ToolStripFavoriteMenuItem FavoriteMenuItem { get; private set; }

        /// <summary>
        /// Root folder of the favorites.
        /// </summary>
        public virtual string RootFolder { get; set; }

        /// <summary>
        /// Folder the new favorite is saved in.
        /// </summary>
        public virtual string SelectedPath { get; set; }

        /// <summary>
        /// Name of the new favorite, without extension.
        /// </summary>
        public virtual string InputFavoriteName { get; set; }

        /// <summary>
        /// Returns a new dialog of the same kind for the same menu.
        /// </summary>
        public abstract AbsFavoriteNameInputDialog GetNewInstance();

        /// <summary>
        /// Raises OnDepthOver with the allowed depth.
        /// </summary>
        protected void RaiseDepthOver(int limit)
        {
            if (OnDepthOver != null)
            {
                OnDepthOver(this, new CreateOverLimitEventArgs(limit));
            }
        }

        /// <summary>
        /// Raises OnFolderSizeOver with the allowed number of favorites in a folder.
        /// </summary>
        protected void RaiseFolderSizeOver(int limit)
        {
            if (OnFolderSizeOver != null)
            {
                OnFolderSizeOver(this, new CreateOverLimitEventArgs(limit));
            }
        }
    }
}
