namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// 「モニタ対象ブロックの選択画面」親コンボボックス選択項目
    /// </summary>
    public class CommunicationEnum
    {
        #region 列挙

        /// <summary>
        /// 「モニタ対象ブロックの選択画面」親コンボボックス選択項目
        /// </summary>
        public enum SelectIONumber : int
        {
            //IOAddress
            /// <summary>
            /// 制御系
            /// </summary>
            PATH_CONTROL             = 0x3D0,
            /// <summary>
            /// 正系
            /// </summary>
            PATH_STANDBY             = 0x3D1,
            /// <summary>
            /// Aシステム
            /// </summary>
            PATH_ASYSTEM             = 0x3D2,
            /// <summary>
            /// Bシステム
            /// </summary>
            PATH_BSYSTEM             = 0x3D3,
            /// <summary>
            /// 外部入出力
            /// </summary>
            PATH_DIRECT              = 0x3FF,
            /// <summary>
            /// 計装
            /// </summary>
            PATH_OTHER               = 0x3D4,
            /// <summary>
            /// 何もなし
            /// </summary>
            PATH_NOTHING             = 0xFFF,
        }

        /// <summary>
        /// 「モニタ対象ブロックの選択画面」子コンボボックス選択項目
        /// </summary>
        public enum SelectCPUIONumber : int
        {
            /// <summary>
            /// 何もなし（キーがないときに返す）
            /// </summary>
            NOTHING                 = 0,

            /// <summary>
            /// 現用系制御側
            /// </summary>
            BACKUP_A_CONTROL        = 1,
            /// <summary>
            /// 現用系待機側
            /// </summary>
            BACKUP_A_STANDBY        = 2,
            /// <summary>
            /// 待機系制御側
            /// </summary>
            BACKUP_B_CONTROL        = 3,
            /// <summary>
            /// 待機系待機側
            /// </summary>
            BACKUP_B_STANDBY        = 4,
            /// <summary>
            /// 現用系制御側と現用系待機側どちらも存在しない場合
            /// </summary>
            BACKUP_A_NOTHING        = 5,
            /// <summary>
            /// 待機系制御側と待機系待機側どちらも存在しない場合
            /// </summary>
            BACKUP_B_NOTHING        = 6,
            /// <summary>
            /// 現用系制御, 現用系待機, 待機系制御, 待機系待機側全て存在しない場合
            /// </summary>
            BACKUP_NOTHING_NOTHING  = 7,

            /// <summary>
            /// Aシステム制御側
            /// </summary>
            SEPARATE_A_CONTROL        = 8,
            /// <summary>
            /// Aシステム待機側
            /// </summary>
            SEPARATE_A_STANDBY        = 9,
            /// <summary>
            /// Bシステム制御側
            /// </summary>
            SEPARATE_B_CONTROL        = 10,
            /// <summary>
            /// Bシステム待機側
            /// </summary>
            SEPARATE_B_STANDBY        = 11,
            /// <summary>
            /// Aシステム系制御側と現用系待機側どちらも存在しない場合
            /// </summary>
            SEPARATE_A_NOTHING        = 12,
            /// <summary>
            /// Bシステム系制御側と現用系待機側どちらも存在しない場合
            /// </summary>
            SEPARATE_B_NOTHING        = 13,
            /// <summary>
            /// Aシステム制御, Aシステム待機, Bシステム制御, Bシステム待機側全て存在しない場合
            /// </summary>
            SEPARATE_NOTHING_NOTHING  = 14,
        }

        /// <summary>
        /// 「モニタ対象ブロックの選択画面」子コンボボックス選択項目
        /// </summary>
        public enum SelectCPUABIONumber : int
        {
            /// <summary>
            /// 何もなし（キーがないときに返す）
            /// </summary>
            NOTHING                 = 0,

            /// <summary>
            /// Aシステム
            /// </summary>
            A_SYSTEM        = 1,
            /// <summary>
            /// Bシステム
            /// </summary>
            B_SYSTEM        = 2,
        }


        /// <summary>
        /// 「モニタ対象ブロックの選択画面」子コンボボックス選択項目
        /// </summary>
        public enum SelectCPUCtrlIONumber : int
        {
            /// <summary>
            /// 何もなし（キーがないときに返す）
            /// </summary>
            NOTHING                 = 0,

            /// <summary>
            /// 現用系
            /// </summary>
            CTRL_SYSTEM        = 1,
            /// <summary>
            /// 待機系
            /// </summary>
            SBY_SYSTEM        = 2,
        }
        #endregion
    }
}
