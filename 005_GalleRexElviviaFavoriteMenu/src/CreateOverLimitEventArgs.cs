/*
 * Event data holding the registration limit that would be exceeded. The constructor sets the value
 * once and Limit reads it.
 */
using System;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// 登録数が上限を超える場合のイベント引数
    /// </summary>
    public class CreateOverLimitEventArgs : EventArgs
    {
        #region カウント
        /// <summary>
        /// 登録上限
        /// </summary>
        private readonly int _LimitCount;

        /// <summary>
        /// 登録する上限数
        /// </summary>
        /// <value>登録する上限数</value>
        /// <returns>登録する上限数</returns>
        public int Limit
        {
            get { return _LimitCount; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CreateOverLimitEventArgs(int limitation)
        {
            // Any int is accepted unchecked, including zero or negative values.
            _LimitCount = limitation;
        }
        #endregion
    }
}
