/*
 * A view-settings list form that carries a second GroupSetting for graph properties next to the
 * base one. When that second setting is present, Apply applies the file to groupSetting and then,
 * only on success, applies the real-time EC part to graphPropGroupSetting. Save then writes both
 * settings together; when it is null, only trend settings are applied and written.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting
{
	using System.Drawing.Imaging;
	using System.IO;
	using System.Windows.Forms;

	using GalleRex.Elvivia.SW1DNN_VIEWER.Trend;
	using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
	using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

	using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

	/// <summary>
	/// グラフプロパティの設定も併せて扱う表示設定リストフォーム。
	/// </summary>
	public class ViewSettingListFormRealTimeEC : ViewSettingListForm
	{
		#region フィールド
		/// <summary>
		/// GroupSettingインスタンスを保持する
		/// </summary>
		private GroupSetting graphPropGroupSetting;
		#endregion

		/// <summary>
		/// ViewSettingListFormクラスコンストラクタ
		/// </summary>
		/// <param name="groupSetting">GroupSettingインスタンス</param>
		/// <param name="graphPropGroupSetting">GroupSettingインスタンス</param>
		public ViewSettingListFormRealTimeEC(GroupSetting groupSetting, GroupSetting graphPropGroupSetting)
			: base(groupSetting)
		{
			// graphPropGroupSetting may be null, and then Apply and Save handle trend settings
			// only.
			this.graphPropGroupSetting = graphPropGroupSetting;
		}

		/// <summary>
		/// ViewSettingListFormクラスコンストラクタ
		/// </summary>
		/// <param name="groupSetting">GroupSettingインスタンス</param>
		/// <param name="graphPropGroupSetting">GroupSettingインスタンス</param>
		/// <param name="graphPlotInfoMnager">GraphPlotInfoManagerインスタンス</param>
		/// <param name="graphArea">AbstractGraphAreaインスタンス</param>
		public ViewSettingListFormRealTimeEC(GroupSetting groupSetting, GroupSetting graphPropGroupSetting, GraphPlotInfoManager graphPlotInfoMnager, AbstractGraphArea graphArea)
			: base(groupSetting, graphPlotInfoMnager, graphArea)
		{
			this.graphPropGroupSetting = graphPropGroupSetting;
		}

		/// <summary>
		/// 表示設定を適用します。
		/// </summary>
		/// <param name="viewSettingApply">ViewSettingApplyインスタンス</param>
		/// <param name="file">FileInfoインスタンス</param>
		/// <returns>結果（成功：true　失敗：false）</returns>
		protected override bool Apply(ViewSettingApply viewSettingApply, FileInfo file)
		{
			bool isACGpFile = false;

			// isACGpFile from this first apply decides whether the graph must be cleared, and it
			// is set even when the apply fails.
			bool retCode = viewSettingApply.Apply(this.Owner, file, ref this.groupSetting, out isACGpFile);

			//グラフをクリアすべきかのフラグを設定する
			IsNeedClearGraph = isACGpFile;
			if (retCode && graphPropGroupSetting != null)
			{
				// graphPropGroupSetting is passed by ref, so ApplyRealTimeECInfo may replace the
				// instance this form holds.
				retCode = viewSettingApply.ApplyRealTimeECInfo(this.Owner, file, ref graphPropGroupSetting);
			}
			return retCode;
		}
		
		/// <summary>
		/// 表示設定を保存します。
		/// </summary>
		/// <param name="writer">ViewSettingWriterインスタンスの参照を受け取ります。</param>
		protected override void Save(ViewSettingWriter writer)
		{
			// With no graph properties, only the trend settings are written, and the same check in
			// Apply keeps the two paths in step.
			if (graphPropGroupSetting == null)
			{
				writer.WriteTrend(this.groupSetting);
			}
			else
			{
			    writer.WriteRealTimeECInfo(this.groupSetting, this.graphPropGroupSetting);
			}
		}
	}
}
