/*
 * A radio button that keeps its on/off value while disabled. Disabling it stores the current
 * Checked state in _backupData and forces the button unchecked; enabling it again restores that
 * state. Value reads and writes Checked while enabled and _backupData while disabled, so a value
 * set on a disabled button shows up when it is enabled. The EnabledChanged handler is hooked in
 * InitializeComponent, which the constructor calls. IsControlEnabled exposes the live Checked
 * state, and DoRedrawedControls raises RedrawedControls for any subscribers.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
	/// <summary>
	/// カスタムラジオボタンを表す。
	/// </summary>
	public class CustomRadioButton : RadioButton, IControllable
	{
		#region フィールド

			/// <summary>設計担当者によって指定されたデザインの状態を保存する。</summary>
			private Container components = null;

			/// <summary>有効を切り替えるとき、無効時の値を格納</summary>
			private bool _backupData;
		#endregion

		#region メソッド

			#region 破棄
				/// <summary>
				/// 使用されているリソースに後処理を実行します。
				/// </summary>
				/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
				protected override void Dispose( bool disposing )
				{
					// Managed components are released only on explicit disposal, while the base
					// Dispose always runs.
					if( disposing )
					{
						if(components != null)
						{
							components.Dispose();
						}
					}
					base.Dispose( disposing );
				}
			#endregion

			#region Windows フォーム デザイナで生成されたコード

				/// <summary>
				/// デザイナ サポートに必要なメソッドです。 
				/// このメソッドの内容を、コード エディタで変更しないでください。
				/// </summary>
				private void InitializeComponent()
				{
					ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomRadioButton));
					SuspendLayout();
					// 
					// $this
					// 
					resources.ApplyResources(this, "$this");
					EnabledChanged += new EventHandler(this.CustomRadioButton_EnabledChanged);
					ResumeLayout( false );
				}
			#endregion
		#endregion

		#region プロパティ

			/// <summary>
			/// ON/OFF 状態を取得、設定する。
			/// </summary>
            public bool Value
			{
				get
				{
					// A disabled button is always unchecked by the handler, so its remembered
					// value comes from the backup instead.
					return this.Enabled ? Checked : _backupData;
				}
				set
				{
                    // A write while disabled goes only to the backup, so the button stays
                    // unchecked until it is enabled again.
                    if (this.Enabled)
                    {
                        Checked = value;
                    }
                    else
                    {
                        this._backupData = value;
                    }
				}
			}

			/// <summary>
			/// 無効時の値を取得、設定する。
			/// </summary>
			protected bool BackupData
			{
				// Reads and writes the backup directly, with no Enabled check, unlike Value.
				get
				{
					return _backupData;
				}
				set
				{
					_backupData = value;
				}
			}

			/// <summary>
			/// 連動するコントロールを有効にするかどうかを取得する。
			/// </summary>
			public bool IsControlEnabled
			{
				get
				{
					// Uses Checked rather than Value, so a disabled button reports false even when
					// its backup is true.
					return Checked;
				}
			}
				
			/// <summary>再描画対象イベント</summary>
			public event EventHandler RedrawedControls;
		#endregion
		
        #region メソッド

            #region コンストラクタ
                
                /// <summary>
                /// CustomRadioButton クラスの新しいインスタンスを初期化します。
                /// </summary>
                public CustomRadioButton()
			    {
				    // この呼び出しは、Windows フォーム デザイナで必要です。
				    InitializeComponent();
			    }

            #endregion

            #region CustomRadioButton_EnabledChanged

                /// <summary>
                /// カスタムラジオボタンの有効状態が変更されたときの処理
                /// </summary>
                /// <param name="sender">インスタンス</param>
                /// <param name="e">イベント</param>
                private void CustomRadioButton_EnabledChanged(object sender, EventArgs e)
                {
                    // Example: a checked button that is disabled saves true and shows unchecked;
                    // once enabled it is checked again.
                    if (this.Enabled)
                    {
                        // 有効 => 無効時の値を反映
                        Checked = _backupData;
                    }
                    else
                    {
                        // 無効 => 無効時の値を保存
                        _backupData = Checked;

                        // 無効時は必ず非チェックにしておく
                        Checked = false;
                    }
                }
            #endregion

            #region DoRedrawedControls

                /// <summary>
                /// 再描画対象イベントを発生させる
                /// </summary>
                public void DoRedrawedControls()
                {
                    // 再描画対象イベント
                    if (RedrawedControls != null)
                    {
                        // Sends this button as sender with empty EventArgs; nothing happens when
                        // no handler is attached.
                        RedrawedControls(this, new EventArgs());
                    }
                }
            #endregion
        #endregion
    }
}
