/*
 * Implements a WinForms check box that clears its tick while disabled and restores the earlier
 * tick state when enabled again. The constructor runs InitializeComponent, which hooks
 * EnabledChanged to CustomCheckBox_EnabledChanged. On disable, the handler saves Checked into
 * _backupData and then unchecks the box. On enable, it writes the saved value back. Subclasses can
 * reach the saved value through BackupData. DoRedrawedControls raises RedrawedControls only when a
 * caller asks for it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// Enabled=False設定時にいったんオフに、Enabled=True化の時にオン/オフを再現するCheckBox
    /// </summary>
    public class CustomCheckBox : CheckBox, FileConverter.Ctrl.IControllable
    {
        /// <summary>
        /// 再描画イベント
        /// </summary>
        public event EventHandler RedrawedControls;

        /// <summary>
        /// 直前状態のデータ
        /// </summary>
        bool _backupData = false;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 初期化コンストラクタです
        /// </summary>
        public CustomCheckBox()
            : base()
        {
            // This call must run so that EnabledChanged is wired up; without it, toggling Enabled
            // would neither clear nor restore the tick.
            InitializeComponent();
        }


        /// <summary>
        /// 表示状態のデータ（継承制御用）
        /// </summary>
        protected bool BackupData
        {
            get { return _backupData; }
            set { _backupData = value; }
        }


        /// <summary>
        /// このチェックボックスがオンであるか
        /// </summary>
        public bool IsControlEnabled
        {
            // Once the box has been disabled, the handler has cleared Checked, so this reports
            // false until the box is re-enabled.
            get { return Checked; }
        }


        /// <summary>
        /// コントロールを再描画する（チェックOFFをEnabled=Falseで描画可能にする為の応急処置）
        /// </summary>
        public void DoRedrawedControls()
        {
            // The event field is null when nothing has subscribed, so this check avoids a
            // NullReferenceException.
            if (this.RedrawedControls != null)
            {
                this.RedrawedControls(this, new EventArgs());
            }
        }


        /// <summary>
        /// EnabledChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生者</param>
        /// <param name="e">イベントデータ</param>
        void CustomCheckBox_EnabledChanged(object sender, EventArgs e)
        {
            // Example: a checked box is disabled, so _backupData becomes true and the tick is
            // cleared; when it is enabled again it is checked. Each change raises CheckedChanged.
            if (this.Enabled)
            {
                // 非活性→活性化（直前状態を復元する）
                this.Checked = _backupData;
            }
            else
            {
                // 活性→非活性化（直前状態をバックアップする）
                _backupData = Checked;

                // 非活性化の時にはチェックを外す
                Checked = false;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal and only when it exists, while
            // base disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomCheckBox));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.EnabledChanged += new EventHandler(this.CustomCheckBox_EnabledChanged);
            this.ResumeLayout(false);
        }
    }
}
