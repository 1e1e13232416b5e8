/*
 * A BackgroundWorker whose field initializers capture the culture and UI culture of the thread
 * that creates it. It applies both to the worker thread before any DoWork handler runs, so
 * formatting and resource lookups match that thread.
 */
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 作成したスレッドのカルチャで DoWork を実行する BackgroundWorker
    /// </summary>
    public class CulturedBGWorker : BackgroundWorker
    {
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Pool threads are reused, so the cultures are set again at the start of every run.
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            base.OnDoWork(e);
        }
    }
}
