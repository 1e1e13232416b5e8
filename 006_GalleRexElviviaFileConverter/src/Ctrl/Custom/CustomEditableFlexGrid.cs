/*
 * A grid subclass that works out the selected rows and columns, and the cells a paste may fill,
 * from the current Selection. Fixed header rows and columns are always left out.
 */
using System;
using System.Collections.Generic;
using GalleRex.Elvivia.FileConverter.Info;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// 編集(コピー、貼り付け、削除)できるグリッドです。選択範囲と貼り付け先の行・列を提供します。
    /// </summary>
    public class CustomEditableFlexGrid : CustomFlexGrid
    {
        /// <summary>
        /// 選択範囲の行と列(固定行・列を除く)、および選択範囲の左上から最終行・最終列までの貼り付け先
        /// </summary>
        public FlexGridSelectionInfo SelectionInfo
        {
            get
            {
                FlexGridSelectionInfo info = new FlexGridSelectionInfo();
                // The selection corners may come in any order, so min and max put them right. The
                // top is clamped to the first non-fixed row. For example, with Rows.Fixed 1, r1=3
                // and r2=0 give rows 1 to 3.
                int top = Math.Max(Math.Min(Selection.r1, Selection.r2), Rows.Fixed);
                int left = Math.Max(Math.Min(Selection.c1, Selection.c2), Cols.Fixed);
                for (int row = top; row <= Math.Max(Selection.r1, Selection.r2); row++)
                {
                    info.SelRowList.Add(row);
                }
                for (int col = left; col <= Math.Max(Selection.c1, Selection.c2); col++)
                {
                    info.SelColList.Add(col);
                }
                // Paste rows run from the top to the last row of the grid, whatever the selection
                // height. They are empty when no selected row exists; for example, r1=r2=0 with
                // one fixed row gives top 1, which is past 0.
                for (int row = top; row < Rows.Count && info.SelRowList.Count > 0; row++)
                {
                    info.PasteRowList.Add(row);
                }
                for (int col = left; col < Cols.Count && info.SelColList.Count > 0; col++)
                {
                    info.PasteColList.Add(col);
                }
                return info;
            }
        }

        /// <summary>
        /// 選択範囲の行(固定行を除く)。設定するとその行の先頭から選択します。
        /// </summary>
        public override List<int> SelectedRowList
        {
            get
            {
                return SelectionInfo.SelRowList;
            }
            set
            {
                if (value != null && value.Count > 0)
                {
                    // Only the first row is used, and it is selected at its first non-fixed
                    // column. A null or empty list does nothing.
                    Select(value[0], Cols.Fixed);
                }
            }
        }
    }
}
