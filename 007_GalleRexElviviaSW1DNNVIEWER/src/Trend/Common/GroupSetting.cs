/*
 * Holds the display settings of one graph group: colour numbers read from the registry when the
 * object is built, fixed red and cyan cursor colours, the text encoding choice, and two signal
 * lists. Signals enter the full list through Add, which points each signal's config back at this
 * group's decoding methods, so signal text follows the group's encoding setting at the moment it
 * is decoded. The visible list is a filtered copy of the full list that only UpdateShowSignals
 * rebuilds, so callers must call it after adding signals or changing their visibility. Copy
 * rebuilds everything from another group.
 */
using System.Collections;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// グループ１つ分の設定を保持
	/// </summary>
	public class GroupSetting
	{
		/// <summary>
		/// 表示データのリスト
		/// </summary>
		protected ArrayList showSignals = new ArrayList();

		/// <summary>
		/// 全データのリスト
		/// </summary>
		protected ArrayList allSignals = new ArrayList();

		/// <summary>
		/// 背景色
		/// </summary>
		protected int backColorNum = RegistryAccessor.GetGraphBackgroundColor();

		/// <summary>
		/// グリッド色
		/// </summary>
		protected int gridColorNum = RegistryAccessor.GetGraphGridColor();

		/// <summary>
		/// カーソル色
		/// </summary>
		protected int cursorColorNum = DrawUtil.ColorToRgb(System.Drawing.Color.Red);

		/// <summary>
		/// マルチカーソル色
		/// </summary>
		protected int multiCursorColorNum = DrawUtil.ColorToRgb(System.Drawing.Color.Cyan);	

		/// <summary>
		/// 垂直グリッド数
		/// </summary>
		protected int verticalGrids = 11;

		/// <summary>
		/// 現在のコードページ
		/// </summary>
		protected int currentCodePage = System.Text.Encoding.Default.CodePage;

		/// <summary>
		/// 全般設定
		/// </summary>
		protected GroupUserSetting userSetting;

		/// <summary>
		/// 読み込みincludeファイルのデータを抽出したもの
		/// </summary>
		protected GroupConfig config;

		/// <summary>
		/// UTF-16LE適用フラグ
		/// </summary>
		protected bool isApplyUTF16LE;

		/// <summary>
		/// 全般設定の取得と設定を行うプロパティ
		/// </summary>
		public GroupUserSetting UserSetting
		{
			get
			{
				return userSetting;
			}
			set
			{
				this.userSetting = value;
			}
		}

		/// <summary>
		/// コンフィグ定義でのグループ設定を取得と設定を行うプロパティ
		/// </summary>
		public GroupConfig Config
		{
			get
			{
				return config;
			}
			set
			{
				this.config = value;
			}
		}

		/// <summary>
		/// 全般設定、コンフィグ定義でのグループ設定がおあわれた状態のデータを抽出
		/// </summary>
		/// <param name="index">指定データのインデックス</param>
		/// <returns>指定されたデータの波形データ</returns>
		public SignalSetting this[int index]
		{
			get
			{
				// An index at or past the end of the visible list gives null instead of an
				// exception.
				if (index < showSignals.Count)
					return showSignals[index] as SignalSetting;

				return null;
			}
		}

		/// <summary>
		/// 表示データの数
		/// </summary>
		public int ShowSignalCount
		{
			get
			{
				return showSignals.Count;
			}
		}

		/// <summary>
		/// すべてのデータの列挙子
		/// </summary>
		public ArrayList AllSignals
		{
			get
			{
				return allSignals;
			}
		}


		/// <summary>
		/// すべてのデータ数
		/// </summary>
		public int AllSignalCount
		{
			get
			{
				return allSignals.Count;
			}
		}

		/// <summary>
		/// 背景色を取得と設定を行うプロパティ
		/// </summary>
		public int BackColorNum
		{
			get
			{
				return backColorNum;
			}
			set
			{
				this.backColorNum = value;
			}
		}

		/// <summary>
		/// グリッド色を取得と設定を行うプロパティ
		/// </summary>
		public int GridColorNum
		{
			get
			{
				return gridColorNum;
			}
			set
			{
				this.gridColorNum = value;
			}
		}


		/// <summary>
		/// カーソル色を取得を行うプロパティ
		/// </summary>
		public int CursorColorNum
		{
			// The cursor colours have no setter, so after construction only Copy can change them.
			get
			{
				return cursorColorNum;
			}
		}

		/// <summary>
		/// マルチカーソル色を取得を行うプロパティ
		/// </summary>
		public int MultiCursorColorNum
		{
			get
			{
				return multiCursorColorNum;
			}
		}

		/// <summary>
		/// 垂直グリッド数(除外補正なし)を取得と設定を行うプロパティ
		/// </summary>
		public int VerticalGrids
		{
			// Read-only as well: it stays 11 unless Copy brings in another group's value.
			get
			{
				return verticalGrids;
			}
		}

		/// <summary>
		/// 現在のコードページを取得と設定を行うプロパティ
		/// </summary>
		public int CurrentCodePage
		{
			get
			{
				return currentCodePage;
			}
			set
			{
				this.currentCodePage = value;
			}
		}

		/// <summary>
		/// UTF-16LE適用フラグを取得と設定を行うプロパティ
		/// walKの最上位ビットが1より大きい場合
		/// widchar   walk[] =L"あ亜";
		/// とソースに直書きするのを見る場合に使用する
		/// </summary>
		public bool IsApplyUTF16LE
		{
			get
			{
				return this.isApplyUTF16LE;
			}
			set
			{
				this.isApplyUTF16LE = value;
			}
		}

		/// <summary>
		/// 背景色、グリッド線色を設定します
		/// </summary>
		/// <param name="backColorNum">背景色</param>
		/// <param name="gridColorNum">グリッド色</param>
		public void SetParameter(int backColorNum, int gridColorNum)
		{
			this.backColorNum = backColorNum;
			this.gridColorNum = gridColorNum;
		}

		/// <summary>
		/// 全データのリストにデータを追加
		/// </summary>
		/// <param name="ss">追加するデータ（デバイス波形）</param>
		public void Add(SignalSetting ss)
		{
			// Both delegates are bound to this instance, so the signal decodes text with this
			// group's settings; setting CurrentCodePage or IsApplyUTF16LE later changes how
			// already added signals decode. Add does not refresh the visible list.
			ss.Config.currentEncoder = new SignalConfig.CurrentEncoderDelegate(currentEncoder);
			ss.Config.currentEncodingGet = new SignalConfig.CurrentEncodingGetDelegate(GetCurrentEncoding);
			allSignals.Add(ss);
		}

		/// <summary>
		/// 現在のコードページを取得
		/// </summary>
		/// <returns>現在のコードページ</returns>
		public System.Text.Encoding GetCurrentEncoding()
		{
			// The UTF-16LE flag wins over the code page: with the flag set and, say, code page 932
			// stored, Unicode (UTF-16 little-endian) is still returned.
			if (isApplyUTF16LE)
				return System.Text.Encoding.Unicode;
			else
				return System.Text.Encoding.GetEncoding(currentCodePage);
		}

		/// <summary>
		/// 文字列設定値を現在のエンコーディングに変換して文字列を返す
		/// </summary>
		/// <param name="data">現在のエンコーディングへ変換する前の文字列</param>
		/// <returns>変換後の文字列</returns>
		private string currentEncoder(byte[] data)
		{
			// Same choice as GetCurrentEncoding, applied to raw bytes, so the encoding reported
			// and the one used for decoding always agree.
			if (isApplyUTF16LE)
				return System.Text.Encoding.Unicode.GetString(data);
			else
				return System.Text.Encoding.GetEncoding(currentCodePage).GetString(data);
		}

		/// <summary>
		/// 表示データのリストを更新
		/// </summary>
		public void UpdateShowSignals()
		{
			// Rebuilt from scratch in allSignals order; a signal is kept only when it is a
			// SignalSetting, its data type is one Define.IsShowGraph accepts, and its IsShow flag
			// is on.
			showSignals.Clear();
			for (int i = 0; i < allSignals.Count; i++)
			{
				SignalSetting ss = allSignals[i] as SignalSetting;
				if (ss == null)
					continue;

				if (!Define.IsShowGraph(ss.Config.DataType))
					continue;

				if (!ss.IsShow)
					continue;

				showSignals.Add(ss);
			}
		}

		/// <summary>
		/// 指定されたデータをコピーする。
		/// </summary>
		/// <param name="org">コピー元データ</param>
		public virtual void Copy(GroupSetting org)
		{
			// A null source leaves every field as it was.
			if (org == null)
				return;

			this.backColorNum = org.BackColorNum;
			this.cursorColorNum = org.CursorColorNum;
			this.multiCursorColorNum = org.MultiCursorColorNum;
			this.gridColorNum = org.GridColorNum;
			this.verticalGrids = org.VerticalGrids;
			this.CurrentCodePage = org.CurrentCodePage;
			this.isApplyUTF16LE = org.isApplyUTF16LE;

			// userSetting and config are copied into in place, so both must already be set on this
			// instance.
			this.userSetting.Copy(org.UserSetting);
			this.config.Copy(org.Config);

			if (this.allSignals == null)
				this.allSignals = new ArrayList();
			this.allSignals.Clear();
			for (int i = 0; i < org.allSignals.Count; i++)
			{
				// Each signal is rebuilt by the factory with a number counting from 1 and its
				// source config, then filled from the source signal; going through Add rebinds its
				// decoding delegates to this group instead of the source.
				SignalConfig cfg = (org.allSignals[i] as SignalSetting).Config;
				SignalSetting ss = SignalSettingFactory.CreateInstance(i + 1, cfg);
				ss.Copy(org.allSignals[i] as SignalSetting);
				this.Add(ss);
			}
			// Needed so the visible list refers to the new copies rather than staying empty or
			// stale.
			UpdateShowSignals();

		}			
	}
}
