/*
 * Sets up and runs a one-page landscape printout, and its preview, for the graph group held in
 * groupSetting. The constructor builds a single PrintDocument and shares it with the preview form,
 * the print dialog, the page setup dialog and the layouter. It also builds a PrintForm whose
 * callbacks copy the user's options into the layouter and the fields here before calling Print or
 * Preview. Those methods lay out the page, check it, record the print time and start the document.
 * That raises BeginPrint, which sets the margins, and then PrintPage, which draws the header, line
 * info, footer and graph. Subclasses draw the line info, graph and footer values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
	public abstract class AbstractPrintController
	{
		/// <summary>
		/// Not assigned in this class, so a subclass must set it before a page is drawn:
		/// DrawHeaderBody reads its Config without a null check, and DrawSignalTable reads its
		/// BackColorNum.
		/// </summary>
		protected GroupSetting groupSetting;

		/// <summary>
		/// One instance is shared by the preview form, both dialogs and the layouter, so page
		/// settings chosen in the page setup dialog are the ones used for layout and output.
		/// </summary>
		protected PrintDocument printDocument;
		private PrintPreviewSimpleForm printPreviewSimpleForm;
		private PrintDialog printDialog;
		private PageSetupDialog pageSetupDialog;

		protected PrintForm printForm;

		/// <summary>
		/// Both flags come from the last print or preview request, and PrintPage applies them only
		/// while the graph is drawn.
		/// </summary>
		protected bool reverseColor;
		protected bool printMonochrome;

		protected PrintLayouter layouter;

		/// <summary>
		/// Print and Preview overwrite this just before output, so the header shows the time the
		/// job was started.
		/// </summary>
		private DateTime printDateTime = new DateTime(1997, 1, 1, 0, 0, 0, 0);

		/// <summary>
		/// Margins from the last print or preview request, handed to the layouter in BeginPrint.
		/// </summary>
		private PrintMargin margins;

		/// <summary>
		/// Initialize is virtual and called from here, so an override runs before any derived
		/// constructor body and cannot rely on fields that body sets.
		/// </summary>
		public AbstractPrintController()
		{
			Initialize();
		}

		protected virtual void Initialize()
		{
			printDocument = new PrintDocument();

			printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(BeginPrint);
			printDocument.PrintPage  += new PrintPageEventHandler(PrintPage);
			
			// The page setup dialog below has orientation and margins switched off, so landscape
			// stays fixed and margins come only from PrintForm.
			printDocument.DefaultPageSettings.Landscape = true;

			printPreviewSimpleForm = new PrintPreviewSimpleForm();
			printPreviewSimpleForm.Document = printDocument;

			printDialog = new PrintDialog();
			printDialog.Document = printDocument;
			printDialog.AllowSelection = false;
			printDialog.AllowSomePages = false;
			printDialog.AllowPrintToFile = false;
			printDialog.ShowNetwork = false;

			pageSetupDialog = new PageSetupDialog();
			pageSetupDialog.Document = printDocument;
			pageSetupDialog.ShowNetwork = false;
			pageSetupDialog.AllowOrientation = false;
			pageSetupDialog.AllowMargins = false;

			// All three callbacks share one signature; the page setup callback ignores its
			// arguments.
			printForm = new PrintForm(
				OnExecutePrint,
				OnExecutePreview,
				OnShowPageSetupDialog
			);

			layouter = new PrintLayouter(printDocument);
		}
		/// <summary>
		/// When no printer is installed, the form is switched to its disabled state before it is
		/// shown modally; the dialog result is returned unchanged.
		/// </summary>
		public virtual DialogResult ShowPrintSetupForm(Form owner)
		{
			if (PrinterSettings.InstalledPrinters.Count <= 0)
			{
				printForm.PrinterDisabled();
			}
			return printForm.ShowDialog(owner);
		}

		/// <summary>
		/// Layouter options must be set before Print because Print calls layouter.Setup. The
		/// multi-cursor, chain-file and real-time flags are fetched again on every request. An
		/// invalid paper size makes Print throw, and nothing here catches it.
		/// </summary>
		protected virtual void OnExecutePrint(
			bool printHeader,
			bool printLineInfo,
			bool printFooter,
			bool reverseColor,
			bool printMonochrome,
			PrintMargin margins,
			PrintDetailInfo detailInfo
		)
		{
			layouter.PrintHeader = printHeader;
			layouter.PrintLineInfo = printLineInfo;
			layouter.PrintFooter = printFooter;
			layouter.IsShowMultiCursor = IsShowMultiCursor();
			layouter.IsChainFile = IsChainFile();
			layouter.IsRealTimeMonitor = IsRealTimeMonitor();
			layouter.PrintDetailInfo = detailInfo;
			this.margins = margins;
			this.reverseColor = reverseColor;
			this.printMonochrome = printMonochrome;
			Print();
		}

		/// <summary>
		/// Same copying as OnExecutePrint, ending in Preview instead, so changes to one should be
		/// made to both.
		/// </summary>
		protected virtual void OnExecutePreview(
			bool printHeader,
			bool printLineInfo,
			bool printFooter,
			bool reverseColor,
			bool printMonochrome,
			PrintMargin margins,
			PrintDetailInfo detailInfo
		)
		{
			layouter.PrintHeader = printHeader;
			layouter.PrintLineInfo = printLineInfo;
			layouter.PrintFooter = printFooter;
			layouter.IsShowMultiCursor = IsShowMultiCursor();
			layouter.IsChainFile = IsChainFile();
			layouter.IsRealTimeMonitor = IsRealTimeMonitor();
			layouter.PrintDetailInfo = detailInfo;
			this.margins = margins;
			this.reverseColor = reverseColor;
			this.printMonochrome = printMonochrome;
			Preview();
		}

		protected virtual void OnShowPageSetupDialog(
			bool printHeader,
			bool printLineInfo,
			bool printFooter,
			bool reverseColor,
			bool printMonochrome,
			PrintMargin margins,
			PrintDetailInfo detailInfo
		)
		{
			ShowPageSetupDialog();
		}

		/// <summary>
		/// Setup must run before IsInvalid, since the check reads the computed layout.
		/// printDocument.Print then raises BeginPrint and PrintPage synchronously.
		/// </summary>
		public virtual void Print()
		{
			layouter.Setup();
			if (layouter.IsInvalid())
			{
				throw new ApplicationException(Resources.VIEWER_MSG_INVALID_PAPER_SIZE);
			}
			printDateTime = DateTime.Now;
			printDocument.Print();
		}

		/// <summary>
		/// Unlike Print, an invalid paper size shows a message box and returns without throwing.
		/// </summary>
		protected virtual void Preview()
		{
			try
			{
				layouter.Setup();
				if (layouter.IsInvalid())
				{
					MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_INVALID_PAPER_SIZE, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

                printDateTime = DateTime.Now;
                printPreviewSimpleForm.ShowDialog();
			}
			catch (InvalidPrinterException)
			{
				// A missing or invalid printer disables the preview form; any other exception is
				// discarded, so no message appears.
				printPreviewSimpleForm.Enabled = false;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Exceptions are dropped, so with no usable printer the dialog simply does not appear.
		/// </summary>
		public virtual void ShowPageSetupDialog()
		{
			try
			{
				pageSetupDialog.ShowDialog();
			}
			catch (InvalidPrinterException)
			{
				// プリンタが設定されていないときはスルー
			}
			catch (Exception)
			{
			}

		}

		protected virtual void BeginPrint(object sender, PrintEventArgs e)
		{
			// Only real printer output passes true. Preview passes false, and the hard margins are
			// truncated to int, for example 12.7 becomes 12.
			if (e.PrintAction == PrintAction.PrintToPrinter)
			{
				layouter.SetPrinterMargin(
					margins,
					true,
					(int)printDocument.DefaultPageSettings.HardMarginX,
					(int)printDocument.DefaultPageSettings.HardMarginY
				);
			}
			else
			{
				layouter.SetPrinterMargin(
					margins,
					false,
					(int)printDocument.DefaultPageSettings.HardMarginX,
					(int)printDocument.DefaultPageSettings.HardMarginY
				);
			}
		}

		protected virtual void PrintPage(object sender, PrintPageEventArgs e)
		{
			// Layout is recomputed from the current page's settings, which can differ from the
			// defaults after page setup.
			layouter.SetPageSettings(e.PageSettings);

			if (layouter.PrintHeader)
			{
				PrintHeader(e);
			}

			if (layouter.PrintLineInfo)
			{
				PrintLineInfo(e);
			}

			if (layouter.PrintFooter)
			{
				PrintFooter(e);
			}

			// Header, line info and footer are drawn before these DrawUtil modes are switched on,
			// so only the graph is recoloured. The modes are switched off again afterwards so
			// later drawing elsewhere is unaffected.
			if (reverseColor)
			{
				DrawUtil.SetReverseColor(true);
			}

			if (printMonochrome)
			{
				DrawUtil.SetMonochrome(true);
			}

			// グラフ領域を印刷
			PrintGraph(e);


			if (printMonochrome)
			{
				DrawUtil.SetMonochrome(false);
			}

			if (reverseColor)
			{
				DrawUtil.SetReverseColor(false);
			}

			// Every job is a single page.
			e.HasMorePages = false;
		}

		protected virtual void PrintHeader(PrintPageEventArgs e)
		{
			DrawHeaderFrame(e);
			DrawHeaderBody(e);
		}

		protected virtual void DrawHeaderFrame(PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			g.DrawRectangle(Pens.Black, layouter.Header.X, layouter.Header.Y, layouter.Header.Width, layouter.Header.Height);
		}

		/// <summary>
		/// Text is laid out in two columns: labels at the inner origin, and values at a column just
		/// right of the widest label. The print date is aligned to the right edge.
		/// </summary>
		protected virtual void DrawHeaderBody(PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;

			int X = layouter.Header.InnerOffsetX + layouter.Header.X;
			int Y = layouter.Header.InnerOffsetY + layouter.Header.Y;

			// With the standard header info turned off, only the frame already drawn by
			// PrintHeader appears.
			if (!layouter.PrintDetailInfo.headerInfoStandard)
			{
				return;
			}

			string strDestination = Resources.VIEWER_DESTINATION;
			string dest = string.Empty;
			string strDataKind = Resources.VIEWER_LOGGING_DATA_TYPE;
			string strModule = string.Empty;
			string strName = string.Empty;
			string name = string.Empty;
			string otherStationMessage=string.Empty;
			string name2 = string.Empty;

			// ロギング機能
			LoggingConfig logCfg = groupSetting.Config as LoggingConfig;
			// If Config is not a LoggingConfig, dest, module and name stay empty, but the
			// destination and data-kind labels are still printed.
			if (logCfg != null)
			{
				// 接続先と接続形態
				if (Define.LOGGING_STORAGE_MEDIUM.LOGGER_UNIT == logCfg.StorageMedium)
				{
					// Only logger-unit and unknown media set dest; any other medium leaves it
					// empty.
					dest = logCfg.GetDestinationStringMenuDisplay();
				}
				else if (Define.LOGGING_STORAGE_MEDIUM.UNKNOWN == logCfg.StorageMedium)
				{
					dest = Resources.VIEWER_UNCONNECTION;
				}

                // データ種別
				strDataKind = Resources.VIEWER_LOGGING_DATA_TYPE;

				// ユニット情報
				if (!string.IsNullOrEmpty(logCfg.ModuleInfo.Title))
				{
					// Example: Title "A" with Model "B" gives "A(B)"; with an empty Model it gives
					// "A".
					if (string.IsNullOrEmpty(logCfg.ModuleInfo.Model))
					{
						strModule = $"{logCfg.ModuleInfo.Title}";
					}
					else
					{
						strModule = $"{logCfg.ModuleInfo.Title}({logCfg.ModuleInfo.Model})";
					}
				}
				else
				{
					strModule = string.Empty;
				}

				// 名称
				if (!string.IsNullOrEmpty(logCfg.Name))
				{
					strName = Resources.VIEWER_LOGGING_NAME;
					name = logCfg.Name;
				}
				// ファイルパス
				else if (!IsRealTimeMonitor())
				{
					strName = Resources.VIEWER_LOGGING_FILE_NAME;
					name  = logCfg.FilePath1;
					name2 = logCfg.FilePath2;

					// ユニットに接続したとき出力用にパスを変更
					if (Define.LOGGING_STORAGE_MEDIUM.UNKNOWN != logCfg.StorageMedium)
					{
						// OS ドライブ( \ → / )
						name  = name.Replace("\\", "/");
						name2 = name2.Replace("\\", "/");

						// Each connection family strips the leading drive with its own helper. A
						// type not listed keeps the path with only its backslashes turned into
						// slashes.
						switch (logCfg.ConnectionType)
						{
						case Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT:
						case Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:
							// 先頭のドライブ名削除
							name  = LoggerUnit.UnitClientMessage.GetPathWithoutCF(name);
							name2 = LoggerUnit.UnitClientMessage.GetPathWithoutCF(name2);
							break;
						case Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT:
						case Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:
						case Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
							// 先頭のドライブ名削除
							name  = LoggerUnit.UnitClientMessage.GetPathWithoutSD(name);
							name2 = LoggerUnit.UnitClientMessage.GetPathWithoutSD(name2);
							break;
						case Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT:
						case Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:
						case Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
							// 先頭のドライブ名削除
							name  = LoggerUnit.UnitClientMessage.GetPathWithoutATAOrSD(name);
							name2 = LoggerUnit.UnitClientMessage.GetPathWithoutATAOrSD(name2);
							break;
						case Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:
						case Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:
							// 先頭のドライブ名削除
							name  = LoggerUnit.UnitClientMessage_nz.GetPathWithoutCF(name);
							name2 = LoggerUnit.UnitClientMessage_nz.GetPathWithoutCF(name2);
							break;
						case Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT:
						case Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:
							// 先頭のドライブ名削除
							name  = LoggerUnit.UnitClientMessage.GetPathWithoutSD(name);
							name2 = LoggerUnit.UnitClientMessage.GetPathWithoutSD(name2);
							break;
						case Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
						case Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:
							// 先頭のドライブ名削除
							name  = LoggerUnit.UnitClientMessageRDL.GetPathWithoutSD(name);
							name2 = LoggerUnit.UnitClientMessageRDL.GetPathWithoutSD(name2);
							break;
						case Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
						case Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:
							// 先頭のドライブ名削除
							name  = LoggerUnit.UnitClientMessage.GetPathWithoutSD(name);
							name2 = LoggerUnit.UnitClientMessage.GetPathWithoutSD(name2);
							break;
						}
					}
				}
			}

			// "接続先"
			SizeF destSize = g.MeasureString(strDestination, layouter.HeaderFont);
			g.DrawString(strDestination, layouter.HeaderFont, Brushes.Black, X, Y);
           
			// "データ種別"
			int strDataKindXP = X;
			// Each row sits one font height plus half the inner Y offset below the previous one.
			// Example: height 20 and offset 10 put the rows at Y, Y+25, Y+50 and Y+75.
			int strDataKindYP = Y + layouter.HeaderFont.Height + layouter.Header.InnerOffsetY / 2;
			SizeF strDataKindSize = g.MeasureString(strDataKind, layouter.HeaderFont);
			g.DrawString(strDataKind, layouter.HeaderFont, Brushes.Black, strDataKindXP, strDataKindYP);

			// "名称"
			int nameXP = X;
			int nameYP = strDataKindYP + layouter.HeaderFont.Height + layouter.Header.InnerOffsetY / 2;
			SizeF nameSize = g.MeasureString(strName, layouter.HeaderFont);
			g.DrawString(strName, layouter.HeaderFont, Brushes.Black, nameXP, nameYP);

			int name2XP = X;
			int name2YP = nameYP + layouter.HeaderFont.Height + layouter.Header.InnerOffsetY / 2;

			// The fourth row's label stays empty in this method; its value is name2, the second
			// file path.
			SizeF name2Size = g.MeasureString(otherStationMessage, layouter.HeaderFont);
			g.DrawString(otherStationMessage, layouter.HeaderFont, Brushes.Black, name2XP, name2YP);

			// 一番長い
			int wd = (int)destSize.Width;
			wd = wd < (int)strDataKindSize.Width ? (int)strDataKindSize.Width : wd;
			wd = wd < (int)nameSize.Width ? (int)nameSize.Width : wd;
            wd = wd < (int)name2Size.Width ? (int)name2Size.Width : wd;
			wd = X + wd + layouter.Header.InnerMargin;

			// 名称が長い場合、切る
			RoundHeaderText(g, ref name, wd, layouter.HeaderFont);
			RoundHeaderText(g, ref name2, wd, layouter.HeaderFont);
			g.DrawString(dest, layouter.HeaderFont, Brushes.Black, wd, Y);
			g.DrawString(strModule, layouter.HeaderFont, Brushes.Black, wd, strDataKindYP);
			g.DrawString(name, layouter.HeaderFont, Brushes.Black, wd, nameYP);
			g.DrawString(name2, layouter.HeaderFont, Brushes.Black, wd, name2YP);

			// 右端に印刷日時		
			StringFormat rightFmt = new StringFormat();
			rightFmt.Alignment = StringAlignment.Far;
            string printDateTimeString = Resources.VIEWER_PRINT_DATE + DateUtil.MakeDateTimeString(printDateTime);
			// With Far alignment the date string ends at this inner right edge instead of starting
			// there.
			int right = layouter.Header.X + layouter.Header.Width - layouter.Header.InnerOffsetX;
			g.DrawString(printDateTimeString, layouter.HeaderFont, Brushes.Black, right, Y, rightFmt);
		}

		/// <summary>
		/// Drops one character at a time from the end, measuring again each pass, until the text
		/// starting at x ends within the header's inner right edge. No ellipsis is added, and an
		/// empty string stops the loop even if it still does not fit.
		/// </summary>
		protected virtual void RoundHeaderText(Graphics g, ref string text, int x, Font font)
		{
			SizeF size = new SizeF();
			while (true)
			{
				size = g.MeasureString(text, font);
				if (x + size.Width > layouter.Header.X + layouter.Header.Width - layouter.Header.InnerOffsetX)
				{
					if (text.Length < 1)
					{
						return;
					}
					text = text.Remove(text.Length - 1, 1);
				}
				else
				{
					// 文字幅が収まった
					break;
				}
			}
		}

		protected virtual void DrawLineInfoFrame(PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			g.DrawRectangle(Pens.Black, layouter.LineInfo.X, layouter.LineInfo.Y, layouter.LineInfo.Width, layouter.LineInfo.Height);
		}

		protected virtual void DrawSignalTable(Graphics g)
		{
			int x = layouter.LineInfo.X + layouter.LineInfo.InnerOffsetX;
			// The table starts below a title row one MediumFont high. The height removes that row
			// and three inner offsets: top, gap and bottom.
			int y = layouter.LineInfo.Y + layouter.LineInfo.InnerOffsetY + layouter.MediumFont.Height + layouter.LineInfo.InnerOffsetY;
			int width = layouter.LineInfo.Width - layouter.LineInfo.InnerOffsetX * 2;
			int height = layouter.LineInfo.Height - layouter.MediumFont.Height - layouter.LineInfo.InnerOffsetY * 3;

			// 背景色クリア
			SolidBrush brush = new SolidBrush(DrawUtil.RgbToColor(
				groupSetting.BackColorNum,
				DrawUtil.ColorGroup.BackColor
			));
			g.FillRectangle(brush, x, y, width, height);
			brush.Dispose();

			// 外観
			Region clip = new Region(new Rectangle(x, y, layouter.LineInfo.LineLen, height));
			DrawLineStyle(g, clip);
			clip.Dispose();

			// 波形名
			Point p = layouter.LineInfo.SignalNamePoint;
			x = p.X;
			clip = new Region(new Rectangle(x, y, layouter.LineInfo.SignalNameLen, height));
			DrawSignalName(g, clip);
			clip.Dispose();

			// 現在値
			p = layouter.LineInfo.ValuePoint;
			x = p.X;
			clip = new Region(new Rectangle(x, y, layouter.LineInfo.ValueLen, height));
			DrawCurrentValue(g, clip);
			clip.Dispose();

			// The min/max column is drawn only when the standard line info is off. Its clip spans
			// the max width, one gap and the min width.
			if (!layouter.PrintDetailInfo.lineInfoStandard)
			{
				// 最大値・最小値
				x = layouter.LineInfo.UpperPoint.X;
				clip = new Region(new Rectangle(
					x,
					y,
					layouter.LineInfo.MaxLen +
					layouter.LineInfo.InnerOffsetX +
					layouter.LineInfo.MinLen,
					height)
				);
				DrawMinMaxValue(g, clip);
				clip.Dispose();
			}
		}

		protected virtual int CalcUpperLowerWidthMax(Graphics g)
		{
			StringFormat fmt = new StringFormat();
			fmt.Alignment = StringAlignment.Far;

			string digit = string.Empty;
			// A run of VALUE_DIGITS_MAX capital X characters is measured as a width for the widest
			// value the column may need.
			for (int i = 0; i < DrawUtil.VALUE_DIGITS_MAX; i++)
			{
				digit += "X";
			}
			return (int)g.MeasureString(digit, layouter.MediumFont, 0, fmt).Width;
		}

		protected virtual void PrintFooter(PrintPageEventArgs e)
		{
			DrawFooterFrame(e);
			// DrawFooterTimes returns the x where its text ends, and DrawFooterValue continues
			// from there.
			int nextX = DrawFooterTimes(e);
			DrawFooterValue(e, nextX);
		}

		protected virtual void DrawFooterFrame(PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			g.DrawRectangle(Pens.Black, layouter.Footer.X, layouter.Footer.Y, layouter.Footer.Width, layouter.Footer.Height);
		}

		/// <summary>
		/// Draws right to left: "= value" ends at x, then the label ends where that text begins.
		/// Example: x=500, value width 120, label width 60 puts the label's end at 380 and returns
		/// 320, so the caller can chain another item further left.
		/// </summary>
		protected Point DrawDateTimeFromRight(Graphics g, string label, string dateTimeString, int x, int y)
		{
			StringFormat fmt = new StringFormat();
			fmt.Alignment = StringAlignment.Far;

			string printString = "= " + dateTimeString;
			g.DrawString(printString, layouter.MediumFont, Brushes.Black, x, y, fmt);

			SizeF printSize = g.MeasureString(printString, layouter.MediumFont, 0, fmt);
			float nextX = x - printSize.Width;

			g.DrawString(label, layouter.MediumFont, Brushes.Black, nextX, y, fmt);
			SizeF labelSize = g.MeasureString(label, layouter.MediumFont, 0, fmt);
			nextX -= labelSize.Width;

			Point point = new Point((int)nextX, y);
			return point;
		}

		/// <summary>
		/// Same as DrawDateTimeFromRight, with only the parameter's meaning differing.
		/// </summary>
		protected Point DrawValueFromRight(Graphics g, string label, string valueString, int x, int y)
		{
			StringFormat fmt = new StringFormat();
			fmt.Alignment = StringAlignment.Far;

			string printString = "= " + valueString;
			g.DrawString(printString, layouter.MediumFont, Brushes.Black, x, y, fmt);

			SizeF printSize = g.MeasureString(printString, layouter.MediumFont, 0, fmt);
			float nextX = x - printSize.Width;

			g.DrawString(label, layouter.MediumFont, Brushes.Black, nextX, y, fmt);
			SizeF labelSize = g.MeasureString(label, layouter.MediumFont, 0, fmt);
			nextX -= labelSize.Width;

			Point point = new Point((int)nextX, y);
			return point;
		}

		/// <summary>
		/// ﾘｱﾙﾀｲﾑﾓﾆﾀかどうかﾁｪｯｸする
		/// </summary>
		/// <returns>true:ﾘｱﾙﾀｲﾑﾓﾆﾀ/false:ﾄﾚﾝﾄﾞ</returns>
		protected bool IsRealTimeMonitor()
		{
			if (groupSetting != null && groupSetting.Config != null)
			{
				// ロギング
				LoggingConfig logCfg = groupSetting.Config as LoggingConfig;
				// True only for a logging config whose Name and both file paths are empty; a
				// missing group, missing config or other config type gives false.
				if (logCfg != null && string.IsNullOrEmpty(logCfg.Name) && string.IsNullOrEmpty(logCfg.FilePath1) && string.IsNullOrEmpty(logCfg.FilePath2))
				{
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// PrintPage calls PrintLineInfo only when layouter.PrintLineInfo is set, and always calls
        /// PrintGraph.
        /// </summary>
        protected abstract void PrintLineInfo(PrintPageEventArgs e);
        protected abstract void DrawLineInfoBody(PrintPageEventArgs e);
        protected abstract void DrawLineStyle(Graphics g, Region clip);
        protected abstract void DrawSignalName(Graphics g, Region clip);
        protected abstract void DrawCurrentValue(Graphics g, Region clip);
        protected abstract void DrawMinMaxValue(Graphics g, Region clip);
        protected abstract int CalcCurrentValueWidth(Graphics g);
        protected abstract int CalcMinValueWidth(Graphics g);
        protected abstract int CalcMaxValueWidth(Graphics g);
        protected abstract int DrawFooterTimes(PrintPageEventArgs e);
        protected abstract void DrawFooterValue(PrintPageEventArgs e, int nextX);
        protected abstract void PrintGraph(PrintPageEventArgs e);
        /// <summary>
        /// Both are queried on every print or preview request and copied into the layouter before
        /// Setup runs.
        /// </summary>
        protected abstract bool IsShowMultiCursor();
        protected abstract bool IsChainFile();
    }
}
