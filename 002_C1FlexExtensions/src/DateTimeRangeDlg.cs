/*
 * A Windows Forms dialog for editing a date-time filter range. It has an on/off radio pair and,
 * for each bound, a checkbox, a date picker and hour and minute drop-downs. The constructors
 * supply or build a DateTimeFilterRange, Load copies it into the controls, and OK writes the
 * edited values back into the object held by FilterRange. Every radio or checkbox change reruns
 * SetControlEnabled, which maps the current checks to a ControlEnabledStatus and enables the bound
 * controls from it.
 */
using System;
using System.Windows.Forms;
using BaseExtensions;
using BaseExtensions.Win32;
using C1FlexExtensions.Properties;

namespace C1FlexExtensions
{
	/// <summary>
	/// 日時範囲入力ダイアログクラス
	/// </summary>
	public class DateTimeRangeDlg : BaseForm
	{
		/// <summary>
		/// コントロールの有効状態の列挙体
		/// </summary>
		private enum ControlEnabledStatus
		{
			/// <summary>フィルタ機能がOFF（使われておない）</summary>
			NotUse,
			/// <summary>フィルタ始点、フィルタ終点がON</summary>
			Both,
			/// <summary>フィルタ始点がON</summary>
			BeginOnly,
			/// <summary>フィルタ終点がON</summary>
			EndOnly,
			/// <summary>両方OFF</summary>
			Neither,
		}
		#region プロパティ
		/// <summary>フィルタ範囲を取得します。</summary>
		public DateTimeFilterRange FilterRange
		{
			// Callers read this after the dialog closes; its values are only updated by a
			// successful OK, so Cancel leaves them as they were on entry.
			get { return this._FilterRange; }
		}
		/// <summary>フィルタ範囲の変数</summary>
		private readonly DateTimeFilterRange _FilterRange = new DateTimeFilterRange();
		#endregion
		#region コンストラクタ
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public DateTimeRangeDlg()
		{
			// InitializeComponent has to come first, because it creates the pickers that the next
			// lines configure.
			InitializeComponent();

			// The pickers use DateTimePickerFormat.Custom (set in InitializeComponent), so this
			// pattern decides what they display; only their date part is ever read, and the time
			// comes from the combo boxes.
			this.dateTimePickerBegin.CustomFormat = DateUtil.DatePattern;
			this.dateTimePickerEnd.CustomFormat = DateUtil.DatePattern;
			// The field initializer already created a range; this replaces it with another empty
			// one.
			this._FilterRange = new DateTimeFilterRange();
		}

		/// <summary>
		/// 引数を１つにして初期化する
		/// </summary>
		/// <param name="filterRange">日付範囲クラス</param>
		public DateTimeRangeDlg(DateTimeFilterRange filterRange)
		{
			InitializeComponent();

			this.dateTimePickerBegin.CustomFormat = DateUtil.DatePattern;
			this.dateTimePickerEnd.CustomFormat = DateUtil.DatePattern;
			// Load shows this range's values and OK writes into it.
			this._FilterRange = filterRange;
		}

		/// <summary>
		/// 引数を３つにして初期化する
		/// </summary>
		/// <param name="begin">フィルタ開始</param>
		/// <param name="end">フィルタ終了</param>
		/// <param name="isFilterOn">フィルタON</param>
		public DateTimeRangeDlg(DateTime begin, DateTime end, bool isFilterOn)
		{
			InitializeComponent();

			this.dateTimePickerBegin.CustomFormat = DateUtil.DatePattern;
			this.dateTimePickerEnd.CustomFormat = DateUtil.DatePattern;
			// How isFilterOn becomes per-bound flags is decided by DateTimeFilterRange; Load reads
			// only IsBeginFilter and IsEndFilter.
			this._FilterRange = new DateTimeFilterRange(begin, end, isFilterOn);
		}

