/*
 * Prints the real-time monitor's signal table, built on the trend PrintController. Initialize
 * installs a RealTimeMonitorPrintLayouter, which every cast in this class relies on. PrintLineInfo
 * measures the column widths, stores them with SetLayoutXDetail, then draws the frame and the
 * body. The body drawing depends on those stored positions, so the layout must be set first.
 * DrawLineInfoBody writes the headers and switches DrawUtil's global reverse and monochrome flags
 * on around DrawSignalTable, then back off. DrawSignalTable fills the background and draws each
 * column in its own region. The upper and lower limit columns appear only when the standard
 * line-info option is off.
 */
using System.Drawing;
using System.Drawing.Printing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Print
{
	/// <summary>
	/// Trend画面印刷用の印刷管理クラス
	/// </summary>
	public class RealTimeMonitorPrintController : Trend.Print.PrintController
	{
		#region Constructor
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="area">対象のTrend画面</param>
		/// <param name="gs">対象のGroupSetting</param>
		/// <param name="gpim">対象のGraphPlotInfomanager</param>
		/// <param name="title">印刷ダイアログに表示するタイトル</param>
		public RealTimeMonitorPrintController(AbstractGraphArea area, GroupSetting gs, GraphPlotInfoManager gpim, string title)
			: base(area, gs, gpim, title)
		{
		}
		#endregion

		#region Signal table
		/// <summary>
		/// 信号一覧を描画する
		/// </summary>
		/// <param name="g">Graphics</param>
		protected override void DrawSignalTable(Graphics g)
		{
			// Both casts yield usable objects only because Initialize assigned a
			// RealTimeMonitorPrintLayouter.
			RealTimeMonitorPrintLayouter layouter = this.layouter as RealTimeMonitorPrintLayouter;
			RealTimeMonitorLineInfoLayout info = this.layouter.LineInfo as RealTimeMonitorLineInfoLayout;

			//座標系にあわせるためのオフセット
			int ofsX = info.X + info.InnerOffsetX;
			// Rows start below the header line: one inner offset, the header font height, then
			// another inner offset.
			int ofsY = info.Y + info.InnerOffsetY + layouter.MediumFont.Height + info.InnerOffsetY;

			//矩形領域の幅と高さ
			int width = info.Width - info.InnerOffsetX * 2;
			// Example: Height 200, font height 12 and inner offset 4 give 200 - 12 - 12 = 176.
			int height = info.Height - layouter.MediumFont.Height - info.InnerOffsetY * 3;

			//描画領域を塗りつぶす
			using (SolidBrush t = new SolidBrush(DrawUtil.RgbToColor(this.groupSetting.BackColorNum, DrawUtil.ColorGroup.BackColor)))
			{
				g.FillRectangle(t, ofsX, ofsY, width, height);
			}

			//文字列描画用のRegion
			Region r;

			//線種の文字列
			r = new Region(new Rectangle(ofsX, ofsY, info.LineLen, height));
			// Each column gets its own region, disposed right after drawing; DrawDataType, for
			// example, uses it as the clip so text cannot spill into the next column.
			this.DrawLineStyle(g, r);
			r.Dispose();

			// Only x moves from column to column, taken from the layout; y and height are shared
			// by all columns.
			Point pNamePoint = info.SignalNamePoint;
			ofsX = pNamePoint.X;

			//信号名の文字列
			r = new Region(new Rectangle(ofsX, ofsY, info.SignalNameLen, height));
			this.DrawSignalName(g, r);
			r.Dispose();

			Point pVPoint = info.ValuePoint;
			ofsX = pVPoint.X;

			//カーソル値の文字列
			r = new Region(new Rectangle(ofsX, ofsY, info.ValueLen, height));
			this.DrawCurrentValue(g, r);
			r.Dispose();

			Point pTPoint = info.DataTypePoint;
			ofsX = pTPoint.X;

			//データタイプの文字列
			r = new Region(new Rectangle(ofsX, ofsY, info.DataTypeLen, height));
			this.DrawDataType(g, r);
			r.Dispose();

			//標準出力オプションが選択されていない場合
			if (!layouter.PrintDetailInfo.lineInfoStandard)
			{
				//上限値欄・下限値欄を描画する
				ofsX = layouter.LineInfo.UpperPoint.X;
				// One region spans the upper column, a gap and the lower column, so both limits
				// draw together.
				r = new Region(new Rectangle(ofsX, ofsY, 
					layouter.LineInfo.MaxLen + layouter.LineInfo.InnerOffsetX + layouter.LineInfo.MinLen, 
					height));
				this.DrawMinMaxValue(g, r);
				r.Dispose();
			}
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// 信号一覧を描画する
		/// </summary>
		/// <param name="e">PrintPageEventArgs</param>
		protected override void PrintLineInfo(PrintPageEventArgs e)
		{
			int lineLen;
			int valueLen;
			int upperLowerLen;
			int dataTypeLen;
			int lowerLen;
			int upperLen;
			int width;

			RealTimeMonitorLineInfoLayout info = this.layouter.LineInfo as RealTimeMonitorLineInfoLayout;
			lineLen = info.LineLen;
			// The value column is sized from measured text, not from a fixed layout width.
			valueLen = CalcCurrentValueWidth(e.Graphics);
			dataTypeLen = info.DataTypeLen;
			// Lower and upper columns both take the same maximum measured width.
			lowerLen = CalcUpperLowerWidthMax(e.Graphics);
			upperLen = CalcUpperLowerWidthMax(e.Graphics);

			/* change size start */
			if (layouter.PrintDetailInfo.lineInfoStandard)
			{
				int innerOffsetX = info.InnerOffsetX;
				upperLowerLen = info.Width - innerOffsetX * 5 - lineLen - valueLen - dataTypeLen;
				width = info.Width;
			}
			else
			{
				int innerOffsetX = info.InnerOffsetX;
				// Example with max limit width 80: width = 600 + 160 + 10 = 770, and 770 - 35 - 40
				// - 100 - 60 - 80 - 80 = 375. The added width exactly covers the two limit columns
				// and their two gaps.
				width = info.Width + CalcUpperLowerWidthMax(e.Graphics) * 2 + innerOffsetX * 2;
				upperLowerLen = width - innerOffsetX * 7 - lineLen - valueLen - dataTypeLen - lowerLen - upperLen;
			}
			/* change size end */

			info.SetLayoutXDetail(width, lineLen, upperLowerLen, valueLen, dataTypeLen, lowerLen, upperLen);
			// Frame and body are drawn only after SetLayoutXDetail, because both read the
			// positions it stores.
			this.DrawLineInfoFrame(e);
			this.DrawLineInfoBody(e);
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			// Every cast to RealTimeMonitorPrintLayouter and RealTimeMonitorLineInfoLayout in this
			// class depends on this assignment.
			this.layouter = new RealTimeMonitorPrintLayouter(this.printDocument);
		}

		/// <summary>
		/// 線種情報を描画する
		/// </summary>
		/// <param name="e">PrintPageEventArgs</param>
		protected override void DrawLineInfoBody(PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			RealTimeMonitorLineInfoLayout lineInfoLayouter = this.layouter.LineInfo as RealTimeMonitorLineInfoLayout;

			//ヘッダー
			string strHeader;
			int x;
			int y;
			//線種
			strHeader = Resources.VIEWER_LINE_TYPE;
			x = lineInfoLayouter.LineTypePoint.X;
			// All headers share this y position.
			y = lineInfoLayouter.LineTypePoint.Y;
			g.DrawString(strHeader, this.layouter.MediumFont, Brushes.Black, x, y);
			//信号名
			strHeader = Resources.VIEWER_DEVICE_LABEL_NAME;
			x = lineInfoLayouter.SignalNamePoint.X;
			g.DrawString(strHeader, this.layouter.MediumFont, Brushes.Black, x, y);
			//カーソル値
			strHeader = Resources.VIEWER_CURSOR_VAL_LABEL;
			// With far alignment, DrawString ends the text at x, so the header is right-aligned to
			// the column's right edge.
			x = lineInfoLayouter.ValuePoint.X + lineInfoLayouter.ValueLen;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;
			g.DrawString(strHeader, this.layouter.MediumFont, Brushes.Black, x, y, sf);
			//データタイプ
			strHeader = Resources.VIEWER_DATA_TYPE;
			x = lineInfoLayouter.DataTypePoint.X;
			g.DrawString(strHeader, this.layouter.MediumFont, Brushes.Black, x, y);

			//標準出力オプションが選択されていない場合
			if (!this.layouter.PrintDetailInfo.lineInfoStandard)
			{
				//上限値
				strHeader = Resources.VIEWER_UPPER; 
				// The limit headers are right-aligned to their column edges in the same way.
				x = lineInfoLayouter.UpperPoint.X + lineInfoLayouter.MaxLen;
				g.DrawString(strHeader, this.layouter.MediumFont, Brushes.Black, x, y, sf);

				//下限値
				strHeader = Resources.VIEWER_LOWER; 
				x = lineInfoLayouter.LowerPoint.X + lineInfoLayouter.MinLen;
				g.DrawString(strHeader, this.layouter.MediumFont, Brushes.Black, x, y, sf);
			}

			//印刷オプション
			if (reverseColor)
			{
				// These DrawUtil flags are global, so they are set only around the table and
				// cleared afterwards in reverse order.
				GalleRex.Elvivia.SW1DNN_VIEWER.Common.DrawUtil.SetReverseColor(true);
			}
			if (printMonochrome)
			{
				GalleRex.Elvivia.SW1DNN_VIEWER.Common.DrawUtil.SetMonochrome(true);
			}

			this.DrawSignalTable(g);

			//印刷オプションを戻す
			if (printMonochrome)
			{
				GalleRex.Elvivia.SW1DNN_VIEWER.Common.DrawUtil.SetMonochrome(false);
			}
			if (reverseColor)
			{
				GalleRex.Elvivia.SW1DNN_VIEWER.Common.DrawUtil.SetReverseColor(false);
			}
		}

		/// <summary>
		/// データタイプ文字列のみ描画する
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="clip">描画するRegion</param>
		protected virtual void DrawDataType(Graphics g, Region clip)
		{
			// The caller's clip is saved here and restored in finally.
			Region saveClip = g.Clip;
			g.Clip = clip;

			RealTimeMonitorLineInfoLayout lineInfo = this.layouter.LineInfo as RealTimeMonitorLineInfoLayout;

			// Any exception ends the loop silently, so the remaining rows are not drawn, but the
			// clip is still restored.
			try
			{
				int offsetY = 0;
				// The focus index only matters when a footer is printed.
				int focusIndex = GetFocusLineIndexOfSignalSetting();

				//x座標は固定値
				int x = lineInfo.DataTypePoint.X;

				//y座標はデフォルト値・上記で決まったインクリメント値+改行幅で決まる
				int incrY = lineInfo.Y + lineInfo.InnerOffsetY + layouter.MediumFont.Height + lineInfo.InnerOffsetY * 2;
				int y;

				//データタイプを信号数分表示する
				for (int i = 0; i < groupSetting.ShowSignalCount; i++)
				{
					// Only visible signals with a non-negative line style use a row, so hidden
					// ones leave no gap. Example: row start 50, font height 12, offset 4; the
					// third drawn row is at 50 + 2 × 16 = 82.
					if (groupSetting[i].IsVisible && groupSetting[i].LineStyle >= 0)
					{
						//配置y座標
						y = incrY + offsetY * (layouter.MediumFont.Height + lineInfo.InnerOffsetY);

						SolidBrush brush = new SolidBrush(DrawUtil.RgbToColor(groupSetting[i].LineColorNum, DrawUtil.ColorGroup.ForeColor));

						//データタイプ名を出力する
						string value = Define.GetDataTypeString(groupSetting[i].Config.DataType);

						//フォーカスありは強調フォントで表示する
						if (!this.layouter.PrintFooter || i != focusIndex)
						{
							// The emphasized font is used only when the footer is printed and this
							// row is the focused one.
							g.DrawString(value, this.layouter.MediumFont, brush, x, y);
						}
						else
						{
							g.DrawString(value, this.layouter.FocusMediumFont, brush, x, y);
						}

						brush.Dispose();

						offsetY++;
					}
				}
			}
			catch
			{
			}
			finally
			{
				// Restoring the clip keeps later drawing on this Graphics from being limited to
				// this column.
				g.Clip = saveClip;
			}
		}
		#endregion
	}
}
