/*
 * Manages the real-time monitor settings form for an owner window, opening it modally or as a
 * single modeless instance. It subscribes to the form's events. MonitorStart, MonitorStop and
 * MonitorModeGet are forwarded to the controller's own subscribers. Display-data get and set
 * requests are answered from data the controller keeps, and it hands out and stores copies rather
 * than shared references. A form that closes with the MonitorStart reason is reopened as modeless
 * at the same place. While a modeless form is shown for a RealTimeMonitorTrendWindow owner, that
 * window's settings menu item is disabled, and closing re-enables it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data.GXW3Info;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    #region イベント・デリゲート
    public class RealTimeMonitorSettingEventArgs : EventArgs
    {
        #region メンバ変数
        /// <summary> リアルタイムモニター表示設定情報
        /// </summary>
        private RealTimeMonitorSettingInfo realTimeMonitorSettingInfo;

        /// <summary> リアルタイムモニター表示データ
        /// </summary>
        private DisplayRealTimeData dispalyRealTimeData;
        /// <summary>
        /// -1 means no tab was given; form_DisplayRealTimeDataSet stores the tab only when the
        /// value differs from -1.
        /// </summary>
        private int selectedTabIndex = -1;

        #endregion

        #region プロパティ

        /// <summary>リアルタイムモニター表示設定情報
        /// </summary>
        public RealTimeMonitorSettingInfo RealTimeMonitorSettingInfo
        {
            get { return this.realTimeMonitorSettingInfo; }
            set { this.realTimeMonitorSettingInfo = value; }
        }

        /// <summary>リアルタイムモニター表示データ
        /// </summary>
        public DisplayRealTimeData DispalyRealTimeData
        {
            get { return this.dispalyRealTimeData; }
            set { this.dispalyRealTimeData = value; }
        }

        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set { selectedTabIndex = value; }
        }

        #endregion

        #region コンストラクタ

        public RealTimeMonitorSettingEventArgs()
            : base()
        {
        }

        #endregion
    }
    #endregion

    public class RealTimeMonitorSettingController
    {
        #region メンバ変数
        /// <summary>モニター対象
        /// </summary>
        private Define.LOGGING_OBJECT targetObject = Define.LOGGING_OBJECT.Unknown;

        /// <summary>オーナーフォーム
        /// </summary>
        private Form owner;
        /// <summary>
        /// Position of a form that closed to start monitoring; Point.Empty means none is saved, and
        /// a saved value is used once by the next modeless open and then cleared.
        /// </summary>
        private System.Drawing.Point modalLocation = System.Drawing.Point.Empty;

        /// <summary>
        /// These events are raised with the controller as sender and the form's event arguments
        /// passed through unchanged.
        /// </summary>
        public event MonitorStartEventHandler MonitorStart;
        public event MonitorStopEventHandler MonitorStop;
        public event MonitorModeGetEventHandler MonitorModeGet;
        /// <summary>
        /// Raised with new, empty event arguments for the MonitorStart and FormClose close reasons
        /// only.
        /// </summary>
        public event RealTimeMonitorSettingFormClosedEventHandler RealTimeMonitorSettingFormClosed;

        /// <summary> リアルタイムモニター表示データ
        /// </summary>
        private DisplayRealTimeData displayRealTimeData;

        /// <summary> リアルタイムモニター表示設定情報（一時記憶用）
        /// </summary>
        private RealTimeMonitorSettingInfo tempRealTimeMonitorSettingInfo;

        /// <summary>モードレス設定画面
        /// </summary>
        private RealTimeMonitorSettingForm modelessSettingForm = null;
        #endregion

        #region プロパティ

        /// <summary>設定画面がオープン状態かどうか取得します
        /// </summary>
        public bool IsOpenedForm
        {
            get
            {
                // The field is not cleared when the form closes, so a non-null reference alone
                // does not mean the form is still open; searching Application.OpenForms decides
                // that.
                if (this.modelessSettingForm == null)
                {
                    return false;
                }

                // 開いているフォームの中にsettingFormがあるかチェック
                if (Application.OpenForms != null)
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form == this.modelessSettingForm)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Holds the copy of the settings last sent by a form through DisplayRealTimeDataSet; it is
        /// cleared by ClearTempRealTimeMonitorSettingInfo or when a form closes for an unknown
        /// reason.
        /// </summary>
        public RealTimeMonitorSettingInfo TempRealTimeMonitorSettingInfo
        {
            get { return this.tempRealTimeMonitorSettingInfo; }
        }

        #endregion

        #region コンストラクタ
        public RealTimeMonitorSettingController(Form owner, Define.LOGGING_OBJECT targetObject, DisplayRealTimeData displayRealTimeData)
        {
            this.owner = owner;
            this.targetObject = targetObject;
            this.displayRealTimeData = displayRealTimeData;
        }
        #endregion

        /// <summary>モーダル状態で設定画面を起動します
        /// </summary>
        public void OpenRealTimeMonitorSettingFormModal(bool isOfflineMode)
        {
            // The using block disposes the form after ShowDialog returns; form_FormClosed has
            // already run by then, so it can still read the form's CloseReason and Location.
            using (RealTimeMonitorSettingForm form = new RealTimeMonitorSettingForm(owner, targetObject, isOfflineMode))
            {
                form.MonitorStart += new MonitorStartEventHandler(form_MonitorStart);
                form.MonitorStop += new MonitorStopEventHandler(form_MonitorStop);
                form.MonitorModeGet += new MonitorModeGetEventHandler(form_MonitorModeGet);
                form.DisplayRealTimeDataGet += new DisplayRealTimeDataGetEventHandler(form_DisplayRealTimeDataGet);
                form.DisplayRealTimeDataSet += new DisplayRealTimeDataSetEventHandler(form_DisplayRealTimeDataSet);
                form.FormClosed += new FormClosedEventHandler(form_FormClosed);
                form.StartPosition = FormStartPosition.CenterParent;

                // The modal form always starts with device 1 selected, whatever was selected
                // before.
                displayRealTimeData.SelectedDeviceNo = 1;

                form.ShowDialog(owner);
            }
        }

        public void OpenRealTimeMonitorSettingFormModeless(int selectedDeviceNo)
        {
            // The device number is written into the display data that form_DisplayRealTimeDataGet
            // hands out to the form.
            this.displayRealTimeData.SelectedDeviceNo = selectedDeviceNo;
            
            // 設定画面がすでに開かれている場合は一度閉じてから開く
            if (this.modelessSettingForm != null)
            {
                // Only the MonitorStart handler is detached before closing; the other handlers,
                // FormClosed included, stay attached while the old form closes.
                this.modelessSettingForm.MonitorStart -= new MonitorStartEventHandler(form_MonitorStart);
                this.modelessSettingForm.Close();
                this.modelessSettingForm = null;
            }

            // The modeless form is always created with offline mode off.
            this.modelessSettingForm = new RealTimeMonitorSettingForm(owner, targetObject, false);
            this.modelessSettingForm.MonitorStart += new MonitorStartEventHandler(form_MonitorStart);
            this.modelessSettingForm.MonitorStop += new MonitorStopEventHandler(form_MonitorStop);
            this.modelessSettingForm.MonitorModeGet += new MonitorModeGetEventHandler(form_MonitorModeGet);
            this.modelessSettingForm.DisplayRealTimeDataGet += new DisplayRealTimeDataGetEventHandler(form_DisplayRealTimeDataGet);
            this.modelessSettingForm.DisplayRealTimeDataSet += new DisplayRealTimeDataSetEventHandler(form_DisplayRealTimeDataSet);
            this.modelessSettingForm.FormClosed += new FormClosedEventHandler(form_FormClosed);

            // With no saved location the form is centred over the main frame: a 1000x800 main
            // frame at (100, 50) and a 400x300 form give (100 + 300, 50 + 250) = (400, 300). With
            // no main frame, the form's own StartPosition is left unchanged.
            if (this.modalLocation == Point.Empty)
            {
                MainFrame mainFrame = Program.ThisApplication;
                if (mainFrame != null)
                {
                    this.modelessSettingForm.StartPosition = FormStartPosition.Manual;
                    this.modelessSettingForm.Location = new Point(
                       mainFrame.Location.X + (mainFrame.Width - this.modelessSettingForm.Width) / 2,
                       mainFrame.Location.Y + (mainFrame.Height - this.modelessSettingForm.Height) / 2);
                }
            }
            else
            {
                this.modelessSettingForm.StartPosition = FormStartPosition.Manual;
                this.modelessSettingForm.Location = this.modalLocation;
                // Cleared after one use, so later opens centre on the main frame again.
                this.modalLocation = System.Drawing.Point.Empty;
            }
            // Showing it with owner puts it in owner.OwnedForms, where
            // BringToFrontModelessSettingForm finds it.
            this.modelessSettingForm.Show(owner);

            // The menu item is enabled again in form_FormClosed.
            if (owner is RealTimeMonitorTrendWindow)
            {
                (owner as RealTimeMonitorTrendWindow).ToolRealTimeMonitorSettingMenuItemStatus.Enable = false;
            }
            
        }

        #region イベントメソッド
        /// <summary>フォームが閉じられたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both modal and modeless forms route their FormClosed event here.
            if (!(sender is RealTimeMonitorSettingForm))
                return;

            RealTimeMonitorSettingForm settingForm = sender as RealTimeMonitorSettingForm;

            switch (settingForm.CloseReason)
            {
                // A form closed to start monitoring is reopened as a modeless form at its last
                // screen position, with -1 as the selected device number, and then the closed
                // event is raised.
                case RealTimeMonitorSettingForm.CloseReasonType.MonitorStart:
                    this.modalLocation = settingForm.Location;
                    OpenRealTimeMonitorSettingFormModeless(-1);

                    if (this.RealTimeMonitorSettingFormClosed != null)
                    {
                        this.RealTimeMonitorSettingFormClosed(this, new RealTimeMonitorSettingEventArgs());
                    }
                    break;
                case RealTimeMonitorSettingForm.CloseReasonType.FormClose:
                    if (this.RealTimeMonitorSettingFormClosed != null)
                    {
                        this.RealTimeMonitorSettingFormClosed(this, new RealTimeMonitorSettingEventArgs());
                    }
                    break;
                // Any other close reason discards the temporary settings info without raising the
                // closed event.
                case RealTimeMonitorSettingForm.CloseReasonType.Unknown:
                default:
                    tempRealTimeMonitorSettingInfo = null;
                    break;
            }

            // Runs after every close reason.
            if (owner is RealTimeMonitorTrendWindow)
            {
                (owner as RealTimeMonitorTrendWindow).ToolRealTimeMonitorSettingMenuItemStatus.Enable = true;
            }
            
        }

        public void BringToFrontModelessSettingForm()
        {
            // Returns early when there is no owner or it owns no forms; otherwise every owned
            // settings form, modal or modeless, is brought to the front.
            if (owner == null || owner.OwnedForms == null || owner.OwnedForms.Length <= 0)
                return;
            
            foreach (Form form in owner.OwnedForms)
            {
                if (form is RealTimeMonitorSettingForm)
                {
                    form.BringToFront();
                }
            }
        }

        /// <summary> リアルタイムモニター表示データを取得します
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private DisplayRealTimeData form_DisplayRealTimeDataGet(object sender, RealTimeMonitorSettingEventArgs e)
        {
            DisplayRealTimeData getDisplayRealTimeData = null;

            // The form gets a fresh copy, so its edits do not change the controller's data until
            // sent back through DisplayRealTimeDataSet; when the controller holds no data, null is
            // returned.
            if (this.displayRealTimeData != null)
            {
                getDisplayRealTimeData = new DisplayRealTimeData();
                getDisplayRealTimeData.Copy(this.displayRealTimeData);
            }

            return getDisplayRealTimeData;
        }

        /// <summary> リアルタイムモニター表示データを設定します
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_DisplayRealTimeDataSet(object sender, RealTimeMonitorSettingEventArgs e)
        {
            // Each part is optional: a null display data or settings info leaves the stored one in
            // place, and both are stored as copies, so later changes to the form's own objects are
            // not seen here.
            if (e != null)
            {
                if (e.DispalyRealTimeData != null)
                {
                    DisplayRealTimeData setDisplayRealTimeData = new DisplayRealTimeData();
                    setDisplayRealTimeData.Copy(e.DispalyRealTimeData);
                    this.displayRealTimeData = setDisplayRealTimeData;
                }

                if (e.RealTimeMonitorSettingInfo != null)
                {
                    RealTimeMonitorSettingInfo setRealTimeMonitorSettingInfo = new RealTimeMonitorSettingInfo();
                    setRealTimeMonitorSettingInfo.Copy(e.RealTimeMonitorSettingInfo);
                    this.tempRealTimeMonitorSettingInfo = setRealTimeMonitorSettingInfo;
                }
                if (e.SelectedTabIndex != -1)
                {
                    // The tab index goes into the display data held now, which is the copy just
                    // stored when the same call carried display data.
                    this.displayRealTimeData.BackUpDisplayData.BackUpSelectTab = e.SelectedTabIndex;
                }
            }
        }
        #endregion

        #region 画面からのイベントを上位画面へ渡す処理
        /// <summary>モニター開始から呼ばれるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool form_MonitorStart(object sender, RealTimeMonitorSettingEventArgs e)
        {
            // With no subscriber the relay returns false.
            bool ret = false;
            if (this.MonitorStart != null)
            {
                ret = MonitorStart(this, e);
            }
            return ret;
        }

        /// <summary>モニター終了から呼ばれるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool form_MonitorStop(object sender, RealTimeMonitorSettingEventArgs e)
        {
            bool ret = false;
            if (this.MonitorStop != null)
            {
                ret = MonitorStop(this, e);
            }
            return ret;
        }

        private Define.MONITOR_MODE form_MonitorModeGet(object sender, RealTimeMonitorSettingEventArgs e)
        {
            // With no subscriber the reported mode is Unknown.
            Define.MONITOR_MODE ret = Define.MONITOR_MODE.Unknown;
            if (this.MonitorModeGet != null)
            {
                ret = MonitorModeGet(this, e);
            }
            return ret;
        }

        #endregion

        #region メソッド

        /// <summary>設定画面の表示を更新します
        /// </summary>
        public void UpdateSettingForm()
        {
            // A closed or never-opened form is not updated.
            if (this.IsOpenedForm == true)
            {
                this.modelessSettingForm.UpdateControls();
            }
        }

        /// <summary>設定画面の状態をチェックします
        /// </summary>
        public bool CheckModelessFormDisplayData()
        {
            // 設定画面が表示されていないならチェックしない
            if (!this.IsOpenedForm)
                return true;

            // 設定画面の状態をチェックする
            return this.modelessSettingForm.CheckFormDisplayData();
        }

        /// <summary>設定画面を閉じます
        /// </summary>
        /// <returns></returns>
        public bool CloseRealTimeMonitorSettingForm()
        {
            // With no open form there is nothing to close, so true is returned; when ValidateAll
            // fails, false is returned without calling CancelForm.
            if (this.IsOpenedForm)
            {
                if (this.modelessSettingForm.ValidateAll() == false)
                {// 監視点登録リストに削除できない項目があるのでキャンセル
                    return false;
                }

                this.modelessSettingForm.CancelForm();
            }
            return true;
        }

        /// <summary>設定画面が編集されているかどうかチェックします
        /// </summary>
        /// <returns></returns>
        public bool CheckModelessFormEdited()
        {
            // 設定画面を開いていないならparamは編集されていないので、常にfalse
            if (this.IsOpenedForm && this.modelessSettingForm != null)
            {
                // A form that is not open counts as not edited.
                return this.modelessSettingForm.CheckModelessFormEdited();
            }
            else
            {
                return false;
            }
            
        }

        /// <summary> リアルタイム表示設定情報（一時記憶用）をクリアします
        /// </summary>
        public void ClearTempRealTimeMonitorSettingInfo()
        {
            this.tempRealTimeMonitorSettingInfo = null;
        }

        /// <summary> 設定画面が開かれている場合は、設定画面をアクティブにすする
        /// </summary>
        public void ActivateRealTimeMonitorSettingFormModeless()
        {
            // 設定画面がすでに開かれている場合は、設定画面をアクティブにする
            if ((this.IsOpenedForm) && (this.modelessSettingForm != null))
            {
                this.modelessSettingForm.Activate();
            }
        }
        /// <summary>リアルタイムモニター設定フォームの入力項目を全て確定する
        /// </summary>
        public bool ValidateRealTimeMonitorSettingFormModeless()
        {
            // 開いていない場合は表示するを返す
            if (this.IsOpenedForm == false)
            {
                // A form that is not open has nothing to validate, so true is returned; otherwise
                // the result is that of ValidateAll.
                return true;
            }

            // 表示する
            if ((this.modelessSettingForm != null) &&
                (this.modelessSettingForm.ValidateAll() == true))
            {
                return true;
            }
            return false;
        }
        #endregion
    }

}
