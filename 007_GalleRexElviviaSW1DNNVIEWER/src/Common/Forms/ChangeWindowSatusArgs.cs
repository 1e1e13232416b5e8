/*
 * Carries an action that a receiving monitor window runs on itself in SetWindowStatus, so one
 * window's status change can be repeated elsewhere.
 */
using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// ウィンドウの状態を変更する処理を他のMDI子ウィンドウに渡す引数
    /// </summary>
    public class ChangeWindowSatusArgs : EventArgs
    {
        public ChangeWindowSatusArgs(Action<AbsMonitorWindow> changeStatus)
        {
            ChangeStatus = changeStatus;
        }

        /// <summary>状態を変更するデリゲート</summary>
        public Action<AbsMonitorWindow> ChangeStatus { get; private set; }
    }
}