		/// <summary>
		/// 引数を４つにして初期化する
		/// </summary>
		/// <param name="begin">フィルタ開始</param>
		/// <param name="end">フィルタ終了</param>
		/// <param name="isBiginFilter">フィルタ開始ON</param>
		/// <param name="isEndFilter">フィルタ終了ON</param>
		public DateTimeRangeDlg(DateTime begin, DateTime end, bool isBiginFilter, bool isEndFilter)
		{
			InitializeComponent();

			this.dateTimePickerBegin.CustomFormat = DateUtil.DatePattern;
			this.dateTimePickerEnd.CustomFormat = DateUtil.DatePattern;
			this._FilterRange = new DateTimeFilterRange(begin, end, isBiginFilter, isEndFilter);
		}
		#endregion
		#region フォームイベント
		/// <summary>
		/// 日時範囲入力ダイアログ　ロード
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント発生時の状態</param>
		private void DateTimeRangeDlg_Load(object sender, EventArgs e)
		{
			// The filter shows as On if either bound is active and Off only when both are
			// inactive; the two radios are set explicitly so exactly one is checked.
			this.radioButtonFilterOn.Checked = this.FilterRange.IsBeginFilter || this.FilterRange.IsEndFilter;
			this.radioButtonFilterOff.Checked = !this.FilterRange.IsBeginFilter && !this.FilterRange.IsEndFilter;
			// The time of day is dropped here; hour and minute go to the combo boxes as two-digit
			// text, e.g. 7 becomes "07". Because the combos are DropDownList, that text selects an
			// item only if one matches exactly. Seconds are not shown, and OK resets them to 0.
			this.dateTimePickerBegin.Value = new DateTime(this.FilterRange.Begin.Year, this.FilterRange.Begin.Month, this.FilterRange.Begin.Day);
			this.comboBoxBeginHour.Text = string.Format("{0:D2}", this.FilterRange.Begin.Hour);
			this.comboBoxBeginMinute.Text = string.Format("{0:D2}", this.FilterRange.Begin.Minute);
			this.checkBoxBegin.Checked = this.FilterRange.IsBeginFilter;
			this.dateTimePickerEnd.Value = new DateTime(this.FilterRange.End.Year, this.FilterRange.End.Month, this.FilterRange.End.Day);
			this.comboBoxEndHour.Text = string.Format("{0:D2}", this.FilterRange.End.Hour);
			this.comboBoxEndMinute.Text = string.Format("{0:D2}", this.FilterRange.End.Minute);
			this.checkBoxEnd.Checked = this.FilterRange.IsEndFilter;
			// Called explicitly because the Checked assignments above raise change events only
			// when a value actually changes.
			this.SetControlEnabled();
		}
		#endregion
		#region ボタンのイベント
		/// <summary>
		/// ＯＫボタンクリックイベント
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント発生時の状態</param>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The date comes from the picker and the time from the combos, with seconds fixed
				// at 0; e.g. hour "09" and minute "30" give 09:30:00 on the picked date.
				// Non-numeric or empty combo text, or an out-of-range hour or minute, throws and
				// is handled by the catch.
				DateTime begin = new DateTime(this.dateTimePickerBegin.Value.Year, this.dateTimePickerBegin.Value.Month, this.dateTimePickerBegin.Value.Day, Convert.ToInt32(this.comboBoxBeginHour.Text), Convert.ToInt32(this.comboBoxBeginMinute.Text), 0);
				DateTime end = new DateTime(this.dateTimePickerEnd.Value.Year, this.dateTimePickerEnd.Value.Month, this.dateTimePickerEnd.Value.Day, Convert.ToInt32(this.comboBoxEndHour.Text), Convert.ToInt32(this.comboBoxEndMinute.Text), 0);
				// When both bounds are enabled, reversed bounds are swapped rather than rejected, e.g.
				// 10:00 to 09:00 becomes 09:00 to 10:00. Equal bounds are kept as they are.
				if (this.checkBoxBegin.Checked && this.checkBoxEnd.Checked && begin > end)
				{
					DateTime temp = begin;
					begin = end;
					end = temp;
				}
				// Both bounds are stored even when unchecked or when the filter is Off, so
				// inactive bounds keep the values shown for the next time the dialog opens.
				this.FilterRange.Begin = begin;
				this.FilterRange.End = end;
				// A bound is active only when the filter is On and its checkbox is checked;
				// choosing Off clears both flags.
				this.FilterRange.IsBeginFilter = this.radioButtonFilterOn.Checked && this.checkBoxBegin.Checked;
				this.FilterRange.IsEndFilter = this.radioButtonFilterOn.Checked && this.checkBoxEnd.Checked;
				// Setting DialogResult on a modally shown form closes it with OK.
				this.DialogResult = DialogResult.OK;
			}
			catch
			{
				// None keeps the dialog open so the input can be corrected. FilterRange is
				// untouched at this point, because only the two parses can throw and they run
				// before any assignment.
				this.DialogResult = DialogResult.None;
				// Uses the project's Win32 MessageBox wrapper, with this form as the owner and its
				// caption as the title.
				global::BaseExtensions.Win32.MessageBox.Show((IWin32Window)this, Resources.ILLEGAL_FORMAT, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion
		#region コントロールの活性状態を切り替える
		/// <summary>
		/// コントロールの有効状態の設定
		/// </summary>
		/// <param name="ctrlStatus">有効状態</param>
		private void SetControlEnabled(ControlEnabledStatus ctrlStatus)
		{
			// Layout is suspended so the ten Enabled changes are applied as one batch.
			this.SuspendLayout();
			// The checkboxes stay usable for every status except NotUse, including Neither, so a
			// bound can be switched back on.
			this.checkBoxBegin.Enabled = !ctrlStatus.Equals(ControlEnabledStatus.NotUse);
			// Begin-side inputs are enabled only for Both or BeginOnly; disabling them keeps their
			// values, which OK still reads.
			this.dateTimePickerBegin.Enabled = ctrlStatus.Equals(ControlEnabledStatus.Both) || ctrlStatus.Equals(ControlEnabledStatus.BeginOnly);
			this.comboBoxBeginHour.Enabled = ctrlStatus.Equals(ControlEnabledStatus.Both) || ctrlStatus.Equals(ControlEnabledStatus.BeginOnly);
			this.comboBoxBeginMinute.Enabled = ctrlStatus.Equals(ControlEnabledStatus.Both) || ctrlStatus.Equals(ControlEnabledStatus.BeginOnly);
			this.labelSeparatorBegin.Enabled = ctrlStatus.Equals(ControlEnabledStatus.Both) || ctrlStatus.Equals(ControlEnabledStatus.BeginOnly);
			this.checkBoxEnd.Enabled = !ctrlStatus.Equals(ControlEnabledStatus.NotUse);
			// End-side inputs mirror the begin side, enabled only for Both or EndOnly.
			this.dateTimePickerEnd.Enabled = ctrlStatus.Equals(ControlEnabledStatus.Both) || ctrlStatus.Equals(ControlEnabledStatus.EndOnly);
			this.comboBoxEndHour.Enabled = ctrlStatus.Equals(ControlEnabledStatus.Both) || ctrlStatus.Equals(ControlEnabledStatus.EndOnly);
			this.comboBoxEndMinute.Enabled = ctrlStatus.Equals(ControlEnabledStatus.Both) || ctrlStatus.Equals(ControlEnabledStatus.EndOnly);
			this.labelSeparatorEnd.Enabled = ctrlStatus.Equals(ControlEnabledStatus.Both) || ctrlStatus.Equals(ControlEnabledStatus.EndOnly);
			this.ResumeLayout();
		}

		/// <summary>
		/// コントロールの有効状態の設定
		/// </summary>
		private void SetControlEnabled()
		{
			// Off takes priority over the checkboxes. Both is tested before the single-bound
			// cases, since those tests would also match when both are checked.
			if (this.radioButtonFilterOff.Checked)
			{
				//指定フィルタがOFF
				SetControlEnabled(ControlEnabledStatus.NotUse);
			}
			else if (this.checkBoxBegin.Checked && this.checkBoxEnd.Checked)
			{
				//フィルタ始点、フィルタ終点の両方がON
				SetControlEnabled(ControlEnabledStatus.Both);
			}
			else if (this.checkBoxBegin.Checked)
			{
				//フィルタ始点がONの場合
				SetControlEnabled(ControlEnabledStatus.BeginOnly);
			}
			else if (this.checkBoxEnd.Checked)
			{
				//フィルタ終点がONの場合
				SetControlEnabled(ControlEnabledStatus.EndOnly);
			}
			else
			{
				//フィルタ始点、フィルタ終点の両方がOFF
				SetControlEnabled(ControlEnabledStatus.Neither);
			}
		}

		/// <summary>
		/// フィルタONの状態が変わった場合
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント発生時の状態</param>
		private void radioButtonFilterOn_CheckedChanged(object sender, EventArgs e)
		{
			// Switching radios raises CheckedChanged on both buttons, so this runs twice; the
			// result depends only on the current checks, so repeating it does no harm.
			this.SetControlEnabled();
		}

		/// <summary>
		/// フィルタOFFの状態が変わった場合
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント発生時の状態</param>
		private void radioButtonFilterOff_CheckedChanged(object sender, EventArgs e)
		{
			this.SetControlEnabled();
		}

		/// <summary>
		/// フィルタ始点の状態が変わった場合
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント発生時の状態</param>
		private void checkBoxBegin_CheckStateChanged(object sender, EventArgs e)
		{
			// This fires both when the user toggles the checkbox and when Load assigns it.
			this.SetControlEnabled();
		}

		/// <summary>
		/// フィルタ終点の状態が変わった場合
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント発生時の状態</param>
		private void checkBoxEnd_CheckStateChanged(object sender, EventArgs e)
		{
			this.SetControlEnabled();
		}
		#endregion

		#region dispose
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed when managed disposal is requested and the designer has
			// created it.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTimeRangeDlg));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxFilterRange = new System.Windows.Forms.GroupBox();
			this.checkBoxEnd = new System.Windows.Forms.CheckBox();
			this.checkBoxBegin = new System.Windows.Forms.CheckBox();
			this.labelSeparatorEnd = new System.Windows.Forms.Label();
			this.comboBoxBeginHour = new System.Windows.Forms.ComboBox();
			this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
			this.labelSeparatorBegin = new System.Windows.Forms.Label();
			this.comboBoxBeginMinute = new System.Windows.Forms.ComboBox();
			this.comboBoxEndHour = new System.Windows.Forms.ComboBox();
			this.comboBoxEndMinute = new System.Windows.Forms.ComboBox();
			this.dateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
			this.radioButtonFilterOn = new System.Windows.Forms.RadioButton();
			this.radioButtonFilterOff = new System.Windows.Forms.RadioButton();
			this.groupBoxFilterRange.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBoxFilterRange
			// 
			this.groupBoxFilterRange.Controls.Add(this.checkBoxEnd);
			this.groupBoxFilterRange.Controls.Add(this.checkBoxBegin);
			this.groupBoxFilterRange.Controls.Add(this.labelSeparatorEnd);
			this.groupBoxFilterRange.Controls.Add(this.comboBoxBeginHour);
			this.groupBoxFilterRange.Controls.Add(this.dateTimePickerEnd);
			this.groupBoxFilterRange.Controls.Add(this.labelSeparatorBegin);
			this.groupBoxFilterRange.Controls.Add(this.comboBoxBeginMinute);
			this.groupBoxFilterRange.Controls.Add(this.comboBoxEndHour);
			this.groupBoxFilterRange.Controls.Add(this.comboBoxEndMinute);
			this.groupBoxFilterRange.Controls.Add(this.dateTimePickerBegin);
			resources.ApplyResources(this.groupBoxFilterRange, "groupBoxFilterRange");
			this.groupBoxFilterRange.Name = "groupBoxFilterRange";
			this.groupBoxFilterRange.TabStop = false;
			// 
			// checkBoxEnd
			// 
			resources.ApplyResources(this.checkBoxEnd, "checkBoxEnd");
			this.checkBoxEnd.Name = "checkBoxEnd";
			this.checkBoxEnd.UseVisualStyleBackColor = true;
			this.checkBoxEnd.CheckStateChanged += new System.EventHandler(this.checkBoxEnd_CheckStateChanged);
			// 
			// checkBoxBegin
			// 
			resources.ApplyResources(this.checkBoxBegin, "checkBoxBegin");
			this.checkBoxBegin.Name = "checkBoxBegin";
			this.checkBoxBegin.UseVisualStyleBackColor = true;
			this.checkBoxBegin.CheckStateChanged += new System.EventHandler(this.checkBoxBegin_CheckStateChanged);
			// 
			// labelSeparatorEnd
			// 
			resources.ApplyResources(this.labelSeparatorEnd, "labelSeparatorEnd");
			this.labelSeparatorEnd.Name = "labelSeparatorEnd";
			// 
			// comboBoxBeginHour
			// 
			this.comboBoxBeginHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBeginHour.FormattingEnabled = true;
			this.comboBoxBeginHour.Items.AddRange(new object[] {
            resources.GetString("comboBoxBeginHour.Items"),
            resources.GetString("comboBoxBeginHour.Items1"),
            resources.GetString("comboBoxBeginHour.Items2"),
            resources.GetString("comboBoxBeginHour.Items3"),
            resources.GetString("comboBoxBeginHour.Items4"),
            resources.GetString("comboBoxBeginHour.Items5"),
            resources.GetString("comboBoxBeginHour.Items6"),
            resources.GetString("comboBoxBeginHour.Items7"),
            resources.GetString("comboBoxBeginHour.Items8"),
            resources.GetString("comboBoxBeginHour.Items9"),
            resources.GetString("comboBoxBeginHour.Items10"),
            resources.GetString("comboBoxBeginHour.Items11"),
            resources.GetString("comboBoxBeginHour.Items12"),
            resources.GetString("comboBoxBeginHour.Items13"),
            resources.GetString("comboBoxBeginHour.Items14"),
            resources.GetString("comboBoxBeginHour.Items15"),
            resources.GetString("comboBoxBeginHour.Items16"),
            resources.GetString("comboBoxBeginHour.Items17"),
            resources.GetString("comboBoxBeginHour.Items18"),
            resources.GetString("comboBoxBeginHour.Items19"),
            resources.GetString("comboBoxBeginHour.Items20"),
            resources.GetString("comboBoxBeginHour.Items21"),
            resources.GetString("comboBoxBeginHour.Items22"),
            resources.GetString("comboBoxBeginHour.Items23")});
			resources.ApplyResources(this.comboBoxBeginHour, "comboBoxBeginHour");
			this.comboBoxBeginHour.Name = "comboBoxBeginHour";
			// 
			// dateTimePickerEnd
			// 
			this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			resources.ApplyResources(this.dateTimePickerEnd, "dateTimePickerEnd");
			this.dateTimePickerEnd.Name = "dateTimePickerEnd";
			// 
			// labelSeparatorBegin
			// 
			resources.ApplyResources(this.labelSeparatorBegin, "labelSeparatorBegin");
			this.labelSeparatorBegin.Name = "labelSeparatorBegin";
			// 
			// comboBoxBeginMinute
			// 
			this.comboBoxBeginMinute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBeginMinute.FormattingEnabled = true;
			this.comboBoxBeginMinute.Items.AddRange(new object[] {
            resources.GetString("comboBoxBeginMinute.Items"),
            resources.GetString("comboBoxBeginMinute.Items1"),
            resources.GetString("comboBoxBeginMinute.Items2"),
            resources.GetString("comboBoxBeginMinute.Items3"),
            resources.GetString("comboBoxBeginMinute.Items4"),
            resources.GetString("comboBoxBeginMinute.Items5"),
            resources.GetString("comboBoxBeginMinute.Items6"),
            resources.GetString("comboBoxBeginMinute.Items7"),
            resources.GetString("comboBoxBeginMinute.Items8"),
            resources.GetString("comboBoxBeginMinute.Items9"),
            resources.GetString("comboBoxBeginMinute.Items10"),
            resources.GetString("comboBoxBeginMinute.Items11"),
            resources.GetString("comboBoxBeginMinute.Items12"),
            resources.GetString("comboBoxBeginMinute.Items13"),
            resources.GetString("comboBoxBeginMinute.Items14"),
            resources.GetString("comboBoxBeginMinute.Items15"),
            resources.GetString("comboBoxBeginMinute.Items16"),
            resources.GetString("comboBoxBeginMinute.Items17"),
            resources.GetString("comboBoxBeginMinute.Items18"),
            resources.GetString("comboBoxBeginMinute.Items19"),
            resources.GetString("comboBoxBeginMinute.Items20"),
            resources.GetString("comboBoxBeginMinute.Items21"),
            resources.GetString("comboBoxBeginMinute.Items22"),
            resources.GetString("comboBoxBeginMinute.Items23"),
            resources.GetString("comboBoxBeginMinute.Items24"),
            resources.GetString("comboBoxBeginMinute.Items25"),
            resources.GetString("comboBoxBeginMinute.Items26"),
            resources.GetString("comboBoxBeginMinute.Items27"),
            resources.GetString("comboBoxBeginMinute.Items28"),
            resources.GetString("comboBoxBeginMinute.Items29"),
            resources.GetString("comboBoxBeginMinute.Items30"),
            resources.GetString("comboBoxBeginMinute.Items31"),
            resources.GetString("comboBoxBeginMinute.Items32"),
            resources.GetString("comboBoxBeginMinute.Items33"),
            resources.GetString("comboBoxBeginMinute.Items34"),
            resources.GetString("comboBoxBeginMinute.Items35"),
            resources.GetString("comboBoxBeginMinute.Items36"),
            resources.GetString("comboBoxBeginMinute.Items37"),
            resources.GetString("comboBoxBeginMinute.Items38"),
            resources.GetString("comboBoxBeginMinute.Items39"),
            resources.GetString("comboBoxBeginMinute.Items40"),
            resources.GetString("comboBoxBeginMinute.Items41"),
            resources.GetString("comboBoxBeginMinute.Items42"),
            resources.GetString("comboBoxBeginMinute.Items43"),
            resources.GetString("comboBoxBeginMinute.Items44"),
            resources.GetString("comboBoxBeginMinute.Items45"),
            resources.GetString("comboBoxBeginMinute.Items46"),
            resources.GetString("comboBoxBeginMinute.Items47"),
            resources.GetString("comboBoxBeginMinute.Items48"),
            resources.GetString("comboBoxBeginMinute.Items49"),
            resources.GetString("comboBoxBeginMinute.Items50"),
            resources.GetString("comboBoxBeginMinute.Items51"),
            resources.GetString("comboBoxBeginMinute.Items52"),
            resources.GetString("comboBoxBeginMinute.Items53"),
            resources.GetString("comboBoxBeginMinute.Items54"),
            resources.GetString("comboBoxBeginMinute.Items55"),
            resources.GetString("comboBoxBeginMinute.Items56"),
            resources.GetString("comboBoxBeginMinute.Items57"),
            resources.GetString("comboBoxBeginMinute.Items58"),
            resources.GetString("comboBoxBeginMinute.Items59")});
			resources.ApplyResources(this.comboBoxBeginMinute, "comboBoxBeginMinute");
			this.comboBoxBeginMinute.Name = "comboBoxBeginMinute";
			// 
			// comboBoxEndHour
			// 
			this.comboBoxEndHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEndHour.FormattingEnabled = true;
			this.comboBoxEndHour.Items.AddRange(new object[] {
            resources.GetString("comboBoxEndHour.Items"),
            resources.GetString("comboBoxEndHour.Items1"),
            resources.GetString("comboBoxEndHour.Items2"),
            resources.GetString("comboBoxEndHour.Items3"),
            resources.GetString("comboBoxEndHour.Items4"),
            resources.GetString("comboBoxEndHour.Items5"),
            resources.GetString("comboBoxEndHour.Items6"),
            resources.GetString("comboBoxEndHour.Items7"),
            resources.GetString("comboBoxEndHour.Items8"),
            resources.GetString("comboBoxEndHour.Items9"),
            resources.GetString("comboBoxEndHour.Items10"),
            resources.GetString("comboBoxEndHour.Items11"),
            resources.GetString("comboBoxEndHour.Items12"),
            resources.GetString("comboBoxEndHour.Items13"),
            resources.GetString("comboBoxEndHour.Items14"),
            resources.GetString("comboBoxEndHour.Items15"),
            resources.GetString("comboBoxEndHour.Items16"),
            resources.GetString("comboBoxEndHour.Items17"),
            resources.GetString("comboBoxEndHour.Items18"),
            resources.GetString("comboBoxEndHour.Items19"),
            resources.GetString("comboBoxEndHour.Items20"),
            resources.GetString("comboBoxEndHour.Items21"),
            resources.GetString("comboBoxEndHour.Items22"),
            resources.GetString("comboBoxEndHour.Items23")});
			resources.ApplyResources(this.comboBoxEndHour, "comboBoxEndHour");
			this.comboBoxEndHour.Name = "comboBoxEndHour";
			// 
			// comboBoxEndMinute
			// 
			this.comboBoxEndMinute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEndMinute.FormattingEnabled = true;
			this.comboBoxEndMinute.Items.AddRange(new object[] {
            resources.GetString("comboBoxEndMinute.Items"),
            resources.GetString("comboBoxEndMinute.Items1"),
            resources.GetString("comboBoxEndMinute.Items2"),
            resources.GetString("comboBoxEndMinute.Items3"),
            resources.GetString("comboBoxEndMinute.Items4"),
            resources.GetString("comboBoxEndMinute.Items5"),
            resources.GetString("comboBoxEndMinute.Items6"),
            resources.GetString("comboBoxEndMinute.Items7"),
            resources.GetString("comboBoxEndMinute.Items8"),
            resources.GetString("comboBoxEndMinute.Items9"),
            resources.GetString("comboBoxEndMinute.Items10"),
            resources.GetString("comboBoxEndMinute.Items11"),
            resources.GetString("comboBoxEndMinute.Items12"),
            resources.GetString("comboBoxEndMinute.Items13"),
            resources.GetString("comboBoxEndMinute.Items14"),
            resources.GetString("comboBoxEndMinute.Items15"),
            resources.GetString("comboBoxEndMinute.Items16"),
            resources.GetString("comboBoxEndMinute.Items17"),
            resources.GetString("comboBoxEndMinute.Items18"),
            resources.GetString("comboBoxEndMinute.Items19"),
            resources.GetString("comboBoxEndMinute.Items20"),
            resources.GetString("comboBoxEndMinute.Items21"),
            resources.GetString("comboBoxEndMinute.Items22"),
            resources.GetString("comboBoxEndMinute.Items23"),
            resources.GetString("comboBoxEndMinute.Items24"),
            resources.GetString("comboBoxEndMinute.Items25"),
            resources.GetString("comboBoxEndMinute.Items26"),
            resources.GetString("comboBoxEndMinute.Items27"),
            resources.GetString("comboBoxEndMinute.Items28"),
            resources.GetString("comboBoxEndMinute.Items29"),
            resources.GetString("comboBoxEndMinute.Items30"),
            resources.GetString("comboBoxEndMinute.Items31"),
            resources.GetString("comboBoxEndMinute.Items32"),
            resources.GetString("comboBoxEndMinute.Items33"),
            resources.GetString("comboBoxEndMinute.Items34"),
            resources.GetString("comboBoxEndMinute.Items35"),
            resources.GetString("comboBoxEndMinute.Items36"),
            resources.GetString("comboBoxEndMinute.Items37"),
            resources.GetString("comboBoxEndMinute.Items38"),
            resources.GetString("comboBoxEndMinute.Items39"),
            resources.GetString("comboBoxEndMinute.Items40"),
            resources.GetString("comboBoxEndMinute.Items41"),
            resources.GetString("comboBoxEndMinute.Items42"),
            resources.GetString("comboBoxEndMinute.Items43"),
            resources.GetString("comboBoxEndMinute.Items44"),
            resources.GetString("comboBoxEndMinute.Items45"),
            resources.GetString("comboBoxEndMinute.Items46"),
            resources.GetString("comboBoxEndMinute.Items47"),
            resources.GetString("comboBoxEndMinute.Items48"),
            resources.GetString("comboBoxEndMinute.Items49"),
            resources.GetString("comboBoxEndMinute.Items50"),
            resources.GetString("comboBoxEndMinute.Items51"),
            resources.GetString("comboBoxEndMinute.Items52"),
            resources.GetString("comboBoxEndMinute.Items53"),
            resources.GetString("comboBoxEndMinute.Items54"),
            resources.GetString("comboBoxEndMinute.Items55"),
            resources.GetString("comboBoxEndMinute.Items56"),
            resources.GetString("comboBoxEndMinute.Items57"),
            resources.GetString("comboBoxEndMinute.Items58"),
            resources.GetString("comboBoxEndMinute.Items59")});
			resources.ApplyResources(this.comboBoxEndMinute, "comboBoxEndMinute");
			this.comboBoxEndMinute.Name = "comboBoxEndMinute";
			// 
			// dateTimePickerBegin
			// 
			this.dateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			resources.ApplyResources(this.dateTimePickerBegin, "dateTimePickerBegin");
			this.dateTimePickerBegin.Name = "dateTimePickerBegin";
			// 
			// radioButtonFilterOn
			// 
			resources.ApplyResources(this.radioButtonFilterOn, "radioButtonFilterOn");
			this.radioButtonFilterOn.Name = "radioButtonFilterOn";
			this.radioButtonFilterOn.UseVisualStyleBackColor = true;
			this.radioButtonFilterOn.CheckedChanged += new System.EventHandler(this.radioButtonFilterOn_CheckedChanged);
			// 
			// radioButtonFilterOff
			// 
			resources.ApplyResources(this.radioButtonFilterOff, "radioButtonFilterOff");
			this.radioButtonFilterOff.Checked = true;
			this.radioButtonFilterOff.Name = "radioButtonFilterOff";
			this.radioButtonFilterOff.TabStop = true;
			this.radioButtonFilterOff.UseVisualStyleBackColor = true;
			this.radioButtonFilterOff.CheckedChanged += new System.EventHandler(this.radioButtonFilterOff_CheckedChanged);
			// 
			// DateTimeRangeDlg
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.radioButtonFilterOff);
			this.Controls.Add(this.radioButtonFilterOn);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxFilterRange);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DateTimeRangeDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.DateTimeRangeDlg_Load);
			this.groupBoxFilterRange.ResumeLayout(false);
			this.groupBoxFilterRange.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		// ReSharper disable InconsistentNaming
		/// <summary>OKボタン</summary>
		private System.Windows.Forms.Button buttonOK;
		/// <summary>Cancelボタン</summary>
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>フィルタ範囲のグループボックス</summary>
		private System.Windows.Forms.GroupBox groupBoxFilterRange;
		/// <summary>フィルタ始点（日付）</summary>
		private System.Windows.Forms.DateTimePicker dateTimePickerBegin;
		/// <summary>フィルタ終点（日付）</summary>
		private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
		/// <summary>フィルタ始点（時）</summary>
		private System.Windows.Forms.ComboBox comboBoxBeginHour;
		/// <summary>フィルタ終点（時）</summary>
		private System.Windows.Forms.ComboBox comboBoxEndHour;
		/// <summary>フィルタ始点（分）</summary>
		private System.Windows.Forms.ComboBox comboBoxBeginMinute;
		/// <summary>フィルタ終点（分）</summary>
		private System.Windows.Forms.ComboBox comboBoxEndMinute;
		/// <summary>フィルタ始点（セパレータ）</summary>
		private System.Windows.Forms.Label labelSeparatorBegin;
		/// <summary>フィルタ終点（セパレータ）</summary>
		private System.Windows.Forms.Label labelSeparatorEnd;
		/// <summary>フィルタ終点（チェック）</summary>
		private System.Windows.Forms.CheckBox checkBoxEnd;
		/// <summary>フィルタ始点（チェック）</summary>
		private System.Windows.Forms.CheckBox checkBoxBegin;
		/// <summary>フィルタON</summary>
		private System.Windows.Forms.RadioButton radioButtonFilterOn;
		/// <summary>フィルタOFF</summary>
		private System.Windows.Forms.RadioButton radioButtonFilterOff;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		// ReSharper restore InconsistentNaming
	}
}
