/*
 * Holds the display settings of one trend group: highlight, line thickness, time label kind,
 * legend, signal names, zoom rate, scrollbar and cursor positions, font size level and grids.
 * Field initializers supply the defaults. Next to the plain TimeLabelKind and ViewRate properties
 * are compatibility views that narrow the stored value on read and widen it on write. Those views
 * read and write the same backing fields as the plain properties. Copy transfers every setting
 * from another instance. LoggingUserSetting inherits all of this without adding anything.
 */
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Reader;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common {
#region クラス

///<summary>
/// グループ毎のユーザ設定情報のクラス
///</summary>
public class GroupUserSetting {
	#region メンバー変数
	private bool isHightright = true;							//!< ハイライト表示
  private bool isBoldLine = true;								//!< 太線表示設定
	private Definition.TIME_LABEL_KIND timeLabelKind;		//!< 時刻表示設定
	private bool isGraphLegend = true;							//!< 凡例表示設定
	private bool isShowSignalName = true;					//!< シグナル名表示設定
  private bool isShowCursorLabel;               //!< カーソル線のラベルの表示・非表示設定
  /// <summary>
  /// The default of 13 is also the fallback used by both compatibility zoom getters and by the
  /// ViewRate_compat setter. Through ViewRate_compat, 13 reads as Rate2.
  /// </summary>
  private int viewRate = 13;  //!< 拡大表示率
  private long focusSignalNo = -1;							//!< フォーカスシグナルNO
	private int scrollbarPosition;								//!< 時間スクロールバー位置
	private int cursorPosition;								    //!< 縦カーソル線位置
  private int multiCursorPosition;              //!< マルチカーソル線位置
  private bool isShowMultiCursor;               //!< マルチカーソル線表示非表示フラグ
  /// <summary>
  /// Each new instance asks FontSizeList for the default level when it is constructed.
  /// </summary>
  private int fontSizeLevel = Common.TrendUtil.FontSizeList.GetDefaultFontSizeLevel();								  //!< フォントサイズ
  private bool isShowVerticalGrid = true;     //!< 縦グリッド表示設定フラグ
  private bool isShowHorizontalGrid;          //!< 横グリッド表示設定フラグ
	#endregion

	#region プロパティ
	///<summary>
  /// ハイライト表示設定プロパティ
	///</summary>
	public bool IsHightright {
		get { return isHightright; }
		set { this.isHightright = value; }
	}

  /// <summary>
  /// 太線表示設定プロパティ
  /// </summary>
  public bool IsBoldLine {
    get { return isBoldLine; }
    set { this.isBoldLine = value; }
  }

	///<summary>
  /// 時刻表示プロパティ
	///</summary>
	public Definition.TIME_LABEL_KIND TimeLabelKind {
		get { return timeLabelKind; }
		set { this.timeLabelKind = value; }
	}
  /// <summary>
  /// 時刻表示プロパティ（6.70以前のお気に入りとの互換用）
  /// </summary>
  public Definition.TIME_LABEL_KIND TimeLabelKind_compat
  {
    // The getter folds DATETIME and DATE into TIME without changing the stored field. The plain
    // TimeLabelKind property therefore still returns the original kind.
    get {
      // 時刻か相対時間以外があった場合は「時刻」に統合する
      if (Definition.TIME_LABEL_KIND.DATETIME == this.timeLabelKind || Definition.TIME_LABEL_KIND.DATE == this.timeLabelKind) {
        return Definition.TIME_LABEL_KIND.TIME;
      }
      return this.timeLabelKind;
    }
    // The setter stores the folded value. Writing DATE here makes both this property and
    // TimeLabelKind read TIME afterwards.
    set {
      //「時刻」に統一
      if (Definition.TIME_LABEL_KIND.DATETIME == value || Definition.TIME_LABEL_KIND.DATE == value) {
        this.timeLabelKind = Definition.TIME_LABEL_KIND.TIME;
      }
      else this.timeLabelKind = value;
    }
  }

	///<summary>
  /// 凡例表示設定プロパティ
	///</summary>
	public bool IsGraphLegend {
		get { return isGraphLegend; }
		set { this.isGraphLegend = value; }
	}

  /// <summary>
  /// シグナル名表示設定プロパティ
  /// </summary>
  public bool IsShowSignalName {
    get { return isShowSignalName; }
    set { this.isShowSignalName = value; }
  }

  /// <summary>
  /// カーソル線のラベルの表示・非表示設定プロパティ
  /// </summary>
  public bool IsShowCursorLabel {
    get { return isShowCursorLabel; }
    set { this.isShowCursorLabel = value; }
  }

  /// <summary>
  /// 拡大表示率プロパティ
  /// </summary>
  public int ViewRate {
    get { return this.viewRate; }
    set { this.viewRate = value; }
  }
  /// <summary>
  /// 拡張ズームを含めた拡大表示率プロパティ(お気に入りバージョン互換用)
  /// (プラス方向は7.7.0以降でサポート)
  /// </summary>
  public int ViewRate_compat_Ex38 {
    // The getter clamps the stored rate. Values outside 1–38 read as 13, values 35–38 read as 34,
    // and 1–34 pass through unchanged. For example, 36 reads as 34 and 0 reads as 13.
    get {
      int viewRate = 0;
      // 拡大表示率の値を確認
      if (1 > this.viewRate || 38 < this.viewRate) {
        // 範囲を超えた場合は、拡大表示率を初期値に設定
        viewRate = 13;
      }
      else if (1 <= this.viewRate && this.viewRate <= 34) {
        // 拡大表示率が１～３４パーセントの場合
        viewRate = this.viewRate;
      }
      else {
        // 拡大表示率が３５～３８パーセントの場合
        viewRate = 34;
      }
      return viewRate;
    }
    set {
      // No range check is made, so out-of-range values are stored as given and clamped only when
      // they are read back.
      this.viewRate = value;
    }
  }
  /// <summary>
  /// 拡大表示率プロパティ(6.70以前との互換用)
  /// </summary>
  public int ViewRate_compat {
    // The getter sorts the stored rate into ViewRateID buckets. For example, 15 falls in 14–17 and
    // reads as Rate3, while 40 is out of range and reads as Rate2.
    get {
      int viewRate = 0;
      // 拡大表示率の値を確認
      if (1 > this.viewRate || 38 < this.viewRate) {
        // 範囲を超えた場合は、表示率（×２）に設定
        viewRate = (int)Define.ViewRateID.Rate2;
      }
      else if (5 >= this.viewRate) {
        // 拡大表示率が５パーセント以下の場合
        // 表示率（×０．５）
        viewRate = (int)Define.ViewRateID.Rate05;
      }
      else if (10 >= this.viewRate) {
        // 拡大表示率が６～１０パーセントの場合
        // 表示率（×１）
        viewRate = (int)Define.ViewRateID.Rate1;
      }
      else if (11 >= this.viewRate) {
        // 拡大表示率が１１パーセントの場合
        // 表示率（×３／２）
        viewRate = (int)Define.ViewRateID.Rate15;
      }
      else if (13 >= this.viewRate) {
        // 拡大表示率が１２～１３パーセントの場合
        // 表示率（×２）
        viewRate = (int)Define.ViewRateID.Rate2;
      }
      else if (17 >= this.viewRate) {
        // 拡大表示率が１４～１７パーセントの場合
        // 表示率（×３）
        viewRate = (int)Define.ViewRateID.Rate3;
      }
      else if (20 >= this.viewRate) {
        // 拡大表示率が１８～２０パーセントの場合
        // 表示率（×４）
        viewRate = (int)Define.ViewRateID.Rate4;
      }
      else if (22 >= this.viewRate) {
        // 拡大表示率が２１～２２パーセントの場合
        // 表示率（×５）
        viewRate = (int)Define.ViewRateID.Rate5;
      }
      else {
        // 拡大表示率が２３～３８パーセントの場合
        // 表示率（×１０）
        viewRate = (int)Define.ViewRateID.Rate10;
      }
      return viewRate;
    }
    set {
      // The setter maps each ID to one fixed rate inside its bucket: the bucket's top value, or 28
      // for Rate10. A round trip therefore turns 15 into 17, but leaves 5, 10, 11, 13, 17, 20, 22
      // and 28 unchanged. Any integer can be cast to the enum, and values that match no case store
      // 13.
      Define.ViewRateID viewRateID = (Define.ViewRateID)value;
      switch (viewRateID) {
      case Define.ViewRateID.Rate05:
        this.viewRate = 5;
        break;
      case Define.ViewRateID.Rate1:
        this.viewRate = 10;
        break;
      case Define.ViewRateID.Rate15:
        this.viewRate = 11;
        break;
      case Define.ViewRateID.Rate2:
        this.viewRate = 13;
        break;
      case Define.ViewRateID.Rate3:
        this.viewRate = 17;
        break;
      case Define.ViewRateID.Rate4:
        this.viewRate = 20;
        break;
      case Define.ViewRateID.Rate5:
        this.viewRate = 22;
        break;
      case Define.ViewRateID.Rate10:
        this.viewRate = 28;
        break;
      default:
        this.viewRate = 13;
        break;
      }
    }
  }

  /// <summary>
  /// フォーカスシグナルNOプロパティ
  /// </summary>
  public long FocusSignalNo {
    get { return focusSignalNo; }
    set { this.focusSignalNo = value; }
  }

	///<summary>
  /// 時間スクロールバー位置プロパティ
	///</summary>
	public int ScrollbarPosition {
		get { return scrollbarPosition; }
		set { this.scrollbarPosition = value; }
	}

	///<summary>
  /// 縦カーソル線位置プロパティ
	///</summary>
	public int CursorPosition {
		get { return cursorPosition; }
		set { this.cursorPosition = value; }
	}
  /// <summary>多カーソル線位置プロパティ</summary>
  public int MultiCursorPosition {
    get { return multiCursorPosition; }
    set { this.multiCursorPosition = value; }
  }
  /// <summary>多カーソル線表示プロパティ</summary>
  public bool IsShowMultiCursor {
    get { return isShowMultiCursor; }
    set { this.isShowMultiCursor = value; }
  }
  /// <summary>
  /// There is no range check, so levels that FontSizeList does not list are kept as given.
  /// </summary>
  public int FontSizeLevel
  {
    get { return fontSizeLevel; }
    set { fontSizeLevel = value; }
  }
  /// <summary>縦グリッド表示プロパティ</summary>
  public bool IsShowVerticalGrid
  {
    get { return isShowVerticalGrid; }
    set { isShowVerticalGrid = value; }
  }
  /// <summary>横グリッド表示プロパティ</summary>
  public bool IsShowHorizontalGrid
  {
    get { return isShowHorizontalGrid; }
    set { isShowHorizontalGrid = value; }
  }
	#endregion

  /// <summary>
  /// あるオブジェクトの情報をコピー
  /// </summary>
  /// <param name="org">コピー元のオブジェクト</param>
  public virtual void Copy(GroupUserSetting org) {
    // A null source leaves every setting of this instance unchanged.
    if (org == null) {
      return;
    }
    this.IsHightright = org.IsHightright;
    this.IsBoldLine = org.IsBoldLine;
    // TimeLabelKind and ViewRate are copied through the plain properties. DATE, DATETIME and
    // out-of-range zoom values therefore carry over unchanged instead of being folded.
    this.TimeLabelKind = org.TimeLabelKind;
    this.IsGraphLegend = org.IsGraphLegend;
    this.IsShowSignalName = org.IsShowSignalName;
    this.IsShowCursorLabel = org.IsShowCursorLabel;
    this.ViewRate = org.ViewRate;
    this.FocusSignalNo = org.FocusSignalNo;
    this.ScrollbarPosition = org.ScrollbarPosition;
    this.CursorPosition = org.CursorPosition;
    this.MultiCursorPosition = org.MultiCursorPosition;
    this.IsShowMultiCursor = org.IsShowMultiCursor;
    // This reads the source's backing field directly, which holds the same value its FontSizeLevel
    // property returns.
    this.FontSizeLevel = org.fontSizeLevel;
    this.IsShowVerticalGrid = org.IsShowVerticalGrid;
    this.IsShowHorizontalGrid = org.IsShowHorizontalGrid;
  }
}

#endregion クラス

/// <summary>
/// ロギング観測のユーザ設定情報のクラス
/// </summary>
public class LoggingUserSetting : GroupUserSetting { }
}
