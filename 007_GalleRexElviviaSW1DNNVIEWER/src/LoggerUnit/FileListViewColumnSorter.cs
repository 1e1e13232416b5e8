/*
 * Orders ListView rows of unit file listings, using one of three file-info types taken from each
 * item's Tag. The IComparer Compare handles the HsDataLoggerUnit type, Compare_nz the NZ2DL type
 * and CompareRDL the RD81DL96 type. Each public entry delegates to a private overload that puts
 * directories before files, then compares by the selected column, then falls back to name. The
 * public entry then keeps, negates or zeroes that result according to Order. Column and Order are
 * read on every comparison, so changing them changes the next sort.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GalleRex.HsDataLoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    class FileListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Index of the ListView column to sort by: 0 is name, 1 is size and 2 is last write time;
        /// any other value sorts by name only.
        /// </summary>
        int column;
        SortOrder order;
        public int Column
        {
            get { return column; }
            set{ column = value; }
        }

        public SortOrder Order
        {
            get { return order; }
            set{ order = value; }
        }

        /// <summary>
        /// Starts on column 0 with SortOrder.None, under which every comparison returns 0 until
        /// Order is changed.
        /// </summary>
        public FileListViewColumnSorter()
        {
            column = 0;
            order = SortOrder.None;
        }

        /// <summary>
        /// Each item's Tag must hold the HsDataLoggerUnit UnitFileInfo; with any other Tag the as
        /// casts give null, and the member access in the private Compare throws.
        /// </summary>
        public int Compare(Object x, Object y) 
        {
            ListViewItem item1 = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            UnitFileInfo fileInfo1 = item1.Tag as UnitFileInfo;
            UnitFileInfo fileInfo2 = item2.Tag as UnitFileInfo;

            int result = Compare(fileInfo1, fileInfo2);
            if (order == SortOrder.Ascending)
            {
                return result;
            }
            else if (order == SortOrder.Descending)
            {
                // Negating the whole result also reverses the directory-first rule and the name
                // tie-break, so in descending order directories come after files.
                return -result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same steps as Compare, for NZ2DL file entries; it is not part of IComparer, so it has to
        /// be called directly or through a wrapper.
        /// </summary>
        public int Compare_nz(Object x, Object y)
        {
            ListViewItem item1 = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo1 = item1.Tag as GalleRex.NZ2DL.UnitMngClient.UnitFileInfo;
            GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo2 = item2.Tag as GalleRex.NZ2DL.UnitMngClient.UnitFileInfo;

            int result = Compare_nz(fileInfo1, fileInfo2);
            if (order == SortOrder.Ascending)
            {
                return result;
            }
            else if (order == SortOrder.Descending)
            {
                return -result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same steps, for RD81DL96 file entries.
        /// </summary>
        public int CompareRDL(Object x, Object y)
        {
            ListViewItem item1 = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo1 = item1.Tag as GalleRex.RD81DL96.UnitMngClient.UnitFileInfo;
            GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo2 = item2.Tag as GalleRex.RD81DL96.UnitMngClient.UnitFileInfo;

            int result = CompareRDL(fileInfo1, fileInfo2);
            if (order == SortOrder.Ascending)
            {
                return result;
            }
            else if (order == SortOrder.Descending)
            {
                return -result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Three-stage key: directory flag, then the selected column, then name. For example, on
        /// column 1 ascending with a directory logs, a.csv of 10 bytes and b.csv of 5 bytes, the
        /// order is logs, b.csv, a.csv.
        /// </summary>
        private int Compare(UnitFileInfo x, UnitFileInfo y)
        {
            int result = 0;
            result = CompareAttributes(x, y);
            if (result != 0)
            {
                return result;
            }

            switch (column)
            {
                case 0:	// Name
                    // string.Compare with two arguments uses the current culture and is
                    // case-sensitive.
                    result = string.Compare(x.Name, y.Name);
                    break;

                case 1:	// Size
                    result = decimal.Compare(x.Length, y.Length);
                    break;

                case 2:	// Update Time
                    result = DateTime.Compare(x.LastWriteTime, y.LastWriteTime);
                    break;
            }

            if (result != 0)
            {
                return result;
            }
            // Equal sizes or times, and out-of-range columns, fall back to name so that ties get a
            // fixed order.
            return string.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Identical logic to the private Compare, over NZ2DL file info.
        /// </summary>
        private int Compare_nz(GalleRex.NZ2DL.UnitMngClient.UnitFileInfo x, GalleRex.NZ2DL.UnitMngClient.UnitFileInfo y)
        {
            int result = 0;
            result = CompareAttributes(x, y);
            if (result != 0)
            {
                return result;
            }

            switch (column)
            {
                case 0:	// Name
                    result = string.Compare(x.Name, y.Name);
                    break;

                case 1:	// Size
                    result = decimal.Compare(x.Length, y.Length);
                    break;

                case 2:	// Update Time
                    result = DateTime.Compare(x.LastWriteTime, y.LastWriteTime);
                    break;
            }

            if (result != 0)
            {
                return result;
            }
            return string.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Identical logic, over RD81DL96 file info.
        /// </summary>
        private int CompareRDL(GalleRex.RD81DL96.UnitMngClient.UnitFileInfo x, GalleRex.RD81DL96.UnitMngClient.UnitFileInfo y)
        {
            int result = 0;
            result = CompareAttributes(x, y);
            if (result != 0)
            {
                return result;
            }

            switch (column)
            {
                case 0:	// Name
                    result = string.Compare(x.Name, y.Name);
                    break;

                case 1:	// Size
                    result = decimal.Compare(x.Length, y.Length);
                    break;

                case 2:	// Update Time
                    result = DateTime.Compare(x.LastWriteTime, y.LastWriteTime);
                    break;
            }

            if (result != 0)
            {
                return result;
            }
            return string.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Returns -1 when only x is a directory, 1 when only y is, and 0 when both or neither are,
        /// which places directories first.
        /// </summary>
        private int CompareAttributes(UnitFileInfo x, UnitFileInfo y)
        {
            int result = 0;

            if (IsDirectory(x) == true)
            {
                result = (IsDirectory(y) == true) ? 0 : -1;
            }
            else
            {
                result = (IsDirectory(y) == true) ? 1 : 0;
            }

            return result;
        }

        /// <summary>
        /// Same rule, for NZ2DL entries.
        /// </summary>
        private int CompareAttributes(GalleRex.NZ2DL.UnitMngClient.UnitFileInfo x, GalleRex.NZ2DL.UnitMngClient.UnitFileInfo y)
        {
            int result = 0;

            if (IsDirectory_nz(x) == true)
            {
                result = (IsDirectory_nz(y) == true) ? 0 : -1;
            }
            else
            {
                result = (IsDirectory_nz(y) == true) ? 1 : 0;
            }

            return result;
        }

        /// <summary>
        /// Same rule, for RD81DL96 entries.
        /// </summary>
        private int CompareAttributes(GalleRex.RD81DL96.UnitMngClient.UnitFileInfo x, GalleRex.RD81DL96.UnitMngClient.UnitFileInfo y)
        {
            int result = 0;

            if (IsDirectoryRDL(x) == true)
            {
                result = (IsDirectoryRDL(y) == true) ? 0 : -1;
            }
            else
            {
                result = (IsDirectoryRDL(y) == true) ? 1 : 0;
            }

            return result;
        }

        /// <summary>
        /// True when the Directory flag bit is set in Attributes, whatever other flags are present.
        /// </summary>
        private bool IsDirectory(UnitFileInfo fileInfo)
        {
            if ((fileInfo.Attributes & UnitFileAttributes.Directory) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same flag test, on the NZ2DL attribute type.
        /// </summary>
        private bool IsDirectory_nz(GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo)
        {
            if ((fileInfo.Attributes & GalleRex.NZ2DL.UnitMngClient.UnitFileAttributes.Directory) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same flag test, on the RD81DL96 attribute type.
        /// </summary>
        private bool IsDirectoryRDL(GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo)
        {
            if ((fileInfo.Attributes & GalleRex.RD81DL96.UnitMngClient.UnitFileAttributes.Directory) > 0)
            {
                return true;
            }
            return false;
        }
    }
}
