/*
 * Floating tool window of five buttons. Each button raises one navigation event with
 * LOGGING_OBJECT.Unknown and, for the file events, a null folder path, so the subscribed handler
 * must ask for the device. The buttons are built in code and take their text and placement from
 * the form's resources under their own names. A click with no subscriber does nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// ナビゲーションウィンドウ。ボタンでファイルを開く、ダウンロード、リアルタイムモニタの各処理を呼び出す。
    /// ログ収集機器を指定しないので、呼び出された処理が機器選択画面を表示する。
    /// </summary>
    public class NavigationForm : Form
    {
        /// <summary>
        /// NavigationEventHandler and NavigationLoggingEventHandler share one signature, so a
        /// single method can handle all three file events.
        /// </summary>
        public delegate void NavigationEventHandler(LOGGING_OBJECT selectObject, string dirPath);
        public delegate void NavigationLoggingEventHandler(LOGGING_OBJECT selectObject, string dirPath);
        public delegate void NavigationNowEventHandler(LOGGING_SETTING_KIND loggingSettingKind, LOGGING_OBJECT selectObject);

        /// <summary>ログファイルのダウンロード</summary>
        public event NavigationEventHandler Download;
        /// <summary>機器のロギングファイルを開く</summary>
        public event NavigationLoggingEventHandler LoggingDevice;
        /// <summary>機器のイベント履歴ファイルを開く</summary>
        public event NavigationLoggingEventHandler LoggingEvent;
        /// <summary>ロギングデータのリアルタイムモニタ</summary>
        public event NavigationNowEventHandler NowDevice;
        /// <summary>イベントのリアルタイムモニタ</summary>
        public event NavigationNowEventHandler NowEvent;

        public NavigationForm()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NavigationForm));
            SuspendLayout();
            // ?.Invoke makes a click without a subscriber a no-op instead of a
            // NullReferenceException.
            AddButton(resources, "button_loggingDevice", (s, e) => LoggingDevice?.Invoke(LOGGING_OBJECT.Unknown, null));
            AddButton(resources, "button_loggingEvent", (s, e) => LoggingEvent?.Invoke(LOGGING_OBJECT.Unknown, null));
            AddButton(resources, "button_download", (s, e) => Download?.Invoke(LOGGING_OBJECT.Unknown, null));
            // The two real-time buttons differ only in the setting kind they pass: logging
            // settings here, event settings on the next line.
            AddButton(resources, "button_nowDevice", (s, e) => NowDevice?.Invoke(LOGGING_SETTING_KIND.LOGGING_SETTING, LOGGING_OBJECT.Unknown));
            AddButton(resources, "button_nowEvent", (s, e) => NowEvent?.Invoke(LOGGING_SETTING_KIND.EVENT_SETTING, LOGGING_OBJECT.Unknown));
            // The form's own resources ("$this") are applied after the buttons are added, so size
            // and text come from the resource file.
            resources.ApplyResources(this, "$this");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            // false resumes layout without forcing an immediate layout pass.
            ResumeLayout(false);
        }

        private void AddButton(ComponentResourceManager resources, string name, EventHandler click)
        {
            Button button = new Button();
            // Resources are looked up by the key. Name is then set to the same key so the control
            // carries it.
            resources.ApplyResources(button, name);
            button.Name = name;
            button.Click += click;
            Controls.Add(button);
        }
    }
}
