/*
 * Reads and writes per-index event settings (a display color and a column-visibility flag) as
 * DWORD values under one Event settings key, using the inherited current-user registry helpers,
 * with each index mapped to its own value name.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
	/// <summary>
	/// レジストリー取得クラス。
	/// </summary>
	class RegistoryAccessor : RegistryAccessor
	{

        #region 定数

        protected const string REG_EVENT_PATH_SETTING = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\Event";

        private const string DEFAULT_COLOR_FORMAT = "DefaultColor{0}";
		private const string DEFAULT_COLUMN_ENABLE = "ShowColumn{0}";

        #endregion 定数

        #region イベント


        public static void SetEventColor( int index, Color color )
		{
            // Index 3 yields the value name DefaultColor3; colors and columns use separate name
            // patterns under the same key.
            string fullkey = string.Format(DEFAULT_COLOR_FORMAT, index);
			// ToArgb packs alpha, red, green and blue into one 32-bit int, which FromArgb in
			// GetEventColor unpacks back into the same color.
			SetCurrentUserRegValueDword( REG_EVENT_PATH_SETTING, fullkey, color.ToArgb() );
		}

		public static Color GetEventColor( int index )
		{
            string fullkey = string.Format(DEFAULT_COLOR_FORMAT, index);
            return Color.FromArgb(GetCurrentUserRegValueDword(REG_EVENT_PATH_SETTING, fullkey));
		}

		public static void SetColumnShowParam( int index, bool isShow )
		{
            string fullkey = string.Format(DEFAULT_COLUMN_ENABLE, index);
            // Convert.ToInt32 stores true as 1 and false as 0.
            SetCurrentUserRegValueDword( REG_EVENT_PATH_SETTING, fullkey, Convert.ToInt32(isShow) );
		}

		public static bool GetColumnShowParam( int index )
		{
            string fullkey = string.Format(DEFAULT_COLUMN_ENABLE, index);
            // Convert.ToBoolean reads any nonzero stored value as true and only 0 as false.
            return Convert.ToBoolean(GetCurrentUserRegValueDword(REG_EVENT_PATH_SETTING, fullkey));
		}

        #endregion イベント
	}
}
