using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.FileConverter.Info
{
    /// <summary>
    /// FlexGridSelectionInfoクラス
    /// </summary>
    public class FlexGridSelectionInfo : ICloneable
    {
        /// <summary>
        /// 選択行リスト
        /// </summary>
        private List<int> _selRowList;

        /// <summary>
        /// 選択列リスト
        /// </summary>
        private List<int> _selColList;

        /// <summary>
        /// 貼り付け行リスト
        /// </summary>
        private List<int> _pasteRowList;

        /// <summary>
        /// 貼り付け列リスト
        /// </summary>
        private List<int> _pasteColList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlexGridSelectionInfo()
        {
            // All four lists are created here, and the properties return these same instances.
            // Callers fill or clear them in place; they cannot assign new lists.
            _selRowList = new List<int>();
            _selColList = new List<int>();
            _pasteRowList = new List<int>();
            _pasteColList = new List<int>();
        }

        /// <summary>
        /// 選択行リスト
        /// </summary>
        public List<int> SelRowList
        {
            get { return _selRowList; }
        }

        /// <summary>
        /// 選択列リスト
        /// </summary>
        public List<int> SelColList
        {
            get { return _selColList; }
        }

        /// <summary>
        /// 貼り付け行リスト
        /// </summary>
        public List<int> PasteRowList
        {
            get { return _pasteRowList; }
        }

        /// <summary>
        /// 貼り付け列リスト
        /// </summary>
        public List<int> PasteColList
        {
            get { return _pasteColList; }
        }

        #region ICloneable メンバ

        /// <summary>
        /// クローン処理
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public object Clone()
        {
            // 自身のコピーを作成する
            FlexGridSelectionInfo copy = new FlexGridSelectionInfo();

            // 各リストの内容をクリアする
            copy.SelRowList.Clear();
            copy.SelColList.Clear();
            copy.PasteRowList.Clear();
            copy.PasteColList.Clear();

            copy.SelRowList.AddRange(_selRowList);
            copy.SelColList.AddRange(_selColList);
            copy.PasteRowList.AddRange(_pasteRowList);
            copy.PasteColList.AddRange(_pasteColList);

            // The copy gets four new lists of its own holding the same values, so it shares no list instance with
            // this object.
            return copy;
        }

        #endregion ICloneable メンバ
    }
}
