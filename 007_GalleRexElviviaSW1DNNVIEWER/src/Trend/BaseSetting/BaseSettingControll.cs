// The DEBUG boxes below are the maker's debugging aids. Apply runs on the file-reading thread,
// where no box may be shown (a box there is never answered under Mono and reading never ends), so
// they stay out of this build; the results the methods return report the failure instead.
#undef DEBUG
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.BaseSetting
{
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 基本設定の保存と適用
	/// </summary>
	//--------------------------------------------------------------------------------
	public class BaseSettingControll
	{

	////////////////////////////////////////////////////////////////////////////////
	// 定数
	////////////////////////////////////////////////////////////////////////////////
		/// <summary> 保存できる基本設定数の最大値 </summary>
		public const int BASESETTING_SAVE_MAX = 32;

		/// <summary> 保存できる基本設定数の最小値 </summary>
		public const int BASESETTING_SAVE_MIN = 0;

		/// <summary> ノード名(ViewSettings) </summary>
		public const string NDOENAME_VIEWSETTINGS = "ViewSettings";

		/// <summary> ノード名(ViewSetting) </summary>
		public const string NDOENAME_VIEWSETTING = "ViewSetting";

		/// <summary> ノード名(Trend) </summary>
		public const string NDOENAME_TREND = "Trend";

		/// <summary> ノード名(BaseSettings) </summary>
		public const string NDOENAME_BASESETTINGS = "BaseSettings";

		/// <summary> ノード名(GroupSetting) </summary>
		public const string NDOENAME_GROUPSETTING = "GroupSetting";

		/// <summary> ノード名(RealTimeECInfo) </summary>
		public const string NDOENAME_REALTIMEECINFO = "RealTimeECInfo";

		/// <summary> ノード名(GroupUserSetting) </summary>
		public const string NDOENAME_GROUPUSERSETTING = "GroupUserSetting";

		/// <summary> ノード名(AllSignals) </summary>
		public const string NDOENAME_ALLSIGNALS = "AllSignals";

		/// <summary> ノード名(SignalSetting) </summary>
		public const string NDOENAME_SIGNALSETTING = "SignalSetting";

		/// <summary> ノード名(SignalConfig) </summary>
		public const string NDOENAME_SIGNALCONFIG = "SignalConfig";

		/// <summary> Attributeの名前(BaseSettingIndex) </summary>
		public const string ATTRNAME_BASESETTINGINDEX = "BaseSettingIndex";

		/// <summary> Attributeの名前(CodePage) </summary>
		public const string ATTRNAME_CODEPAGE = "CodePage";

		/// <summary> Elementの名前(IsHightright) </summary>
		public const string ELEMENTNAME_ISHIGHRIGHT = "IsHightright";

		/// <summary> Elementの名前(IsBoldLine) </summary>
		public const string ELEMENTNAME_ISBOLDLINE = "IsBoldLine";

		/// <summary> Elementの名前(TimeLabelKind) </summary>
		public const string ELEMENTNAME_TIMELABELKIND = "TimeLabelKind";

		/// <summary> Elementの名前(IsGraphLegend) </summary>
		public const string ELEMENTNAME_ISGRAPHLEGEND = "IsGraphLegend";

		/// <summary> Elementの名前(IsShowSignalName) </summary>
		public const string ELEMENTNAME_ISSHOWSIGNALNAME = "IsShowSignalName";

		/// <summary> Elementの名前(IsShowCursorLabel) </summary>
		public const string ELEMENTNAME_ISSHOWCURSORLABEL = "IsShowCursorLabel";

		/// <summary> Elementの名前(ViewRate) </summary>
		public const string ELEMENTNAME_VIEWRATE = "ViewRate";
		
		/// <summary> Elementの名前(ViewRate38) </summary>
		public const string ELEMENTNAME_VIEWRATE38 = "ViewRate38";

		/// <summary> Elementの名前(FocusSignalNo) </summary>
		public const string ELEMENTNAME_FOCUSSIGNALNO = "FocusSignalNo";

		/// <summary> Elementの名前(LineColorNum) </summary>
		public const string ELEMENTNAME_LINECOLORNUM = "LineColorNum";

		/// <summary> Elementの名前(LineStyle) </summary>
		public const string ELEMENTNAME_LINESTYLE = "LineStyle";

		/// <summary> Elementの名前(UpperLimit) </summary>
		public const string ELEMENTNAME_UPPERLIMIT = "UpperLimit";

		/// <summary> Elementの名前(LowerLimit) </summary>
		public const string ELEMENTNAME_LOWERLIMIT = "LowerLimit";

		/// <summary> Elementの名前(RatioOfDrawY) </summary>
		public const string ELEMENTNAME_RATIOOFDRAWY = "RatioOfDrawY";

		/// <summary> Elementの名前(RatioOfDrawHeight) </summary>
		public const string ELEMENTNAME_RATIOOFDRAWHEIGHT = "RatioOfDrawHeight";

		/// <summary> Elementの名前(IsVisible) </summary>
		public const string ELEMENTNAME_ISVISIBLE = "IsVisible";

		/// <summary> Elementの名前(IsShow) </summary>
		public const string ELEMENTNAME_ISSHOW = "IsShow";

		/// <summary> Elementの名前(No) </summary>
		public const string ELEMENTNAME_NO = "No";

		/// <summary> Elementの名前(Name) </summary>
		public const string ELEMENTNAME_NAME = "Name";

		/// <summary> Elementの名前(Type) </summary>
		public const string ELEMENTNAME_TYPE = "Type";

		/// <summary> Elementの名前(Size) </summary>
		public const string ELEMENTNAME_SIZE = "Size";

		/// <summary> Elementの名前(FontSizeLevel) </summary>
		public const string ELEMENTNAME_FONTSIZELEVEL = "FontSizeLevel";

		/// <summary> Elementの名前(IsShowVerticalGrid) </summary>
		public const string ELEMENTNAME_ISSHOWVERTICALGRID = "IsShowVerticalGrid";

		/// <summary> Elementの名前(IsShowHorizontalGrid) </summary>
		public const string ELEMENTNAME_ISSHOWHORIZONTALGRID = "IsShowHorizontalGrid";

		/// <summary> Elementの名前(IsLogScale) </summary>
		public const string ELEMENTNAME_ISLOGSCALE = "IsLogScale";

		/// <summary> Elementの名前(ScalingOperator1) </summary>
		public const string ELEMENTNAME_SCALING_OPERATOR_1 = "ScalingOperator1";
		
		/// <summary> Elementの名前(ScalingOperator2) </summary>
		public const string ELEMENTNAME_SCALING_OPERATOR_2 = "ScalingOperator2";
		
		/// <summary> Elementの名前(ScalingValue1) </summary>
		public const string ELEMENTNAME_SCALING_VALUE_1 = "ScalingValue1";
		
		/// <summary> Elementの名前(ScalingValue2) </summary>
		public const string ELEMENTNAME_SCALING_VALUE_2 = "ScalingValue2";

		/// <summary> 保存ファイル名フォルダ </summary>
		public static readonly string BASESETTING_SAVE_FOLDER_NAME = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Define.APP_DATA_FOLDER + Path.DirectorySeparatorChar + "BaseSetting";

		/// <summary> 保存ファイル名 </summary>
		public static readonly string BASESETTING_SAVE_FILE_NAME = BASESETTING_SAVE_FOLDER_NAME + Path.DirectorySeparatorChar + "BaseSettings";

	////////////////////////////////////////////////////////////////////////////////
	// 列挙型
	////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// メソッドの戻り値用の結果
		/// </summary>
		public enum RESULT
		{
			/// <summary> 正常 </summary>
			SUCCESS = 0,

			/// <summary> 正常(検索の結果、対象が見つからず) </summary>
			SUCCESS_TARGET_NOTFOUND,

			/// <summary> 正常(ファイルが存在しない) </summary>
			SUCCESS_FILE_NOTFOUND,

			/// <summary> ファイルアクセス不可 </summary>
			ERR_FILE_CANT_ACCESS,

			/// <summary> ファイルが壊れている </summary>
			ERR_FILE_IS_BROKEN,

			/// <summary> その他 </summary>
			ERR_OTHER
		}

	////////////////////////////////////////////////////////////////////////////////
	// 公開メソッド
	////////////////////////////////////////////////////////////////////////////////
		#region 登録メソッド(Regist)
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 引数で渡された基本設定を保存
		/// </summary>
		/// <param name="groupSetting">[In]基本設定のグループ設定</param>
		/// <param name="graphPropGroupSetting">[In]イベント基本設定画面のグループ設定</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		public static RESULT Regist(GroupSetting groupSetting, GroupSetting graphPropGroupSetting)
		{
			if (groupSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			XmlDocument xmlDoc = new XmlDocument();
			int index = 0;

			// ファイルの読込
			RESULT result = GetXmlBaseSetting(xmlDoc);
			switch (result)
			{
				case RESULT.SUCCESS:

					// ファイルが読み取り属性かどうかチェック
					if (RESULT.ERR_FILE_CANT_ACCESS == CheckReadOnly())
					{
						// 読み取り属性だったら黙ってリターン
						return RESULT.ERR_FILE_CANT_ACCESS;
					}

					// シグナル情報が完全に一致する基本設定インデックスを取得
					result = GetBaseSettingIndex(xmlDoc, groupSetting, out index);

					switch (result)
					{
						// シグナル情報が一致しない場合：何もしない
						case RESULT.SUCCESS_TARGET_NOTFOUND:
							break;

						// シグナル情報が一致する場合
						case RESULT.SUCCESS:

							// 基本設定インデックスの値が不正ならエラーリターン
							if(CheckSettingNum(index, false) == false)
							{
								return RESULT.ERR_FILE_IS_BROKEN;
							}
							break;

						// 何かエラー
						default:
							return result;
					}
					break;

				case RESULT.SUCCESS_FILE_NOTFOUND:
					// ファイルが存在しない場合は新規に作成する
					result = CreateBaseSettingXML(xmlDoc);
					if(result != RESULT.SUCCESS)
					{
						// 何か失敗していたら何もしないでリターン
						return result;
					}
					break;

				// 何かエラー
				default:
					return result;
			}

			// 基本設定の登録
			result = RegistBaseSetting(xmlDoc, groupSetting, graphPropGroupSetting, index);
			if(result != RESULT.SUCCESS)
			{
				// 何か失敗していたら何もしないでリターン
				return result;
			}

			// ファイルの保存
			result = SaveXmlBaseSetting(xmlDoc);
			if(result != RESULT.SUCCESS)
			{
				// 何か失敗していたら何もしないでリターン
				return result;
			}

			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 引数で渡された基本設定を保存
		/// </summary>
		/// <param name="groupSetting">[In]基本設定のグループ設定</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		public static RESULT Regist(GroupSetting groupSetting)
		{
			return Regist(groupSetting, null);
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 引数で渡された基本設定を適用
		/// </summary>
		/// <param name="groupSetting">[In/Out]基本設定のグループ設定</param>
		/// <param name="graphPropGroupSetting">[In/Out]イベント基本設定画面のグループ設定</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		public static RESULT Apply(GroupSetting groupSetting, GroupSetting graphPropGroupSetting)
		{
			if (groupSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			XmlDocument xmlDoc = new XmlDocument();
			int index;

			// ファイルの読込
			RESULT result = GetXmlBaseSetting(xmlDoc);
			switch (result)
			{
				// ファイルが読み込めた場合
				case RESULT.SUCCESS:

					// ファイルが読み取り属性かどうかチェック
					if (RESULT.ERR_FILE_CANT_ACCESS == CheckReadOnly())
					{
						// 読み取り属性だったら黙ってリターン
						return RESULT.ERR_FILE_CANT_ACCESS;
					}
					break;

				// ファイルが存在しない場合
				case RESULT.SUCCESS_FILE_NOTFOUND:
					// 対象が見つからないと同じ扱いにする
					return RESULT.SUCCESS_TARGET_NOTFOUND;

				// 何かエラー
				default:
					return result;
			}

			// シグナル情報が一致する基本設定インデックスを取得
			index = 0;
			result = GetBaseSettingIndex(xmlDoc, groupSetting, out index);
			switch (result)
			{
				// シグナル情報が一致した場合
				case RESULT.SUCCESS:

					// 基本設定インデックスの値が不正ならエラーリターン
					if(CheckSettingNum(index, false) == false)
					{
						return RESULT.ERR_FILE_IS_BROKEN;
					}
					break;

				// 何かエラー
				default:
					return result;
			}

			// 基本設定で設定されている情報を読み込んで、引数に反映する
			result = ReadAndApplyBaseSetting(xmlDoc, groupSetting, graphPropGroupSetting, index);
			if (result != RESULT.SUCCESS)
			{
				// 何か失敗していたら何もしない
				return result;
			}

			// 波形表示可能な信号は最大で GRAPH_SHOW_SIGNAL_MAXまで
			int graph_max = 0;
			foreach (SignalSetting targetSetting in groupSetting.AllSignals)
			{
				if (targetSetting == null || targetSetting.Config == null)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}
				if (targetSetting.IsShow == false)
				{
					continue;
				}
				if (graph_max < Definition.GRAPH_SHOW_SIGNAL_MAX && SW1DNN_VIEWER.Common.Define.IsShowGraph(targetSetting.Config.DataType) == true)
				{
					graph_max++;
				}
				else
				{
					targetSetting.IsShow = false;
				}
			}

			// 表示している信号が0の場合は"-"の信号で1つ表示してしまったという
			// 意味が分からないバグになってしまうので、ここで0を検査
			if (graph_max == 0)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			// ファイルの保存
			result = SaveXmlBaseSetting(xmlDoc);
			if(result != RESULT.SUCCESS)
			{
				// 何か失敗していたら何もしないでリターン
				return result;
			}

			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 引数で渡された基本設定を適用
		/// </summary>
		/// <param name="groupSetting">[In/Out]基本設定のグループ設定</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		public static RESULT Apply(GroupSetting groupSetting)
		{
			return Apply(groupSetting, null);
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 基本設定保存ファイルを削除
		/// </summary>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		public static RESULT DeleteBaseSettingFile()
		{
			try
			{
				File.Delete(BASESETTING_SAVE_FILE_NAME);
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_Delete", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_CANT_ACCESS;
			}

			return RESULT.SUCCESS;
		}
		#endregion

		#region 共通メソッド(プライベート)
		//--------------------------------------------------------------------------------
		/// <summary>
		/// XML形式ファイルの基本設定を読込
		/// </summary>
		/// <param name="xmlDoc">[Out]ドキュメントオブジェクト</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT GetXmlBaseSetting(XmlDocument xmlDoc)
		{
			if (xmlDoc == null)
			{
				return RESULT.ERR_OTHER;
			}

			// ファイルの存在のチェック
			if (File.Exists(BASESETTING_SAVE_FILE_NAME) == false)
			{
				return RESULT.SUCCESS_FILE_NOTFOUND;
			}

			// ファイルの読込
			try
			{
				xmlDoc.Load(BASESETTING_SAVE_FILE_NAME);
			}
			catch (XmlException e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_Read", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_Read", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_CANT_ACCESS;
			}

			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// XML形式ファイルの基本設定を保存
		/// </summary>
		/// <param name="xmlDoc">[In]ドキュメントオブジェクト</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT SaveXmlBaseSetting(XmlDocument xmlDoc)
		{
			if (xmlDoc == null)
			{
				return RESULT.ERR_OTHER;
			}

			try
			{
				// ディレクトリが無かったら作成
				if (Directory.Exists(BASESETTING_SAVE_FOLDER_NAME) == false)
				{
					Directory.CreateDirectory(BASESETTING_SAVE_FOLDER_NAME);
				}
				
				xmlDoc.Save(BASESETTING_SAVE_FILE_NAME);
			}
			catch (XmlException e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_Save", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_Save", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_CANT_ACCESS;
			}

			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 基本設定保存ファイルが読み取り属性かどうかチェック
		/// </summary>
		/// <returns>メソッドの処理結果(読取属性だった場合はERR_FILE_CANT_ACCESS)</returns>
		//--------------------------------------------------------------------------------
		private static RESULT CheckReadOnly()
		{
			try {
				if (File.Exists (BASESETTING_SAVE_FILE_NAME) == true &&
					(FileAttributes.ReadOnly == (File.GetAttributes (BASESETTING_SAVE_FILE_NAME) & FileAttributes.ReadOnly))) {
					return RESULT.ERR_FILE_CANT_ACCESS;
				}
			} catch (Exception e) {
#if DEBUG
				System.Windows.Forms.MessageBox.Show (e.Message, "BaseSettingControll_CheckReadOnly", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_CANT_ACCESS;
			}
			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// デフォルトのXML形式の基本設定を作成
		/// </summary>
		/// <param name="xmlDoc">[Out]ドキュメントオブジェクト</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT CreateBaseSettingXML(XmlDocument xmlDoc)
		{
			if (xmlDoc == null)
			{
				return RESULT.ERR_OTHER;
			}

			/*
			 * デフォルトのファイルは以下のような形式
			 * 
			 * <?xml version="1.0" encoding="utf-8" standalone="yes" ?>
			 * <ViewSettings>
			 *     <ViewSetting>
			 *         <Trend>
			 *             <BaseSettings />
			 *         </Trend>
			 *     </ViewSetting>
			 * </ViewSettings>
			 */

			// ファイルがなかった場合の雛形作成
			XmlNode ndVWS = null;
			XmlNode ndVWSn = null;
			XmlNode ndTR = null;

			try
			{
				bool isCreated = false;

				// <ViewSettings>を作成
				if ((ndVWS = xmlDoc.AppendChild(xmlDoc.CreateElement(NDOENAME_VIEWSETTINGS))) != null)
				{
					// <ViewSetting>を作成
					if ((ndVWSn = ndVWS.AppendChild(xmlDoc.CreateElement(NDOENAME_VIEWSETTING))) != null)
					{
						// <Trend>を作成
						if ((ndTR = ndVWSn.AppendChild(xmlDoc.CreateElement(NDOENAME_TREND))) != null)
						{
							// <BaseSettings>を作成
							if (ndTR.AppendChild(xmlDoc.CreateElement(NDOENAME_BASESETTINGS)) != null)
							{
								isCreated = true;
							}
						}
					}
				}
				if (isCreated == false)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}

				// XML宣言を作成
				xmlDoc.InsertBefore(xmlDoc.CreateXmlDeclaration("1.0", System.Text.Encoding.GetEncoding(Define.internalEncoding).WebName, "yes"), xmlDoc.DocumentElement);
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_Create", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// シグナル情報が一致する基本設定インデックスを取得
		/// </summary>
		/// <param name="xmlDoc">[In]ドキュメントオブジェクト</param>
		/// <param name="groupSetting">[In]グループ設定</param>
		/// <param name="index">[Out]インデックス値(戻り値がSUCCESS_TARGET_NOTFOUNDの場合は値は不定であり、使用できない)</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT GetBaseSettingIndex(XmlDocument xmlDoc, GroupSetting groupSetting, out int index)
		{
			index = 0;
			if (xmlDoc == null || groupSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			XmlNode ndTR = null;
			XmlNode ndBS = null;
			XmlNodeList nodeListGS = null;
			try
			{

				if ((ndTR = AbsFavoriteAccessor.GetXmlChildNode(xmlDoc.DocumentElement.FirstChild, NDOENAME_TREND)) == null ||
					(ndBS = AbsFavoriteAccessor.GetXmlChildNode(ndTR, NDOENAME_BASESETTINGS)) == null ||
					 (nodeListGS = ndBS.SelectNodes(NDOENAME_GROUPSETTING)) == null)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_GetIndex", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			// 保存件数チェック
			if(CheckSettingNum(nodeListGS.Count, false) == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			bool indexGot = false;
			int i;
			RESULT result;
			string attrBaseSettingIndex;
			for (i = 0; i < nodeListGS.Count; i++)
			{
				if ((result = CheckIsMatchGroupSetting(nodeListGS[i], groupSetting)) == RESULT.ERR_FILE_IS_BROKEN ||
					result == RESULT.SUCCESS_TARGET_NOTFOUND)
				{
					// 一致しない、またはこのグループ設定のシグナル情報はわからないので、無視して次へ
					continue;
				}
				else if (result != RESULT.SUCCESS)
				{
					// それ以外は何かのエラー
					return result;
				}

				// 「基本設定インデックス」の読込
				attrBaseSettingIndex = null;
				if ((attrBaseSettingIndex = XmlUtil.GetXmlAttribute(nodeListGS[i], ATTRNAME_BASESETTINGINDEX)) != null &&
					int.TryParse(attrBaseSettingIndex, out index) == true &&
					CheckSettingNum(index, false) == true)
				{
					indexGot = true;

					// 見つけたらブレイク
					break;
				}
				else
				{
					// 属性が見つからなかったり、値がデータ型の範囲外の場合はエラー
					return RESULT.ERR_FILE_IS_BROKEN;
				}
			}

			if(indexGot == false)
			{
				// どれもシグナル情報が一致しなかったら対象なし
				return RESULT.SUCCESS_TARGET_NOTFOUND;
			}

			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 基本設定を登録
		/// </summary>
		/// <param name="xmlDoc">[In/Out]ドキュメントオブジェクト</param>
		/// <param name="groupSetting">[In]グループ設定</param>
		/// <param name="graphPropGroupSetting">[In]イベント基本設定画面のグループ設定</param>
		/// <param name="index">[In]インデックス値(0～BASESETTING_SAVE_MAX)</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT RegistBaseSetting(XmlDocument xmlDoc, GroupSetting groupSetting, GroupSetting graphPropGroupSetting, int index)
		{
			if (xmlDoc == null || groupSetting == null || CheckSettingNum(index, true) == false)
			{
				return RESULT.ERR_OTHER;
			}

			XmlNode ndTR = null;
			XmlNode ndBS = null;
			XmlNodeList nodeListGS = null;

			try
			{
				if ((ndTR = AbsFavoriteAccessor.GetXmlChildNode(xmlDoc.DocumentElement.FirstChild, NDOENAME_TREND)) == null ||
					(ndBS = AbsFavoriteAccessor.GetXmlChildNode(ndTR, NDOENAME_BASESETTINGS)) == null ||
					 (nodeListGS = ndBS.SelectNodes(NDOENAME_GROUPSETTING)) == null)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_Regist", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			// 保存件数チェック
			if (CheckSettingNum(nodeListGS.Count, true) == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			// ノードリストをArrayListに詰替え
			ArrayList arrNodeGS = new ArrayList();

			foreach (XmlNode nodeGs in nodeListGS)
			{
				arrNodeGS.Add(nodeGs);
			}
			nodeListGS = null;

			// 設定保存
			RESULT result = RegistGroupSetting(xmlDoc, ndBS, groupSetting);
			if(result != RESULT.SUCCESS)
			{
				return result;
			}
			if (graphPropGroupSetting != null)
			{
				XmlNode ndGPS = AbsFavoriteAccessor.GetXmlChildNode(ndBS, NDOENAME_REALTIMEECINFO);
				if (ndGPS == null)
				{
					// イベント基本設定がなかったら作成する
					ndGPS = ndBS.AppendChild(xmlDoc.CreateElement(NDOENAME_REALTIMEECINFO));
				}
				// 以前のイベント基本設定は削除する
				ndGPS.RemoveAll();

				result = RegistGroupSetting(xmlDoc, ndGPS, graphPropGroupSetting);
				if(result != RESULT.SUCCESS)
				{
					return result;
				}
			}

			// 引数のインデックスが0以外なら該当のものを、保存件数がMAXなら最終のものを削除
			if (index != 0 || arrNodeGS.Count >= BASESETTING_SAVE_MAX)
			{
				int removeIndex = ((index == 0)? BASESETTING_SAVE_MAX : index);

				result = RemoveGroupSetting(arrNodeGS, removeIndex);
				if(result != RESULT.SUCCESS)
				{
					return result;
				}
				
				result = DecrementIndex(arrNodeGS, removeIndex);
				if(result != RESULT.SUCCESS)
				{
					return result;
				}
			}

			// インデックスをインクリメント(今回登録したやつは1になる)
			result = IncrementIndex(arrNodeGS, BASESETTING_SAVE_MAX);
			if(result != RESULT.SUCCESS)
			{
				return result;
			}

			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 引数の基本設定インデックスの値から、基本設定に設定されている値を読込み、引数の構造体に反映させる
		/// </summary>
		/// <param name="xmlDoc">[In]ドキュメントオブジェクト</param>
		/// <param name="groupSetting">[In/Out]グループ設定</param>
		/// <param name="graphPropGroupSetting">[In/Out]イベント基本設定画面のグループ設定</param>
		/// <param name="index">[In]基本設定インデックス</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT ReadAndApplyBaseSetting(XmlDocument xmlDoc, GroupSetting groupSetting, GroupSetting graphPropGroupSetting, int index)
		{
			if (xmlDoc == null || groupSetting == null || CheckSettingNum(index, false) == false)
			{
				return RESULT.ERR_OTHER;
			}

			XmlNode ndTR = null;
			XmlNode ndBS = null;
			XmlNodeList nodeListGS = null;

			try
			{
				if ((ndTR = AbsFavoriteAccessor.GetXmlChildNode(xmlDoc.DocumentElement.FirstChild, NDOENAME_TREND)) == null ||
					(ndBS = AbsFavoriteAccessor.GetXmlChildNode(ndTR, NDOENAME_BASESETTINGS)) == null ||
					 (nodeListGS = ndBS.SelectNodes(NDOENAME_GROUPSETTING)) == null)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_ReadApply", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			// 保存件数チェック
			if (CheckSettingNum(nodeListGS.Count, false) == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			XmlNode nodeGS = null;
			RESULT result;

			// 対象の基本設定ノードリストを取得
			result = GetBaseSetting(nodeListGS, index, ref nodeGS);
			if(result != RESULT.SUCCESS)
			{
				// ここで来るのはおかしい
				return result;
			}

			// 基本設定を取得し、引数の構造体に反映する
			result = ReadAndApplyGroupSetting(nodeGS, groupSetting);
			if (result != RESULT.SUCCESS)
			{
				return result;
			}

			if (graphPropGroupSetting != null)
			{
				XmlNode ndGPS = AbsFavoriteAccessor.GetXmlChildNode(ndBS, NDOENAME_REALTIMEECINFO);
				XmlNode ndGPSn = null;
				if (ndGPS != null)
				{
					ndGPSn = AbsFavoriteAccessor.GetXmlChildNode(ndGPS, NDOENAME_GROUPSETTING);
				}

				// 基本設定を取得し、引数の構造体に反映する
				if (ndGPSn != null)
				{
					result = ReadAndApplyGroupSetting(ndGPSn, graphPropGroupSetting);
					if (result != RESULT.SUCCESS)
					{
						return result;
					}
				}
			}

			// 対象の基本設定以下のインデックスをインクリメントする
			result = IncrementIndex(nodeListGS, index);
			if(result != RESULT.SUCCESS)
			{
				return result;
			}

			return RESULT.SUCCESS;
		}

		/// <summary>
		/// 引数のインデックスより小さい値のインデックスノードをすべてインクリメントする
		/// </summary>
		/// <param name="nodeListBaseSetting">[In/Out]基本設定ノードリスト</param>
		/// <param name="controllIndex">[In]インデックス値(0～BASESETTING_SAVE_MAX)</param>
		/// <returns>メソッドの処理結果</returns>
		private static RESULT IncrementIndex(XmlNodeList nodeListBaseSetting, int controllIndex)
		{
			if (nodeListBaseSetting == null || CheckSettingNum(controllIndex, false) == false)
			{
				return RESULT.ERR_OTHER;
			}

			foreach (XmlNode nodeBaseSetting in nodeListBaseSetting)
			{
				string attrBaseSettingIndex = null;
				int index = 0;

				// 「基本設定インデックス」の取得
				if ((attrBaseSettingIndex = XmlUtil.GetXmlAttribute(nodeBaseSetting, ATTRNAME_BASESETTINGINDEX)) == null ||
					int.TryParse(attrBaseSettingIndex, out index) == false)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}

				// 引数のインデックスより小さいかチェック
				if (index < controllIndex)
				{
					index++;

					// ファイル情報更新
					if (XmlUtil.SetXmlAttribute(null, nodeBaseSetting, ATTRNAME_BASESETTINGINDEX, index.ToString(CultureInfo.InvariantCulture)) == false)
					{
						return RESULT.ERR_FILE_IS_BROKEN;
					}
				}
			}
			return RESULT.SUCCESS;
		}

		/// <summary>
		/// 引数のインデックスより小さい値のインデックスノードをすべてインクリメントする
		/// </summary>
		/// <param name="nodeListBaseSetting">[In/Out]基本設定ノードリスト</param>
		/// <param name="controllIndex">[In]インデックス値(0～BASESETTING_SAVE_MAX)</param>
		/// <returns>メソッドの処理結果</returns>
		private static RESULT IncrementIndex(ArrayList nodeListBaseSetting, int controllIndex)
		{
			if (nodeListBaseSetting == null || CheckSettingNum(controllIndex, false) == false)
			{
				return RESULT.ERR_OTHER;
			}

			foreach (XmlNode nodeBaseSetting in nodeListBaseSetting)
			{
				string attrBaseSettingIndex = null;
				int index = 0;

				// 「基本設定インデックス」の取得
				if ((attrBaseSettingIndex = XmlUtil.GetXmlAttribute(nodeBaseSetting, ATTRNAME_BASESETTINGINDEX)) == null ||
					int.TryParse(attrBaseSettingIndex, out index) == false)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}

				// 引数のインデックスより小さいかチェック
				if (index < controllIndex)
				{
					index++;

					// ファイル情報更新
					if (XmlUtil.SetXmlAttribute(null, nodeBaseSetting, ATTRNAME_BASESETTINGINDEX, index.ToString(CultureInfo.InvariantCulture)) == false)
					{
						return RESULT.ERR_FILE_IS_BROKEN;
					}
				}
			}
			return RESULT.SUCCESS;
		}

		/// <summary>
		/// 引数のインデックスより大きい値のインデックスノードをすべてデクリメントする
		/// </summary>
		/// <param name="nodeListBaseSetting">[In/Out]基本設定ノードリスト</param>
		/// <param name="controllIndex">[In]インデックス値(0～BASESETTING_SAVE_MAX)</param>
		/// <returns>メソッドの処理結果</returns>
		private static RESULT DecrementIndex(ArrayList nodeListBaseSetting, int controllIndex)
		{
			if (nodeListBaseSetting == null || CheckSettingNum(controllIndex, false) == false)
			{
				return RESULT.ERR_OTHER;
			}

			foreach (XmlNode nodeBaseSetting in nodeListBaseSetting)
			{
				string attrBaseSettingIndex = null;
				int index = 0;

				// 「基本設定インデックス」の取得
				if ((attrBaseSettingIndex = XmlUtil.GetXmlAttribute(nodeBaseSetting, ATTRNAME_BASESETTINGINDEX)) == null ||
					int.TryParse(attrBaseSettingIndex, out index) == false)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}

				// 引数のインデックスより大きいかチェック
				if (index > controllIndex)
				{
					index--;

					// ファイル情報更新
					if (XmlUtil.SetXmlAttribute(null, nodeBaseSetting, ATTRNAME_BASESETTINGINDEX, index.ToString(CultureInfo.InvariantCulture)) == false)
					{
						return RESULT.ERR_FILE_IS_BROKEN;
					}
				}
			}
			return RESULT.SUCCESS;
		}

		private static RESULT GetBaseSetting(XmlNodeList nodeListBaseSetting, int targetIndex, ref XmlNode nodeTargetBaseSetting)
		{
			if (nodeListBaseSetting == null || CheckSettingNum(targetIndex, false) == false)
			{
				return RESULT.ERR_OTHER;
			}

			bool isFind = false;
			foreach (XmlNode XmlNodeBaseSetting in nodeListBaseSetting)
			{
				// 「基本設定インデックス」の取得
				string attrBaseSettingIndex = null;
				int index = 0;
				if ((attrBaseSettingIndex = XmlUtil.GetXmlAttribute(XmlNodeBaseSetting, ATTRNAME_BASESETTINGINDEX)) == null ||
					int.TryParse(attrBaseSettingIndex, out index) == false)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}

				// 引数のインデックスと一致しているかチェック
				if (index == targetIndex)
				{
					nodeTargetBaseSetting = XmlNodeBaseSetting;
					isFind = true;
					break;
				}
			}

			if (isFind == false)
			{
				return RESULT.SUCCESS_TARGET_NOTFOUND;
			}

			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 引数で渡されたノードからグループ基本設定を取得し、引数で渡された構造体に反映させる
		/// </summary>
		/// <param name="nodeGroupSetting">[In]グループ基本設定ノード</param>
		/// <param name="groupSetting">[In/Out]グループ設定の構造体</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT ReadAndApplyGroupSetting(XmlNode nodeGroupSetting, GroupSetting groupSetting)
		{
			if (nodeGroupSetting == null || groupSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			string attrCodePage = null;
			int codePage = EncodingUtil.DefaultEncoding.CodePage;
			if ((attrCodePage = XmlUtil.GetXmlAttribute(nodeGroupSetting, ATTRNAME_CODEPAGE)) == null)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			groupSetting.CurrentCodePage = int.TryParse(attrCodePage, out codePage) ? codePage : EncodingUtil.DefaultEncoding.CodePage;

			XmlNode nodeUserSetting = null;
			try
			{
				if ((nodeUserSetting = AbsFavoriteAccessor.GetXmlChildNode(nodeGroupSetting, NDOENAME_GROUPUSERSETTING)) == null)
				{
					// 「グループ設定」
					return RESULT.ERR_FILE_IS_BROKEN;
				}
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_GroupReadApply", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			RESULT result = ReadAndApplyGroupUserSetting(nodeUserSetting, groupSetting.UserSetting);
			if(result != RESULT.SUCCESS)
			{
				return result;
			}

			XmlNode nodeAllSignals = null;
			try
			{
				if ((nodeAllSignals = AbsFavoriteAccessor.GetXmlChildNode(nodeGroupSetting, NDOENAME_ALLSIGNALS)) == null)
				{
					// 「全信号設定」
					return RESULT.ERR_FILE_IS_BROKEN;
				}
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_AllSignalReadApply", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			result = ReadAndApplyAllSignals(nodeAllSignals, groupSetting);
			if(result != RESULT.SUCCESS)
			{
				return result;
			}

			// 「基本設定インデックス」の不整合防止のため、一番最後に保存された設定ということにしておく
			if (XmlUtil.SetXmlAttribute(null, nodeGroupSetting, ATTRNAME_BASESETTINGINDEX, "0") == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 引数で渡されたノードからグループユーザー設定を取得し、引数で渡された構造体に反映させる
		/// </summary>
		/// <param name="nodeGroupUserSetting">[In]グループユーザー設定ノード</param>
		/// <param name="groupUserSetting">[In/Out]グループユーザー設定の構造体</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT ReadAndApplyGroupUserSetting(XmlNode nodeGroupUserSetting, GroupUserSetting groupUserSetting)
		{
			if (nodeGroupUserSetting == null || groupUserSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			string elIsHightright = null;
			string elIsBoldLine = null;
			string elTimeLabelKind = null;
			string elIsGraphLegend = null;
			string elIsShowSignalName = null;
			string elIsShowCursorLabel = null;
			string elViewRate = null;
			string elViewRate38 = null;
			string elFocusSignalNo = null;
			string elFontSizeLevel = null;
			string elIsShowVerticalGrid = null;
			string elIsShowHorizontalGrid = null;

			if ((elIsHightright = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_ISHIGHRIGHT)) == null ||
				(elIsBoldLine = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_ISBOLDLINE)) == null ||
				(elTimeLabelKind = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_TIMELABELKIND)) == null ||
				(elIsGraphLegend = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_ISGRAPHLEGEND)) == null ||
				(elIsShowSignalName = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_ISSHOWSIGNALNAME)) == null ||
				(elIsShowCursorLabel = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_ISSHOWCURSORLABEL)) == null ||
				(elViewRate = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_VIEWRATE)) == null ||
				(elFocusSignalNo = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_FOCUSSIGNALNO)) == null)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			//'16/09/08 独自信号追加後バージョンで A4相当サイズ対応
			elViewRate38 = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_VIEWRATE38);

			//'17/03/13 FontSize調整対応
			elFontSizeLevel = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_FONTSIZELEVEL);

			//'17/07/01 グリッド表示対応
			elIsShowVerticalGrid = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_ISSHOWVERTICALGRID);
			elIsShowHorizontalGrid = XmlUtil.GetXmlElement(nodeGroupUserSetting, ELEMENTNAME_ISSHOWHORIZONTALGRID);

			GroupUserSetting new_setting = GroupUserSettingFactory.CreateInstance();

			bool isHightright = new_setting.IsHightright;
			groupUserSetting.IsHightright =
				(bool.TryParse(elIsHightright, out isHightright) == true) ?
				isHightright : new_setting.IsHightright;

			bool isBoldLine = new_setting.IsBoldLine;
			groupUserSetting.IsBoldLine =
				(bool.TryParse(elIsBoldLine, out isBoldLine) == true) ?
				isBoldLine : new_setting.IsBoldLine;

			try
			{
				groupUserSetting.TimeLabelKind = (Definition.TIME_LABEL_KIND)Enum.Parse(typeof(Definition.TIME_LABEL_KIND), elTimeLabelKind);
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_GroupUserReadApply", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				groupUserSetting.TimeLabelKind = new_setting.TimeLabelKind;
			}

			bool isGraphLegend = new_setting.IsGraphLegend;
			groupUserSetting.IsGraphLegend =
				(bool.TryParse(elIsGraphLegend, out isGraphLegend) == true) ?
				isGraphLegend : new_setting.IsGraphLegend;

			bool isShowSignalName = new_setting.IsShowSignalName;
			groupUserSetting.IsShowSignalName =
				(bool.TryParse(elIsShowSignalName, out isShowSignalName) == true) ?
				isShowSignalName : new_setting.IsShowSignalName;

			bool isShowCursorLabel = new_setting.IsShowCursorLabel;
			groupUserSetting.IsShowCursorLabel =
				(bool.TryParse(elIsShowCursorLabel, out isShowCursorLabel) == true) ?
				isShowCursorLabel : new_setting.IsShowCursorLabel;

			int viewRate = new_setting.ViewRate;
			if (elViewRate38 != null)
			{
				// 38.62以降はこちらを参照
				groupUserSetting.ViewRate =
					(int.TryParse(elViewRate38, out viewRate) == true) ?
					viewRate : new_setting.ViewRate;
			}
			else
			{
				// 38.62以前はこちらを参照
				groupUserSetting.ViewRate =
					(int.TryParse(elViewRate, out viewRate) == true) ?
					viewRate : new_setting.ViewRate;
			}

			long focusSignalNo = new_setting.FocusSignalNo;
			groupUserSetting.FocusSignalNo =
				(long.TryParse(elFocusSignalNo, out focusSignalNo) == true) ?
				focusSignalNo : new_setting.FocusSignalNo;

			if (elFontSizeLevel != null)
			{
				//'17/03/13 FontSize調整対応以降
				int fontSizeLevel = new_setting.FontSizeLevel;
				groupUserSetting.FontSizeLevel =
					(int.TryParse(elFontSizeLevel, out fontSizeLevel) == true) ?
					fontSizeLevel : new_setting.FontSizeLevel;
			}
			else
			{
				//'17/03/13 FontSize調整対応よりも古いやつはこちらを参照
				groupUserSetting.FontSizeLevel = new_setting.FontSizeLevel;
			}

			if (elIsShowVerticalGrid != null)
			{
				//'17/07/01 グリッド表示対応以降
				bool isShowVerticalGrid = new_setting.IsShowVerticalGrid;
				groupUserSetting.IsShowVerticalGrid =
					(bool.TryParse(elIsShowVerticalGrid, out isShowVerticalGrid) == true) ?
					isShowVerticalGrid : new_setting.IsShowVerticalGrid;
			}
			else
			{
				//'17/07/01 グリッド表示対応よりも古いやつはこちらを参照
				// '固定値を当てはめ
				groupUserSetting.IsShowVerticalGrid = new_setting.IsShowVerticalGrid;
			}

			if (elIsShowHorizontalGrid != null)
			{
				//'17/07/01 グリッド表示対応以降
				bool isShowHorizontalGrid = new_setting.IsShowHorizontalGrid;
				groupUserSetting.IsShowHorizontalGrid =
					(bool.TryParse(elIsShowHorizontalGrid, out isShowHorizontalGrid) == true) ?
					isShowHorizontalGrid : new_setting.IsShowHorizontalGrid;
			}
			else
			{
				//'17/07/01 グリッド表示対応よりも古いやつはこちらを参照
				// '固定値を当てはめ
				groupUserSetting.IsShowHorizontalGrid = new_setting.IsShowHorizontalGrid;
			}
			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 引数で渡されたノードから全信号設定を取得し、引数で渡された構造体に反映させる
		/// </summary>
		/// <param name="nodeAllSignals">[In]全信号設定ノード</param>
		/// <param name="groupSetting">[In/Out]グループ設定の構造体</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT ReadAndApplyAllSignals(XmlNode nodeAllSignals, GroupSetting groupSetting)
		{
			if (nodeAllSignals == null || groupSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			XmlNodeList nodeListSigSet = null;
			if ((nodeListSigSet = nodeAllSignals.SelectNodes(NDOENAME_SIGNALSETTING)) == null ||
				nodeListSigSet.Count != groupSetting.AllSignalCount)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			for (int offset = 0; offset < groupSetting.AllSignalCount; offset++)
			{
				bool scValid = false;
				SignalSetting signalSetting = groupSetting.AllSignals[offset] as SignalSetting;
				if (signalSetting == null || signalSetting.Config == null)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}

				// ファイル情報取得
				// 信号設定を順番に探していき、シグナル情報の一致するものを探す
				foreach (XmlNode nodeSigSet in nodeListSigSet)
				{
					XmlNode nodeSigConf = null;
					try
					{
						if ((nodeSigConf = AbsFavoriteAccessor.GetXmlChildNode(nodeSigSet, NDOENAME_SIGNALCONFIG)) == null)
						{
							// 「信号設定」
							return RESULT.ERR_FILE_IS_BROKEN;
						}
					}
					catch (Exception e)
					{
#if DEBUG
						System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_SignalReadApply", System.Windows.Forms.MessageBoxButtons.OK);
#endif
						return RESULT.ERR_FILE_IS_BROKEN;
					}

					// シグナル設定チェック
					RESULT result = CheckIsMatchSignalConfig(nodeSigConf, signalSetting.Config);
					switch (result)
					{
						// シグナル設定が一致した場合
						case RESULT.SUCCESS:

							// フラグをON
							scValid = true;
							break;
						// シグナル情報が一致しない場合
						case RESULT.SUCCESS_TARGET_NOTFOUND:
							continue;

						// 何かエラー
						default:
							return result;
					}

					result = ReadAndApplySignalSetting(nodeSigSet, signalSetting, offset+1);
					if (result == RESULT.SUCCESS)
					{
						break;
					}
					else
					{
						return result;
					}

				}
				if (scValid == false)
				{
					// 次の基本設定保存にあってどの信号も無い場合
					return RESULT.ERR_FILE_IS_BROKEN;
				}
			}
			return RESULT.SUCCESS;

		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 引数で渡されたノードから信号設定を取得し、引数で渡された構造体に反映させる
		/// </summary>
		/// <param name="nodeSignalSetting">[In]信号設定ノード</param>
		/// <param name="signalSetting">[In/Out]信号設定の構造体</param>
		/// <param name="index">[In]信号設定のインデックス値</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT ReadAndApplySignalSetting(XmlNode nodeSignalSetting, SignalSetting signalSetting, int index)
		{
			if (nodeSignalSetting == null || signalSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			string elementLineColorNum = null;
			string elementLineStyle = null;
			string elementUpperLimit = null;
			string elementLowerLimit = null;
			string elementRatioOfDrawY = null;
			string elementRatioOfDrawHeight = null;
			string elIsVisible = null;
			string elIsShow = null;

			if ((elementLineColorNum = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_LINECOLORNUM)) == null ||
				(elementLineStyle = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_LINESTYLE)) == null ||
				(elementUpperLimit = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_UPPERLIMIT)) == null ||
				(elementLowerLimit = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_LOWERLIMIT)) == null ||
				(elementRatioOfDrawY = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_RATIOOFDRAWY)) == null ||
				(elementRatioOfDrawHeight = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_RATIOOFDRAWHEIGHT)) == null ||
				(elIsVisible = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_ISVISIBLE)) == null ||
				(elIsShow = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_ISSHOW)) == null)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}


			SignalSetting new_setting = SignalSettingFactory.CreateInstance(index, signalSetting.Config);

			int lineColorNum = new_setting.LineColorNum;
			signalSetting.LineColorNum =
				(int.TryParse(elementLineColorNum, out lineColorNum) == true) ?
				lineColorNum : new_setting.LineColorNum;

			int lineStyle = new_setting.LineStyle;
			signalSetting.LineStyle =
				(int.TryParse(elementLineStyle, out lineStyle) == true) ?
				lineStyle : new_setting.LineStyle;

			double upperLimit = new_setting.UpperLimit;
			signalSetting.UpperLimit =
				(NumberFormatConverter.TryParse(elementUpperLimit, out upperLimit) == true) ?
				upperLimit : new_setting.UpperLimit;

			double lowerLimit = new_setting.LowerLimit;
			signalSetting.LowerLimit =
				(NumberFormatConverter.TryParse(elementLowerLimit, out lowerLimit) == true) ?
				lowerLimit : new_setting.LowerLimit;

			float ratioOfDrawY = new_setting.RatioOfDrawY;
			signalSetting.RatioOfDrawY =
				(NumberFormatConverter.TryParse(elementRatioOfDrawY, out ratioOfDrawY) == true) ?
				ratioOfDrawY : new_setting.RatioOfDrawY;

			float ratioOfDrawHeight = new_setting.RatioOfDrawHeight;
			signalSetting.RatioOfDrawHeight =
				(NumberFormatConverter.TryParse(elementRatioOfDrawHeight, out ratioOfDrawHeight) == true) ?
				ratioOfDrawHeight : new_setting.RatioOfDrawHeight;

			bool isVisible = new_setting.IsVisible;
			signalSetting.IsVisible =
				(bool.TryParse(elIsVisible, out isVisible) == true) ?
				isVisible : new_setting.IsVisible;

			bool isShow = new_setting.IsShow;
			signalSetting.IsShow =
				(bool.TryParse(elIsShow, out isShow) == true) ?
				isShow : new_setting.IsShow;

			string elIsLogScaleData = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_ISLOGSCALE);
			if (elIsLogScaleData != null)
			{
				bool isLogScale = new_setting.IsLogScale;
				signalSetting.IsLogScale =
					(bool.TryParse(elIsLogScaleData, out isLogScale) == true) ?
					isLogScale : new_setting.IsLogScale;
			}
			else
			{
				//'14/12/24 新規作成(ログスケール対応前バージョンの設定を読んだ時はこちらを参照)
				// '固定値を当てはめ
				signalSetting.IsLogScale = new_setting.IsLogScale;
			}

			signalSetting.ScalingOperator1 = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_SCALING_OPERATOR_1) ?? new_setting.ScalingOperator1;
			signalSetting.ScalingOperator2 = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_SCALING_OPERATOR_2) ?? new_setting.ScalingOperator2;
			signalSetting.ScalingValue1    = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_SCALING_VALUE_1)    ?? new_setting.ScalingValue1;
			signalSetting.ScalingValue2    = XmlUtil.GetXmlElement(nodeSignalSetting, ELEMENTNAME_SCALING_VALUE_2)    ?? new_setting.ScalingValue2;

			// 最大値が最小値以下だったらデフォルト値にする
			if (signalSetting.UpperLimit <= signalSetting.LowerLimit)
			{
				signalSetting.UpperLimit = new_setting.UpperLimit;
				signalSetting.LowerLimit = new_setting.LowerLimit;
			}
			return RESULT.SUCCESS;

		}

		#endregion

		#region 「登録メソッド(Regist)」から登場するメソッド(プライベート)
		//--------------------------------------------------------------------------------
		/// <summary>
		/// グループ設定情報を引数で渡されたノードに保存する
		/// </summary>
		/// <param name="xmlDoc">[In/Out]ドキュメントオブジェクト</param>
		/// <param name="nodeBaseSetting">[In/Out]グループ設定ノード</param>
		/// <param name="groupSetting">[In]グループ設定</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT RegistGroupSetting(XmlDocument xmlDoc, XmlNode nodeBaseSetting, GroupSetting groupSetting)
		{
			if (xmlDoc == null || nodeBaseSetting == null || groupSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			XmlNode nodeGroupSetting = null;
			XmlNode nodeUserSetting = null;
			XmlNode nodeAllSignals = null;

			try
			{
				// <GroupSetting>を作成
				if ((nodeGroupSetting = nodeBaseSetting.PrependChild(xmlDoc.CreateElement(NDOENAME_GROUPSETTING))) == null ||
					(nodeUserSetting = nodeGroupSetting.AppendChild(xmlDoc.CreateElement(NDOENAME_GROUPUSERSETTING))) == null ||
					(nodeAllSignals = nodeGroupSetting.AppendChild(xmlDoc.CreateElement(NDOENAME_ALLSIGNALS))) == null)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_GroupRegist", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			// 属性情報格納
			if (XmlUtil.SetXmlAttribute(xmlDoc, nodeGroupSetting, ATTRNAME_CODEPAGE, groupSetting.CurrentCodePage.ToString(CultureInfo.InvariantCulture)) == false ||
				XmlUtil.SetXmlAttribute(xmlDoc, nodeGroupSetting, ATTRNAME_BASESETTINGINDEX, "1") == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			RESULT result = RegistGroupUserSetting(xmlDoc, nodeUserSetting, groupSetting.UserSetting);
			if(result != RESULT.SUCCESS)
			{
				return result;
			}

			result = RegistAllSignals(xmlDoc, nodeAllSignals, groupSetting);
			if(result != RESULT.SUCCESS)
			{
				return result;
			}

			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// グループユーザー設定情報を引数のノードに保存
		/// </summary>
		/// <param name="xmlDoc">[In/Out]ドキュメントオブジェクト</param>
		/// <param name="nodeGroupUserSetting">[In/Out]グループユーザー設定ノード</param>
		/// <param name="groupUserSetting">[In/Out]グループユーザー設定情報</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT RegistGroupUserSetting(XmlDocument xmlDoc, XmlNode nodeGroupUserSetting, GroupUserSetting groupUserSetting)
		{
			if (xmlDoc == null || nodeGroupUserSetting == null || groupUserSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			///////////////////////////////////////////////////////////////////////
			// ファイル情報格納
			///////////////////////////////////////////////////////////////////////
			if (XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_ISHIGHRIGHT, groupUserSetting.IsHightright.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_ISBOLDLINE, groupUserSetting.IsBoldLine.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_TIMELABELKIND, groupUserSetting.TimeLabelKind.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_ISGRAPHLEGEND, groupUserSetting.IsGraphLegend.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_ISSHOWSIGNALNAME, groupUserSetting.IsShowSignalName.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_ISSHOWCURSORLABEL, groupUserSetting.IsShowCursorLabel.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_VIEWRATE38, groupUserSetting.ViewRate.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_VIEWRATE, groupUserSetting.ViewRate_compat_Ex38.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_FOCUSSIGNALNO, groupUserSetting.FocusSignalNo.ToString()) == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			//'17/03/13 FontSize調整対応
			if (XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_FONTSIZELEVEL, groupUserSetting.FontSizeLevel.ToString()) == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			
			//'17/07/01 グリッド表示対応
			if (XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_ISSHOWVERTICALGRID, groupUserSetting.IsShowVerticalGrid.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeGroupUserSetting, ELEMENTNAME_ISSHOWHORIZONTALGRID, groupUserSetting.IsShowHorizontalGrid.ToString()) == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		///  全信号設定情報を引数のノードに保存
		/// </summary>
		/// <param name="xmlDoc">[In/Out]ドキュメントオブジェクト</param>
		/// <param name="nodeAllSignals">[In/Out]全信号設定ノード</param>
		/// <param name="groupSetting">[In/Out]信号設定情報</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT RegistAllSignals(XmlDocument xmlDoc, XmlNode nodeAllSignals, GroupSetting groupSetting)
		{
			if (xmlDoc == null || nodeAllSignals == null || groupSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			foreach (SignalSetting signalSetting in groupSetting.AllSignals)
			{
				XmlNode nodeSigSetting = null;
				XmlNode nodeSigConfig = null;
				try
				{
					if ((nodeSigSetting = nodeAllSignals.AppendChild(xmlDoc.CreateElement(NDOENAME_SIGNALSETTING))) == null ||
						(nodeSigConfig = nodeSigSetting.AppendChild(xmlDoc.CreateElement(NDOENAME_SIGNALCONFIG))) == null)
					{
						return RESULT.ERR_FILE_IS_BROKEN;
					}
				}
				catch (Exception e)
				{
#if DEBUG
					System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_SignalRegist", System.Windows.Forms.MessageBoxButtons.OK);
#endif
					return RESULT.ERR_FILE_IS_BROKEN;
				}

				RESULT result = RegistSignalSetting(xmlDoc, nodeSigSetting, signalSetting);
				if(result != RESULT.SUCCESS)
				{
					return result;
				}

				result = RegistSignalConfig(xmlDoc, nodeSigConfig, signalSetting.Config);
				if(result != RESULT.SUCCESS)
				{
					return result;
				}
			}
			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 信号設定情報を引数のノードに保存
		/// </summary>
		/// <param name="xmlDoc">[In/Out]ドキュメントオブジェクト</param>
		/// <param name="nodeSignalSetting">[In/Out]信号設定ノード</param>
		/// <param name="signalSetting">[In]信号設定情報</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT RegistSignalSetting(XmlDocument xmlDoc, XmlNode nodeSignalSetting, SignalSetting signalSetting)
		{
			if (xmlDoc == null || nodeSignalSetting == null || signalSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			///////////////////////////////////////////////////////////////////////
			// ファイル情報格納
			///////////////////////////////////////////////////////////////////////
			if (XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_ISSHOW, signalSetting.IsShow.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_ISVISIBLE, signalSetting.IsVisible.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_LINECOLORNUM, signalSetting.LineColorNum.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_LINESTYLE, signalSetting.LineStyle.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_UPPERLIMIT, NumberFormatConverter.ToString(signalSetting.UpperLimit)) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_LOWERLIMIT, NumberFormatConverter.ToString(signalSetting.LowerLimit)) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_RATIOOFDRAWHEIGHT, NumberFormatConverter.ToString(signalSetting.RatioOfDrawHeight)) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_RATIOOFDRAWY, NumberFormatConverter.ToString(signalSetting.RatioOfDrawY)) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_ISLOGSCALE, signalSetting.IsLogScale.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_SCALING_OPERATOR_1, signalSetting.ScalingOperator1.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_SCALING_OPERATOR_2, signalSetting.ScalingOperator2.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_SCALING_VALUE_1,    signalSetting.ScalingValue1.ToString())    == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalSetting, ELEMENTNAME_SCALING_VALUE_2,    signalSetting.ScalingValue2.ToString())    == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			return RESULT.SUCCESS;

		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// シグナル設定情報を引数のノードに保存
		/// </summary>
		/// <param name="xmlDoc">[In/Out]ドキュメントオブジェクト</param>
		/// <param name="nodeSignalConfig">[In/Out]信号設定ノード</param>
		/// <param name="signalConfig">[In]シグナル設定情報</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT RegistSignalConfig(XmlDocument xmlDoc, XmlNode nodeSignalConfig, SignalConfig signalConfig)
		{
			if (xmlDoc == null || nodeSignalConfig == null || signalConfig == null)
			{
				return RESULT.ERR_OTHER;
			}

			///////////////////////////////////////////////////////////////////////
			// ファイル情報格納
			///////////////////////////////////////////////////////////////////////
			if (XmlUtil.SetXmlElement(xmlDoc, nodeSignalConfig, ELEMENTNAME_NAME, Convert.ToBase64String(signalConfig.RawName)) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalConfig, ELEMENTNAME_NO, signalConfig.No.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalConfig, ELEMENTNAME_TYPE, signalConfig.DataType.ToString()) == false ||
				XmlUtil.SetXmlElement(xmlDoc, nodeSignalConfig, ELEMENTNAME_SIZE, signalConfig.DataSize.ToString()) == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 指定したインデックスの基本設定を削除
		/// </summary>
		/// <param name="nodeListBaseSetting">[In/Out]基本設定ノードリストのArrayList</param>
		/// <param name="removeIndex">[In]削除する基本設定のインデックス値(0～BASESETTING_SAVE_MAX)</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT RemoveGroupSetting(ArrayList nodeListBaseSetting, int removeIndex)
		{
			if (nodeListBaseSetting == null || CheckSettingNum(removeIndex, false) == false)
			{
				return RESULT.ERR_OTHER;
			}

			bool ret = false;
			foreach (XmlNode XmlNodeBaseSetting in nodeListBaseSetting)
			{
				// 「基本設定インデックス」の取得
				string attrBaseSettingIndex = null;
				int index = 0;
				if ((attrBaseSettingIndex = XmlUtil.GetXmlAttribute(XmlNodeBaseSetting, ATTRNAME_BASESETTINGINDEX)) == null ||
					int.TryParse(attrBaseSettingIndex, out index) == false)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}

				// 削除対象に一致しているかチェック
				if (removeIndex == index)
				{
					// 一致したら、この現在参照しているノードを削除
					try
					{
						XmlNodeBaseSetting.ParentNode.RemoveChild(XmlNodeBaseSetting);
						ret = true;
						break;
					}
					catch (Exception e)
					{
#if DEBUG
						System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_Remove", System.Windows.Forms.MessageBoxButtons.OK);
#endif
						return RESULT.ERR_FILE_IS_BROKEN;
					}
				}
			}

			if (ret == false)
			{
				// 削除対象がなかった場合は、保存件数と値が不整合
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			return RESULT.SUCCESS;

		}
		#endregion
		
		#region 上記のメソッドから参照されるメソッド(プライベート)
		//--------------------------------------------------------------------------------
		/// <summary>
		/// グループ設定のシグナル情報が一致しているかどうかチェック
		/// </summary>
		/// <param name="nodeGroupSetting">[In]グループ設定ノード</param>
		/// <param name="groupSetting">[In]グループ設定情報</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT CheckIsMatchGroupSetting(XmlNode nodeGroupSetting, GroupSetting groupSetting)
		{
			if (nodeGroupSetting == null || groupSetting == null)
			{
				return RESULT.ERR_OTHER;
			}

			XmlNode nodeAllSignals = null;
			XmlNodeList nodeListSigSet = null;
			try
			{
				if ((nodeAllSignals = AbsFavoriteAccessor.GetXmlChildNode(nodeGroupSetting, NDOENAME_ALLSIGNALS)) == null ||
					(nodeListSigSet = nodeAllSignals.SelectNodes(NDOENAME_SIGNALSETTING)) == null)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_MatchCheck", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			if (nodeListSigSet.Count != groupSetting.AllSignalCount)
			{
				// 信号の総数が違う場合は一致しない
				return RESULT.SUCCESS_TARGET_NOTFOUND;
			}

			RESULT result;
			foreach (XmlNode nodeSigSetting in nodeListSigSet)
			{
				if (nodeSigSetting == null)
				{
					return RESULT.ERR_FILE_IS_BROKEN;
				}

				bool proValid = false;
				XmlNode nodeSigConfig = null;
				try
				{
					if ((nodeSigConfig = AbsFavoriteAccessor.GetXmlChildNode(nodeSigSetting, NDOENAME_SIGNALCONFIG)) == null)
					{
						return RESULT.ERR_FILE_IS_BROKEN;
					}
				}
				catch (Exception e)
				{
#if DEBUG
					System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_MatchCheck", System.Windows.Forms.MessageBoxButtons.OK);
#endif
					return RESULT.ERR_FILE_IS_BROKEN;
				}
	
				foreach(SignalSetting targetSingalSetting in groupSetting.AllSignals)
				{
					if (targetSingalSetting == null || targetSingalSetting.Config == null)
					{
						return RESULT.ERR_FILE_IS_BROKEN;
					}

					// シグナル設定チェック
					result = CheckIsMatchSignalConfig(nodeSigConfig, targetSingalSetting.Config);
					switch (result)
					{
						// 一致していた場合
						case RESULT.SUCCESS:
							proValid = true;
							break;

						// 一致していない場合は、すべての信号設定と一致しないか調べないとだめ
						case RESULT.SUCCESS_TARGET_NOTFOUND:
							break;

						default:
							return result;
					}
					if (proValid == true)
					{
						// ひとつでも一致していれば次の信号設定へ
						break;
					}
				}
				if (proValid == false)
				{
					// グループユーザー設定保存にあってどの信号も無い場合
					return RESULT.SUCCESS_TARGET_NOTFOUND;
				}
			}
			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 信号設定情報が一致しているかどうかチェック
		/// </summary>
		/// <param name="nodeSignalConfig">[In]信号設定ノード</param>
		/// <param name="signalConfig">[In]信号設定情報</param>
		/// <returns>メソッドの処理結果</returns>
		//--------------------------------------------------------------------------------
		private static RESULT CheckIsMatchSignalConfig(XmlNode nodeSignalConfig, SignalConfig signalConfig)
		{
			if (nodeSignalConfig == null || signalConfig == null)
			{
				return RESULT.ERR_OTHER;
			}

			// 信号情報を読み込み
			string elementNo = null;
			int no = 0;
			if ((elementNo = XmlUtil.GetXmlElement(nodeSignalConfig, ELEMENTNAME_NO)) == null ||
				int.TryParse(elementNo, out no) == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			// チェックするだけなら他の情報を読み込まないでいいように一番最初にNoをチェック
			if (no != signalConfig.No)
			{
				return RESULT.SUCCESS_TARGET_NOTFOUND;
			}

			// 信号情報を読み込み
			string elementName = null;
			string elementType = null;
			string elementSize = null;
			int size = 0;
			if ((elementName = XmlUtil.GetXmlElement(nodeSignalConfig, ELEMENTNAME_NAME)) == null ||
				(elementType = XmlUtil.GetXmlElement(nodeSignalConfig, ELEMENTNAME_TYPE)) == null ||
				(elementSize = XmlUtil.GetXmlElement(nodeSignalConfig, ELEMENTNAME_SIZE)) == null ||
				int.TryParse(elementSize, out size) == false)
			{
				return RESULT.ERR_FILE_IS_BROKEN;
			}

			try
			{
				if (String.Compare(elementName, Convert.ToBase64String(signalConfig.RawName)) != 0 ||
					String.Compare(elementType, signalConfig.DataType.ToString()) != 0 ||
					size != signalConfig.DataSize)
				{
					return RESULT.SUCCESS_TARGET_NOTFOUND;
				}
			}
			catch (Exception e)
			{
#if DEBUG
				System.Windows.Forms.MessageBox.Show(e.Message, "BaseSettingControll_ConfigMatchCheck", System.Windows.Forms.MessageBoxButtons.OK);
#endif
				return RESULT.ERR_FILE_IS_BROKEN;
			}
			return RESULT.SUCCESS;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 保存件数のチェック
		/// </summary>
		/// <param name="targetNum">[In]チェックしたい値</param>
		/// <param name="allowZero">[In]true：0は正常扱いにする</param>
		/// <returns>メソッドの処理結果(true：正常　false：異常)</returns>
		//--------------------------------------------------------------------------------
		private static bool CheckSettingNum(int targetNum, bool allowZero)
		{
			int min = (allowZero ? BASESETTING_SAVE_MIN : BASESETTING_SAVE_MIN + 1);
			int max = BASESETTING_SAVE_MAX;

			if (min > targetNum || max < targetNum)
			{
				return false;
			}
			return true;
		}
		#endregion

	}

}
