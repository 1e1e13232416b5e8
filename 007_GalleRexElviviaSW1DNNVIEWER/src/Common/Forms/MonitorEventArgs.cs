/*
 * Declares an event argument type for monitor events that carries no data beyond EventArgs.
 */
using System;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// モニタのイベントに渡す引数
    /// </summary>
    public class MonitorEventArgs:EventArgs
    {
        public MonitorEventArgs()
            : base()
        {
        }
    }
}
