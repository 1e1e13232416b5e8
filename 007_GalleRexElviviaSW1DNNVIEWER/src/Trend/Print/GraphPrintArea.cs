/*
 * Draws a trend graph for printing onto a Graphics supplied by the caller rather than onto a
 * control. It is initialised from an existing graph area and overrides the base canvas hooks. The
 * canvas size defaults to 1000 by 800 and changes through SetCanvasSize, and the origin is set by
 * SetCanvasOrigin. It applies no clipping and neither invalidates nor disposes the Graphics. The
 * footer frames the first and last plot entries' date-times at the left and right edges and adds a
 * centred plot-format label.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
	public class GraphPrintArea : AbstractGraphArea
	{
		private Graphics graphics;
		/// <summary>
		/// Shared by all instances and made infinite once in the static constructor, so GetGraphics
		/// can lift any clip the caller had set.
		/// </summary>
		private static Region infiniteRegion;
        private int canvasWidth = 1000;
        private int canvasHeight = 800;
		private int canvasOffsetX;
		private int canvasOffsetY;


		#region costractor and destructor
		static GraphPrintArea()
		{
			infiniteRegion = new Region();
			infiniteRegion.MakeInfinite();
		}

		public GraphPrintArea(AbstractGraphArea src, Graphics g)
		{
			// Base state is taken from src before the print Graphics is stored.
			Copy(src);

			this.graphics = g;
		}
		#endregion //costractor and destructor

		#region override override methods
		protected override Graphics GetGraphics()
		{
			// キャンバス全体をClipすると横幅に収まらない。
			this.graphics.Clip = infiniteRegion;
			return this.graphics;
		}

		protected override void ResetGraph(int backColorNum)
		{
			Graphics g = this.GetGraphics();
			if (g == null)
			{
				return;
			}

			int x = this.GetGlobalOffsetX();
			int y = this.GetGlobalOffsetY();
			int width = CanvasWidth();
			int height = CanvasHeight();

			Color bkColor = DrawUtil.RgbToColor(backColorNum, DrawUtil.ColorGroup.BackColor);
			SolidBrush clearBrush = new SolidBrush(bkColor);

			g.FillRectangle(clearBrush, x, y, width, height);

			clearBrush.Dispose();
		}

		/// <summary>
		/// The Graphics belongs to the caller, so requests from the base class to dispose it are
		/// ignored.
		/// </summary>
		protected override void Dispose(Graphics g)
		{
			// 何もしない
		}

		protected override void ThisInvalidate()
		{
			// 何もしない
		}
		#endregion //override override methods



		public void SetCanvasSize(int w, int h)
		{
			this.canvasWidth = w;
			this.canvasHeight = h;
		}

        protected override int CanvasWidth()
        {
            return this.canvasWidth;
        }

        protected override int CanvasHeight()
        {
            return this.canvasHeight;
        }

		/// <summary>
		/// Call once per instance: the offsets are adjusted by addition, so a second call shifts
		/// them again while the origin is simply replaced; for example x = 50 with leftOffset 20
		/// and rightOffset 20 gives 70 and -30.
		/// </summary>
		public void SetCanvasOrigin(int x, int y)
		{
			this.canvasOffsetX = x;
			this.canvasOffsetY = y;

			// グラフ領域オフセットは相対値なので、原点後退分大きくとる
			this.leftOffset += x;
			this.rightOffset -= x;
			this.topOffset += y;
			this.bottomOffset -= y;
		}

		protected override int GetGlobalOffsetX()
		{
			return this.canvasOffsetX;
		}

		protected override int GetGlobalOffsetY()
		{
			return this.canvasOffsetY;
		}

		/// <summary>
		/// Always reports 0 as the current index, whatever the manager holds.
		/// </summary>
		protected override int GetCurrentIndex(GraphPlotInfoManager gpim)
		{
			return 0;
		}

		/// <summary>
		/// 日時表示を描画する
		/// </summary>
		protected override void DrawDateTime(Graphics g, Font font, Brush brush, float y, GroupSetting gs, GraphPlotInfoManager gpim)
		{
			y = y + 10;
			int x = this.GetGlobalOffsetX() + 5;

			//━━━━━━━━━━━━━━━━━━━━━━━━━━
			//左下の日時表示
			//━━━━━━━━━━━━━━━━━━━━━━━━━━
			GraphPlotInfo gpi = gpim.GetSignalInfoByIndex(0);
			// The left label uses the entry at index 0; the right label uses the entry at
			// GetLastIndex().
			DateTime dt = gpi.DateTime;

			//こちらは計算式通り
			this.DrawDateTimeFromLeft(g, font, brush, dt, x, (int)y);

			//━━━━━━━━━━━━━━━━━━━━━━━━━━
			//右下の日時表示
			//━━━━━━━━━━━━━━━━━━━━━━━━━━
			int lastIndex = gpim.GetLastIndex();
			int maxLen = gpim.MaxLength;

			GraphPlotInfo gpi2nd = gpim.GetSignalInfoByIndex(lastIndex);
			// The right label is anchored 3 pixels inside the canvas right edge, so with offset 50
			// and width 1000 the anchor is 1047 and the text ends there.
			DateTime dt2nd = gpi2nd.DateTime;

			//こちらは計算する必要がない
			this.DrawDateTimeFromRight(g, font, brush, dt2nd, GetGlobalOffsetX() + this.CanvasWidth()-3, (int)y);
		}

		protected override void DrawFooterPlotFormat(Graphics g, Font font, Brush brush, float y)
		{
			y = y + 10;

			SizeF eqSize = g.MeasureString(Properties.Resources.VIEWER_PLOT_FORMAT_TIME_INTERVAL, font);
			// Example: offset 0, canvasWidth 1000 and a measured width of 200 give x = 400.
			int x = this.GetGlobalOffsetX() + this.canvasWidth / 2 - (int)(eqSize.Width / 2);
			g.DrawString(Properties.Resources.VIEWER_PLOT_FORMAT_EQUAL_INTERVAL, font, brush, x, y);
		}

		protected void DrawDateTimeFromLeft(Graphics g, Font font, Brush brush, DateTime dt, int x, int y)
		{
			String str;
			str = DateUtil.MakeDateTimeStringWithMillisecond(dt);

			SizeF measured = g.MeasureString(str, font);
			g.DrawString(str, font, brush, x, y);
			// The frame matches the measured text size and shares the text's top-left corner; the
			// pen is built from the caller's brush and disposed here.
			Pen rectPen = new Pen(brush, 1);
			g.DrawRectangle(rectPen, x, y, (int)measured.Width, (int)measured.Height);
			rectPen.Dispose();
		}

		protected void DrawDateTimeFromRight(Graphics g, Font font, Brush brush, DateTime dt, int x, int y)
		{
			String str;
			str = DateUtil.MakeDateTimeStringWithMillisecond(dt);

			SizeF measured = g.MeasureString(str, font);
			// x is the right edge: the text and frame start one measured width to its left, so a
			// 180-wide string at x = 1047 begins at 867.
			g.DrawString(str, font, brush, x - (int)measured.Width, y);
			Pen rectPen = new Pen(brush, 1);
			g.DrawRectangle(rectPen, x - (int)measured.Width, y, (int)measured.Width, (int)measured.Height);
			rectPen.Dispose();
		}
	}
}
