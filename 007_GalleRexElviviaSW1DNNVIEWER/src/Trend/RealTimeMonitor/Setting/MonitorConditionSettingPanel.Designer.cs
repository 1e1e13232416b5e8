namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    partial class MonitorConditionSettingPanel
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (timingDataTypeItemManager != null)
                {
                    timingDataTypeItemManager.Dispose();
                    timingDataTypeItemManager = null;
                }
                if (timingRadixItemManager != null)
                {
                    timingRadixItemManager.Dispose();
                    timingRadixItemManager = null;
                }
                if (triggerDataTypeItemManager != null)
                {
                    triggerDataTypeItemManager.Dispose();
                    triggerDataTypeItemManager = null;
                }
                if (triggerRadixItemManager != null)
                {
                    triggerRadixItemManager.Dispose();
                    triggerRadixItemManager = null;
                }
                CheckBoxToolTip[] toolTipArray = { chkTimingStepNoToolTip, chkTimingDeviceToolTip, chkTriggerStepNoToolTip, chkTriggerDeviceToolTip };
                foreach (CheckBoxToolTip toolTip in toolTipArray)
                {
                    toolTip.Dipose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorConditionSettingPanel));
            this.monitorConditionToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox_RSeriesLine = new System.Windows.Forms.PictureBox();
            this.gbxTriggerCondition = new System.Windows.Forms.GroupBox();
            this.lblPnlTriggerCondition = new System.Windows.Forms.Label();
            this.pnlTriggerStepNo = new System.Windows.Forms.Panel();
            this.pnlTriggerStepNoForToolTip = new System.Windows.Forms.Panel();
            this.chkTriggerStepNo = new CustomControl.CustomCheckBox(this.components);
            this.txtTriggerProgramName = new CustomControl.CustomPrgrmNameTextBox();
            this.cmbTriggerExecuteCondition = new CustomControl.CustomComboBox(this.components);
            this.txtTriggerStepNo = new CustomControl.CustomIntegerTextBox();
            this.lblTriggerCondition = new System.Windows.Forms.Label();
            this.lblTriggerStepNo = new System.Windows.Forms.Label();
            this.lblTriggerProgramName = new System.Windows.Forms.Label();
            this.pnlTriggerDevice = new System.Windows.Forms.Panel();
            this.txtTriggerDevice = new CustomControl.CustomDeviceDataTextBox();
            this.pnlTriggerDeviceForToolTip = new System.Windows.Forms.Panel();
            this.chkTriggerDevice = new CustomControl.CustomCheckBox(this.components);
            this.cmbTriggerRadix = new CustomControl.CustomComboBox(this.components);
            this.lblTriggerDataType = new System.Windows.Forms.Label();
            this.cmbTriggerConditionFormula = new CustomControl.CustomComboBox(this.components);
            this.txtTriggerValue = new CustomControl.CustomIntegerTextBox();
            this.lblTriggerRadix = new System.Windows.Forms.Label();
            this.lblTriggerDevice = new System.Windows.Forms.Label();
            this.lblTriggerValue = new System.Windows.Forms.Label();
            this.lblTriggerFormula = new System.Windows.Forms.Label();
            this.cmbTriggerDataType = new CustomControl.CustomComboBox(this.components);
            this.lblTriggerType = new System.Windows.Forms.Label();
            this.lblRecordCountUnit = new System.Windows.Forms.Label();
            this.lblRecordCountAfterTrigger = new System.Windows.Forms.Label();
            this.gbxTimingCondition = new System.Windows.Forms.GroupBox();
            this.lblPnlTimingCondition = new System.Windows.Forms.Label();
            this.pnlTimingStepNo = new System.Windows.Forms.Panel();
            this.txtTimingProgramName = new CustomControl.CustomPrgrmNameTextBox();
            this.pnlTimingStepNoForToolTip = new System.Windows.Forms.Panel();
            this.chkTimingStepNo = new CustomControl.CustomCheckBox(this.components);
            this.txtTimingStepNo = new CustomControl.CustomIntegerTextBox();
            this.cmbTimingExecuteCondition = new CustomControl.CustomComboBox(this.components);
            this.lblTimingProgramName = new System.Windows.Forms.Label();
            this.lblTimingStepNo = new System.Windows.Forms.Label();
            this.lblTimingCondition = new System.Windows.Forms.Label();
            this.pnlTimingDevice = new System.Windows.Forms.Panel();
            this.lblTimingDataType = new System.Windows.Forms.Label();
            this.txtTimingDevice = new CustomControl.CustomDeviceDataTextBox();
            this.lblTimingValue = new System.Windows.Forms.Label();
            this.pnlTimingDeviceForToolTip = new System.Windows.Forms.Panel();
            this.chkTimingDevice = new CustomControl.CustomCheckBox(this.components);
            this.lblTimingFormula = new System.Windows.Forms.Label();
            this.txtTimingValue = new CustomControl.CustomIntegerTextBox();
            this.lblTimingRadix = new System.Windows.Forms.Label();
            this.lblTimingDevice = new System.Windows.Forms.Label();
            this.cmbTimingRadix = new CustomControl.CustomComboBox(this.components);
            this.cmbTimingDataType = new CustomControl.CustomComboBox(this.components);
            this.cmbTimingConditionFormula = new CustomControl.CustomComboBox(this.components);
            this.lblTimingType = new System.Windows.Forms.Label();
            this.lblTimingSetting = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTriggerSetting = new System.Windows.Forms.Label();
            this.cmbTimingType = new CustomControl.CustomComboBox(this.components);
            this.txtRecordCountAfterTrigger = new CustomControl.CustomIntegerTextBox();
            this.cmbTriggerType = new CustomControl.CustomComboBox(this.components);
            this.toolTipTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_RSeriesLine)).BeginInit();
            this.gbxTriggerCondition.SuspendLayout();
            this.pnlTriggerStepNo.SuspendLayout();
            this.pnlTriggerStepNoForToolTip.SuspendLayout();
            this.pnlTriggerDevice.SuspendLayout();
            this.pnlTriggerDeviceForToolTip.SuspendLayout();
            this.gbxTimingCondition.SuspendLayout();
            this.pnlTimingStepNo.SuspendLayout();
            this.pnlTimingStepNoForToolTip.SuspendLayout();
            this.pnlTimingDevice.SuspendLayout();
            this.pnlTimingDeviceForToolTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_RSeriesLine
            // 
            this.pictureBox_RSeriesLine.AccessibleDescription = null;
            this.pictureBox_RSeriesLine.AccessibleName = null;
            resources.ApplyResources(this.pictureBox_RSeriesLine, "pictureBox_RSeriesLine");
            this.pictureBox_RSeriesLine.BackColor = System.Drawing.Color.Gainsboro;
            this.pictureBox_RSeriesLine.BackgroundImage = null;
            this.pictureBox_RSeriesLine.Font = null;
            this.pictureBox_RSeriesLine.ImageLocation = null;
            this.pictureBox_RSeriesLine.InitialImage = null;
            this.pictureBox_RSeriesLine.Name = "pictureBox_RSeriesLine";
            this.pictureBox_RSeriesLine.TabStop = false;
            this.monitorConditionToolTip.SetToolTip(this.pictureBox_RSeriesLine, resources.GetString("pictureBox_RSeriesLine.ToolTip"));
            // 
            // gbxTriggerCondition
            // 
            this.gbxTriggerCondition.AccessibleDescription = null;
            this.gbxTriggerCondition.AccessibleName = null;
            resources.ApplyResources(this.gbxTriggerCondition, "gbxTriggerCondition");
            this.gbxTriggerCondition.BackgroundImage = null;
            this.gbxTriggerCondition.Controls.Add(this.lblPnlTriggerCondition);
            this.gbxTriggerCondition.Controls.Add(this.pnlTriggerStepNo);
            this.gbxTriggerCondition.Controls.Add(this.pnlTriggerDevice);
            this.gbxTriggerCondition.Font = null;
            this.gbxTriggerCondition.Name = "gbxTriggerCondition";
            this.gbxTriggerCondition.TabStop = false;
            this.monitorConditionToolTip.SetToolTip(this.gbxTriggerCondition, resources.GetString("gbxTriggerCondition.ToolTip"));
            // 
            // lblPnlTriggerCondition
            // 
            this.lblPnlTriggerCondition.AccessibleDescription = null;
            this.lblPnlTriggerCondition.AccessibleName = null;
            resources.ApplyResources(this.lblPnlTriggerCondition, "lblPnlTriggerCondition");
            this.lblPnlTriggerCondition.Font = null;
            this.lblPnlTriggerCondition.Name = "lblPnlTriggerCondition";
            this.monitorConditionToolTip.SetToolTip(this.lblPnlTriggerCondition, resources.GetString("lblPnlTriggerCondition.ToolTip"));
            // 
            // pnlTriggerStepNo
            // 
            this.pnlTriggerStepNo.AccessibleDescription = null;
            this.pnlTriggerStepNo.AccessibleName = null;
            resources.ApplyResources(this.pnlTriggerStepNo, "pnlTriggerStepNo");
            this.pnlTriggerStepNo.BackgroundImage = null;
            this.pnlTriggerStepNo.Controls.Add(this.pnlTriggerStepNoForToolTip);
            this.pnlTriggerStepNo.Controls.Add(this.txtTriggerProgramName);
            this.pnlTriggerStepNo.Controls.Add(this.cmbTriggerExecuteCondition);
            this.pnlTriggerStepNo.Controls.Add(this.txtTriggerStepNo);
            this.pnlTriggerStepNo.Controls.Add(this.lblTriggerCondition);
            this.pnlTriggerStepNo.Controls.Add(this.lblTriggerStepNo);
            this.pnlTriggerStepNo.Controls.Add(this.lblTriggerProgramName);
            this.pnlTriggerStepNo.Font = null;
            this.pnlTriggerStepNo.Name = "pnlTriggerStepNo";
            this.monitorConditionToolTip.SetToolTip(this.pnlTriggerStepNo, resources.GetString("pnlTriggerStepNo.ToolTip"));
            // 
            // pnlTriggerStepNoForToolTip
            // 
            this.pnlTriggerStepNoForToolTip.AccessibleDescription = null;
            this.pnlTriggerStepNoForToolTip.AccessibleName = null;
            resources.ApplyResources(this.pnlTriggerStepNoForToolTip, "pnlTriggerStepNoForToolTip");
            this.pnlTriggerStepNoForToolTip.BackgroundImage = null;
            this.pnlTriggerStepNoForToolTip.Controls.Add(this.chkTriggerStepNo);
            this.pnlTriggerStepNoForToolTip.Font = null;
            this.pnlTriggerStepNoForToolTip.Name = "pnlTriggerStepNoForToolTip";
            this.monitorConditionToolTip.SetToolTip(this.pnlTriggerStepNoForToolTip, resources.GetString("pnlTriggerStepNoForToolTip.ToolTip"));
            this.pnlTriggerStepNoForToolTip.MouseLeave += new System.EventHandler(this.pnlStepNoForToolTip_MouseLeave);
            this.pnlTriggerStepNoForToolTip.MouseHover += new System.EventHandler(this.pnlStepNoForToolTip_MouseHover);
            // 
            // chkTriggerStepNo
            // 
            this.chkTriggerStepNo.AccessibleDescription = null;
            this.chkTriggerStepNo.AccessibleName = null;
            resources.ApplyResources(this.chkTriggerStepNo, "chkTriggerStepNo");
            this.chkTriggerStepNo.BackgroundImage = null;
            this.chkTriggerStepNo.BoolValue = false;
            this.chkTriggerStepNo.Name = "chkTriggerStepNo";
            this.chkTriggerStepNo.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.chkTriggerStepNo, resources.GetString("chkTriggerStepNo.ToolTip"));
            this.chkTriggerStepNo.UseVisualStyleBackColor = true;
            this.chkTriggerStepNo.CheckedChanged += new System.EventHandler(this.chkTriggerStepNo_CheckOrEnable);
            this.chkTriggerStepNo.EnabledChanged += new System.EventHandler(this.chkTriggerStepNo_CheckOrEnable);
            // 
            // txtTriggerProgramName
            // 
            this.txtTriggerProgramName.AccessibleDescription = null;
            this.txtTriggerProgramName.AccessibleName = null;
            resources.ApplyResources(this.txtTriggerProgramName, "txtTriggerProgramName");
            this.txtTriggerProgramName.BackgroundImage = null;
            this.txtTriggerProgramName.InputKanaFlg = true;
            this.txtTriggerProgramName.IsRequired = true;
            this.txtTriggerProgramName.ItemName = null;
            this.txtTriggerProgramName.Name = "txtTriggerProgramName";
            this.txtTriggerProgramName.StringValue = "";
            this.monitorConditionToolTip.SetToolTip(this.txtTriggerProgramName, resources.GetString("txtTriggerProgramName.ToolTip"));
            this.txtTriggerProgramName.Validating += new System.ComponentModel.CancelEventHandler(this.txtTriggerProgramName_Validating);
            // 
            // cmbTriggerExecuteCondition
            // 
            this.cmbTriggerExecuteCondition.AccessibleDescription = null;
            this.cmbTriggerExecuteCondition.AccessibleName = null;
            resources.ApplyResources(this.cmbTriggerExecuteCondition, "cmbTriggerExecuteCondition");
            this.cmbTriggerExecuteCondition.BackgroundImage = null;
            this.cmbTriggerExecuteCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerExecuteCondition.FormattingEnabled = true;
            this.cmbTriggerExecuteCondition.IntValue = 0;
            this.cmbTriggerExecuteCondition.ItemName = null;
            this.cmbTriggerExecuteCondition.Name = "cmbTriggerExecuteCondition";
            this.cmbTriggerExecuteCondition.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTriggerExecuteCondition, resources.GetString("cmbTriggerExecuteCondition.ToolTip"));
            // 
            // txtTriggerStepNo
            // 
            this.txtTriggerStepNo.AccessibleDescription = null;
            this.txtTriggerStepNo.AccessibleName = null;
            resources.ApplyResources(this.txtTriggerStepNo, "txtTriggerStepNo");
            this.txtTriggerStepNo.BackgroundImage = null;
            this.txtTriggerStepNo.DeviceType = Data.DeviceType.IntType;
            this.txtTriggerStepNo.InputKanaFlg = false;
            this.txtTriggerStepNo.IsEnableHex = false;
            this.txtTriggerStepNo.IsRequired = true;
            this.txtTriggerStepNo.ItemName = null;
            this.txtTriggerStepNo.Max = ((long)(266239));
            this.txtTriggerStepNo.Min = ((long)(0));
            this.txtTriggerStepNo.Name = "txtTriggerStepNo";
            this.txtTriggerStepNo.StringValue = "";
            this.monitorConditionToolTip.SetToolTip(this.txtTriggerStepNo, resources.GetString("txtTriggerStepNo.ToolTip"));
            this.txtTriggerStepNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtTriggerStepNo_Validating);
            // 
            // lblTriggerCondition
            // 
            this.lblTriggerCondition.AccessibleDescription = null;
            this.lblTriggerCondition.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerCondition, "lblTriggerCondition");
            this.lblTriggerCondition.Font = null;
            this.lblTriggerCondition.Name = "lblTriggerCondition";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerCondition, resources.GetString("lblTriggerCondition.ToolTip"));
            // 
            // lblTriggerStepNo
            // 
            this.lblTriggerStepNo.AccessibleDescription = null;
            this.lblTriggerStepNo.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerStepNo, "lblTriggerStepNo");
            this.lblTriggerStepNo.Font = null;
            this.lblTriggerStepNo.Name = "lblTriggerStepNo";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerStepNo, resources.GetString("lblTriggerStepNo.ToolTip"));
            // 
            // lblTriggerProgramName
            // 
            this.lblTriggerProgramName.AccessibleDescription = null;
            this.lblTriggerProgramName.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerProgramName, "lblTriggerProgramName");
            this.lblTriggerProgramName.Font = null;
            this.lblTriggerProgramName.Name = "lblTriggerProgramName";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerProgramName, resources.GetString("lblTriggerProgramName.ToolTip"));
            // 
            // pnlTriggerDevice
            // 
            this.pnlTriggerDevice.AccessibleDescription = null;
            this.pnlTriggerDevice.AccessibleName = null;
            resources.ApplyResources(this.pnlTriggerDevice, "pnlTriggerDevice");
            this.pnlTriggerDevice.BackgroundImage = null;
            this.pnlTriggerDevice.Controls.Add(this.txtTriggerDevice);
            this.pnlTriggerDevice.Controls.Add(this.pnlTriggerDeviceForToolTip);
            this.pnlTriggerDevice.Controls.Add(this.cmbTriggerRadix);
            this.pnlTriggerDevice.Controls.Add(this.lblTriggerDataType);
            this.pnlTriggerDevice.Controls.Add(this.cmbTriggerConditionFormula);
            this.pnlTriggerDevice.Controls.Add(this.txtTriggerValue);
            this.pnlTriggerDevice.Controls.Add(this.lblTriggerRadix);
            this.pnlTriggerDevice.Controls.Add(this.lblTriggerDevice);
            this.pnlTriggerDevice.Controls.Add(this.lblTriggerValue);
            this.pnlTriggerDevice.Controls.Add(this.lblTriggerFormula);
            this.pnlTriggerDevice.Controls.Add(this.cmbTriggerDataType);
            this.pnlTriggerDevice.Font = null;
            this.pnlTriggerDevice.Name = "pnlTriggerDevice";
            this.monitorConditionToolTip.SetToolTip(this.pnlTriggerDevice, resources.GetString("pnlTriggerDevice.ToolTip"));
            // 
            // txtTriggerDevice
            // 
            this.txtTriggerDevice.AccessibleDescription = null;
            this.txtTriggerDevice.AccessibleName = null;
            resources.ApplyResources(this.txtTriggerDevice, "txtTriggerDevice");
            this.txtTriggerDevice.BackgroundImage = null;
            this.txtTriggerDevice.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtTriggerDevice.DeviceCheckMode = Setting.Checker.CommonDeviceChecker.DeviceCheckMode.High;
            this.txtTriggerDevice.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtTriggerDevice.InputKanaFlg = false;
            this.txtTriggerDevice.IsRequired = true;
            this.txtTriggerDevice.ItemName = global::GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_CONDITION_SPECIFICATION;
            this.txtTriggerDevice.Name = "txtTriggerDevice";
            this.txtTriggerDevice.StringValue = "";
            this.monitorConditionToolTip.SetToolTip(this.txtTriggerDevice, resources.GetString("txtTriggerDevice.ToolTip"));
            this.txtTriggerDevice.TextChanged += new System.EventHandler(this.txtTriggerDevice_TextChanged);
            this.txtTriggerDevice.Validating += new System.ComponentModel.CancelEventHandler(this.txtTriggerDevice_Validating);
            // 
            // pnlTriggerDeviceForToolTip
            // 
            this.pnlTriggerDeviceForToolTip.AccessibleDescription = null;
            this.pnlTriggerDeviceForToolTip.AccessibleName = null;
            resources.ApplyResources(this.pnlTriggerDeviceForToolTip, "pnlTriggerDeviceForToolTip");
            this.pnlTriggerDeviceForToolTip.BackgroundImage = null;
            this.pnlTriggerDeviceForToolTip.Controls.Add(this.chkTriggerDevice);
            this.pnlTriggerDeviceForToolTip.Font = null;
            this.pnlTriggerDeviceForToolTip.Name = "pnlTriggerDeviceForToolTip";
            this.monitorConditionToolTip.SetToolTip(this.pnlTriggerDeviceForToolTip, resources.GetString("pnlTriggerDeviceForToolTip.ToolTip"));
            this.pnlTriggerDeviceForToolTip.MouseLeave += new System.EventHandler(this.pnlDeviceForToolTip_MouseLeave);
            this.pnlTriggerDeviceForToolTip.MouseHover += new System.EventHandler(this.pnlDeviceForToolTip_MouseHover);
            // 
            // chkTriggerDevice
            // 
            this.chkTriggerDevice.AccessibleDescription = null;
            this.chkTriggerDevice.AccessibleName = null;
            resources.ApplyResources(this.chkTriggerDevice, "chkTriggerDevice");
            this.chkTriggerDevice.BackgroundImage = null;
            this.chkTriggerDevice.BoolValue = false;
            this.chkTriggerDevice.Name = "chkTriggerDevice";
            this.chkTriggerDevice.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.chkTriggerDevice, resources.GetString("chkTriggerDevice.ToolTip"));
            this.chkTriggerDevice.UseVisualStyleBackColor = true;
            this.chkTriggerDevice.CheckedChanged += new System.EventHandler(this.chkTriggerDevice_CheckOrEnable);
            this.chkTriggerDevice.EnabledChanged += new System.EventHandler(this.chkTriggerDevice_CheckOrEnable);
            // 
            // cmbTriggerRadix
            // 
            this.cmbTriggerRadix.AccessibleDescription = null;
            this.cmbTriggerRadix.AccessibleName = null;
            resources.ApplyResources(this.cmbTriggerRadix, "cmbTriggerRadix");
            this.cmbTriggerRadix.BackgroundImage = null;
            this.cmbTriggerRadix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerRadix.FormattingEnabled = true;
            this.cmbTriggerRadix.IntValue = 0;
            this.cmbTriggerRadix.ItemName = null;
            this.cmbTriggerRadix.Name = "cmbTriggerRadix";
            this.cmbTriggerRadix.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTriggerRadix, resources.GetString("cmbTriggerRadix.ToolTip"));
            this.cmbTriggerRadix.SelectedIndexChanged += new System.EventHandler(this.cmbTriggerRadix_SelectedIndexChanged);
            // 
            // lblTriggerDataType
            // 
            this.lblTriggerDataType.AccessibleDescription = null;
            this.lblTriggerDataType.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerDataType, "lblTriggerDataType");
            this.lblTriggerDataType.Font = null;
            this.lblTriggerDataType.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblTriggerDataType.Name = "lblTriggerDataType";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerDataType, resources.GetString("lblTriggerDataType.ToolTip"));
            // 
            // cmbTriggerConditionFormula
            // 
            this.cmbTriggerConditionFormula.AccessibleDescription = null;
            this.cmbTriggerConditionFormula.AccessibleName = null;
            resources.ApplyResources(this.cmbTriggerConditionFormula, "cmbTriggerConditionFormula");
            this.cmbTriggerConditionFormula.BackgroundImage = null;
            this.cmbTriggerConditionFormula.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerConditionFormula.FormattingEnabled = true;
            this.cmbTriggerConditionFormula.IntValue = 0;
            this.cmbTriggerConditionFormula.ItemName = null;
            this.cmbTriggerConditionFormula.Name = "cmbTriggerConditionFormula";
            this.cmbTriggerConditionFormula.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTriggerConditionFormula, resources.GetString("cmbTriggerConditionFormula.ToolTip"));
            this.cmbTriggerConditionFormula.SelectedIndexChanged += new System.EventHandler(this.cmbTriggerFormula_SelectedIndexChanged);
            // 
            // txtTriggerValue
            // 
            this.txtTriggerValue.AccessibleDescription = null;
            this.txtTriggerValue.AccessibleName = null;
            resources.ApplyResources(this.txtTriggerValue, "txtTriggerValue");
            this.txtTriggerValue.BackgroundImage = null;
            this.txtTriggerValue.DeviceType = Data.DeviceType.IntType;
            this.txtTriggerValue.InputKanaFlg = false;
            this.txtTriggerValue.IsEnableHex = false;
            this.txtTriggerValue.IsRequired = true;
            this.txtTriggerValue.ItemName = null;
            this.txtTriggerValue.Max = ((long)(32767));
            this.txtTriggerValue.Min = ((long)(-32768));
            this.txtTriggerValue.Name = "txtTriggerValue";
            this.txtTriggerValue.StringValue = "";
            this.monitorConditionToolTip.SetToolTip(this.txtTriggerValue, resources.GetString("txtTriggerValue.ToolTip"));
            this.txtTriggerValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtTriggerValue_Validating);
            // 
            // lblTriggerRadix
            // 
            this.lblTriggerRadix.AccessibleDescription = null;
            this.lblTriggerRadix.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerRadix, "lblTriggerRadix");
            this.lblTriggerRadix.Font = null;
            this.lblTriggerRadix.Name = "lblTriggerRadix";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerRadix, resources.GetString("lblTriggerRadix.ToolTip"));
            // 
            // lblTriggerDevice
            // 
            this.lblTriggerDevice.AccessibleDescription = null;
            this.lblTriggerDevice.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerDevice, "lblTriggerDevice");
            this.lblTriggerDevice.Font = null;
            this.lblTriggerDevice.Name = "lblTriggerDevice";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerDevice, resources.GetString("lblTriggerDevice.ToolTip"));
            // 
            // lblTriggerValue
            // 
            this.lblTriggerValue.AccessibleDescription = null;
            this.lblTriggerValue.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerValue, "lblTriggerValue");
            this.lblTriggerValue.Font = null;
            this.lblTriggerValue.Name = "lblTriggerValue";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerValue, resources.GetString("lblTriggerValue.ToolTip"));
            // 
            // lblTriggerFormula
            // 
            this.lblTriggerFormula.AccessibleDescription = null;
            this.lblTriggerFormula.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerFormula, "lblTriggerFormula");
            this.lblTriggerFormula.Font = null;
            this.lblTriggerFormula.Name = "lblTriggerFormula";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerFormula, resources.GetString("lblTriggerFormula.ToolTip"));
            // 
            // cmbTriggerDataType
            // 
            this.cmbTriggerDataType.AccessibleDescription = null;
            this.cmbTriggerDataType.AccessibleName = null;
            resources.ApplyResources(this.cmbTriggerDataType, "cmbTriggerDataType");
            this.cmbTriggerDataType.BackgroundImage = null;
            this.cmbTriggerDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerDataType.FormattingEnabled = true;
            this.cmbTriggerDataType.IntValue = 0;
            this.cmbTriggerDataType.ItemName = null;
            this.cmbTriggerDataType.Name = "cmbTriggerDataType";
            this.cmbTriggerDataType.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTriggerDataType, resources.GetString("cmbTriggerDataType.ToolTip"));
            this.cmbTriggerDataType.SelectedIndexChanged += new System.EventHandler(this.cmbTriggerDataType_SelectedIndexChanged);
            // 
            // lblTriggerType
            // 
            this.lblTriggerType.AccessibleDescription = null;
            this.lblTriggerType.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerType, "lblTriggerType");
            this.lblTriggerType.Font = null;
            this.lblTriggerType.Name = "lblTriggerType";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerType, resources.GetString("lblTriggerType.ToolTip"));
            // 
            // lblRecordCountUnit
            // 
            this.lblRecordCountUnit.AccessibleDescription = null;
            this.lblRecordCountUnit.AccessibleName = null;
            resources.ApplyResources(this.lblRecordCountUnit, "lblRecordCountUnit");
            this.lblRecordCountUnit.Name = "lblRecordCountUnit";
            this.monitorConditionToolTip.SetToolTip(this.lblRecordCountUnit, resources.GetString("lblRecordCountUnit.ToolTip"));
            // 
            // lblRecordCountAfterTrigger
            // 
            this.lblRecordCountAfterTrigger.AccessibleDescription = null;
            this.lblRecordCountAfterTrigger.AccessibleName = null;
            resources.ApplyResources(this.lblRecordCountAfterTrigger, "lblRecordCountAfterTrigger");
            this.lblRecordCountAfterTrigger.Font = null;
            this.lblRecordCountAfterTrigger.Name = "lblRecordCountAfterTrigger";
            this.monitorConditionToolTip.SetToolTip(this.lblRecordCountAfterTrigger, resources.GetString("lblRecordCountAfterTrigger.ToolTip"));
            // 
            // gbxTimingCondition
            // 
            this.gbxTimingCondition.AccessibleDescription = null;
            this.gbxTimingCondition.AccessibleName = null;
            resources.ApplyResources(this.gbxTimingCondition, "gbxTimingCondition");
            this.gbxTimingCondition.BackgroundImage = null;
            this.gbxTimingCondition.Controls.Add(this.lblPnlTimingCondition);
            this.gbxTimingCondition.Controls.Add(this.pnlTimingStepNo);
            this.gbxTimingCondition.Controls.Add(this.pnlTimingDevice);
            this.gbxTimingCondition.Font = null;
            this.gbxTimingCondition.Name = "gbxTimingCondition";
            this.gbxTimingCondition.TabStop = false;
            this.monitorConditionToolTip.SetToolTip(this.gbxTimingCondition, resources.GetString("gbxTimingCondition.ToolTip"));
            // 
            // lblPnlTimingCondition
            // 
            this.lblPnlTimingCondition.AccessibleDescription = null;
            this.lblPnlTimingCondition.AccessibleName = null;
            resources.ApplyResources(this.lblPnlTimingCondition, "lblPnlTimingCondition");
            this.lblPnlTimingCondition.Font = null;
            this.lblPnlTimingCondition.Name = "lblPnlTimingCondition";
            this.monitorConditionToolTip.SetToolTip(this.lblPnlTimingCondition, resources.GetString("lblPnlTimingCondition.ToolTip"));
            // 
            // pnlTimingStepNo
            // 
            this.pnlTimingStepNo.AccessibleDescription = null;
            this.pnlTimingStepNo.AccessibleName = null;
            resources.ApplyResources(this.pnlTimingStepNo, "pnlTimingStepNo");
            this.pnlTimingStepNo.BackgroundImage = null;
            this.pnlTimingStepNo.Controls.Add(this.txtTimingProgramName);
            this.pnlTimingStepNo.Controls.Add(this.pnlTimingStepNoForToolTip);
            this.pnlTimingStepNo.Controls.Add(this.txtTimingStepNo);
            this.pnlTimingStepNo.Controls.Add(this.cmbTimingExecuteCondition);
            this.pnlTimingStepNo.Controls.Add(this.lblTimingProgramName);
            this.pnlTimingStepNo.Controls.Add(this.lblTimingStepNo);
            this.pnlTimingStepNo.Controls.Add(this.lblTimingCondition);
            this.pnlTimingStepNo.Font = null;
            this.pnlTimingStepNo.Name = "pnlTimingStepNo";
            this.monitorConditionToolTip.SetToolTip(this.pnlTimingStepNo, resources.GetString("pnlTimingStepNo.ToolTip"));
            // 
            // txtTimingProgramName
            // 
            this.txtTimingProgramName.AccessibleDescription = null;
            this.txtTimingProgramName.AccessibleName = null;
            resources.ApplyResources(this.txtTimingProgramName, "txtTimingProgramName");
            this.txtTimingProgramName.BackgroundImage = null;
            this.txtTimingProgramName.InputKanaFlg = true;
            this.txtTimingProgramName.IsRequired = true;
            this.txtTimingProgramName.ItemName = null;
            this.txtTimingProgramName.Name = "txtTimingProgramName";
            this.txtTimingProgramName.StringValue = "";
            this.monitorConditionToolTip.SetToolTip(this.txtTimingProgramName, resources.GetString("txtTimingProgramName.ToolTip"));
            this.txtTimingProgramName.Validating += new System.ComponentModel.CancelEventHandler(this.txtTimingProgramName_Validating);
            // 
            // pnlTimingStepNoForToolTip
            // 
            this.pnlTimingStepNoForToolTip.AccessibleDescription = null;
            this.pnlTimingStepNoForToolTip.AccessibleName = null;
            resources.ApplyResources(this.pnlTimingStepNoForToolTip, "pnlTimingStepNoForToolTip");
            this.pnlTimingStepNoForToolTip.BackgroundImage = null;
            this.pnlTimingStepNoForToolTip.Controls.Add(this.chkTimingStepNo);
            this.pnlTimingStepNoForToolTip.Font = null;
            this.pnlTimingStepNoForToolTip.Name = "pnlTimingStepNoForToolTip";
            this.monitorConditionToolTip.SetToolTip(this.pnlTimingStepNoForToolTip, resources.GetString("pnlTimingStepNoForToolTip.ToolTip"));
            this.pnlTimingStepNoForToolTip.MouseLeave += new System.EventHandler(this.pnlStepNoForToolTip_MouseLeave);
            this.pnlTimingStepNoForToolTip.MouseHover += new System.EventHandler(this.pnlStepNoForToolTip_MouseHover);
            // 
            // chkTimingStepNo
            // 
            this.chkTimingStepNo.AccessibleDescription = null;
            this.chkTimingStepNo.AccessibleName = null;
            resources.ApplyResources(this.chkTimingStepNo, "chkTimingStepNo");
            this.chkTimingStepNo.BackgroundImage = null;
            this.chkTimingStepNo.BoolValue = false;
            this.chkTimingStepNo.Name = "chkTimingStepNo";
            this.chkTimingStepNo.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.chkTimingStepNo, resources.GetString("chkTimingStepNo.ToolTip"));
            this.chkTimingStepNo.UseVisualStyleBackColor = true;
            this.chkTimingStepNo.CheckedChanged += new System.EventHandler(this.chkTimingStepNo_CheckOrEnable);
            this.chkTimingStepNo.EnabledChanged += new System.EventHandler(this.chkTimingStepNo_CheckOrEnable);
            // 
            // txtTimingStepNo
            // 
            this.txtTimingStepNo.AccessibleDescription = null;
            this.txtTimingStepNo.AccessibleName = null;
            resources.ApplyResources(this.txtTimingStepNo, "txtTimingStepNo");
            this.txtTimingStepNo.BackgroundImage = null;
            this.txtTimingStepNo.DeviceType = Data.DeviceType.IntType;
            this.txtTimingStepNo.InputKanaFlg = false;
            this.txtTimingStepNo.IsEnableHex = false;
            this.txtTimingStepNo.IsRequired = true;
            this.txtTimingStepNo.ItemName = null;
            this.txtTimingStepNo.Max = ((long)(266239));
            this.txtTimingStepNo.Min = ((long)(0));
            this.txtTimingStepNo.Name = "txtTimingStepNo";
            this.txtTimingStepNo.StringValue = "";
            this.monitorConditionToolTip.SetToolTip(this.txtTimingStepNo, resources.GetString("txtTimingStepNo.ToolTip"));
            this.txtTimingStepNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtTimingStepNo_Validating);
            // 
            // cmbTimingExecuteCondition
            // 
            this.cmbTimingExecuteCondition.AccessibleDescription = null;
            this.cmbTimingExecuteCondition.AccessibleName = null;
            resources.ApplyResources(this.cmbTimingExecuteCondition, "cmbTimingExecuteCondition");
            this.cmbTimingExecuteCondition.BackgroundImage = null;
            this.cmbTimingExecuteCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimingExecuteCondition.FormattingEnabled = true;
            this.cmbTimingExecuteCondition.IntValue = 0;
            this.cmbTimingExecuteCondition.ItemName = null;
            this.cmbTimingExecuteCondition.Name = "cmbTimingExecuteCondition";
            this.cmbTimingExecuteCondition.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTimingExecuteCondition, resources.GetString("cmbTimingExecuteCondition.ToolTip"));
            // 
            // lblTimingProgramName
            // 
            this.lblTimingProgramName.AccessibleDescription = null;
            this.lblTimingProgramName.AccessibleName = null;
            resources.ApplyResources(this.lblTimingProgramName, "lblTimingProgramName");
            this.lblTimingProgramName.Font = null;
            this.lblTimingProgramName.Name = "lblTimingProgramName";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingProgramName, resources.GetString("lblTimingProgramName.ToolTip"));
            // 
            // lblTimingStepNo
            // 
            this.lblTimingStepNo.AccessibleDescription = null;
            this.lblTimingStepNo.AccessibleName = null;
            resources.ApplyResources(this.lblTimingStepNo, "lblTimingStepNo");
            this.lblTimingStepNo.Font = null;
            this.lblTimingStepNo.Name = "lblTimingStepNo";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingStepNo, resources.GetString("lblTimingStepNo.ToolTip"));
            // 
            // lblTimingCondition
            // 
            this.lblTimingCondition.AccessibleDescription = null;
            this.lblTimingCondition.AccessibleName = null;
            resources.ApplyResources(this.lblTimingCondition, "lblTimingCondition");
            this.lblTimingCondition.Font = null;
            this.lblTimingCondition.Name = "lblTimingCondition";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingCondition, resources.GetString("lblTimingCondition.ToolTip"));
            // 
            // pnlTimingDevice
            // 
            this.pnlTimingDevice.AccessibleDescription = null;
            this.pnlTimingDevice.AccessibleName = null;
            resources.ApplyResources(this.pnlTimingDevice, "pnlTimingDevice");
            this.pnlTimingDevice.BackgroundImage = null;
            this.pnlTimingDevice.Controls.Add(this.lblTimingDataType);
            this.pnlTimingDevice.Controls.Add(this.txtTimingDevice);
            this.pnlTimingDevice.Controls.Add(this.lblTimingValue);
            this.pnlTimingDevice.Controls.Add(this.pnlTimingDeviceForToolTip);
            this.pnlTimingDevice.Controls.Add(this.lblTimingFormula);
            this.pnlTimingDevice.Controls.Add(this.txtTimingValue);
            this.pnlTimingDevice.Controls.Add(this.lblTimingRadix);
            this.pnlTimingDevice.Controls.Add(this.lblTimingDevice);
            this.pnlTimingDevice.Controls.Add(this.cmbTimingRadix);
            this.pnlTimingDevice.Controls.Add(this.cmbTimingDataType);
            this.pnlTimingDevice.Controls.Add(this.cmbTimingConditionFormula);
            this.pnlTimingDevice.Font = null;
            this.pnlTimingDevice.Name = "pnlTimingDevice";
            this.monitorConditionToolTip.SetToolTip(this.pnlTimingDevice, resources.GetString("pnlTimingDevice.ToolTip"));
            // 
            // lblTimingDataType
            // 
            this.lblTimingDataType.AccessibleDescription = null;
            this.lblTimingDataType.AccessibleName = null;
            resources.ApplyResources(this.lblTimingDataType, "lblTimingDataType");
            this.lblTimingDataType.Font = null;
            this.lblTimingDataType.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblTimingDataType.Name = "lblTimingDataType";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingDataType, resources.GetString("lblTimingDataType.ToolTip"));
            // 
            // txtTimingDevice
            // 
            this.txtTimingDevice.AccessibleDescription = null;
            this.txtTimingDevice.AccessibleName = null;
            resources.ApplyResources(this.txtTimingDevice, "txtTimingDevice");
            this.txtTimingDevice.BackgroundImage = null;
            this.txtTimingDevice.DeviceCheckMode = Setting.Checker.CommonDeviceChecker.DeviceCheckMode.Low;
            this.txtTimingDevice.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtTimingDevice.InputKanaFlg = false;
            this.txtTimingDevice.IsRequired = true;
            this.txtTimingDevice.ItemName = global::GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_CONDITION_SPECIFICATION;
            this.txtTimingDevice.Name = "txtTimingDevice";
            this.txtTimingDevice.StringValue = "";
            this.monitorConditionToolTip.SetToolTip(this.txtTimingDevice, resources.GetString("txtTimingDevice.ToolTip"));
            this.txtTimingDevice.TextChanged += new System.EventHandler(this.txtTimingDevice_TextChanged);
            this.txtTimingDevice.Validating += new System.ComponentModel.CancelEventHandler(this.txtTimingDevice_Validating);
            // 
            // lblTimingValue
            // 
            this.lblTimingValue.AccessibleDescription = null;
            this.lblTimingValue.AccessibleName = null;
            resources.ApplyResources(this.lblTimingValue, "lblTimingValue");
            this.lblTimingValue.Font = null;
            this.lblTimingValue.Name = "lblTimingValue";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingValue, resources.GetString("lblTimingValue.ToolTip"));
            // 
            // pnlTimingDeviceForToolTip
            // 
            this.pnlTimingDeviceForToolTip.AccessibleDescription = null;
            this.pnlTimingDeviceForToolTip.AccessibleName = null;
            resources.ApplyResources(this.pnlTimingDeviceForToolTip, "pnlTimingDeviceForToolTip");
            this.pnlTimingDeviceForToolTip.BackgroundImage = null;
            this.pnlTimingDeviceForToolTip.Controls.Add(this.chkTimingDevice);
            this.pnlTimingDeviceForToolTip.Font = null;
            this.pnlTimingDeviceForToolTip.Name = "pnlTimingDeviceForToolTip";
            this.monitorConditionToolTip.SetToolTip(this.pnlTimingDeviceForToolTip, resources.GetString("pnlTimingDeviceForToolTip.ToolTip"));
            this.pnlTimingDeviceForToolTip.MouseLeave += new System.EventHandler(this.pnlDeviceForToolTip_MouseLeave);
            this.pnlTimingDeviceForToolTip.MouseHover += new System.EventHandler(this.pnlDeviceForToolTip_MouseHover);
            // 
            // chkTimingDevice
            // 
            this.chkTimingDevice.AccessibleDescription = null;
            this.chkTimingDevice.AccessibleName = null;
            resources.ApplyResources(this.chkTimingDevice, "chkTimingDevice");
            this.chkTimingDevice.BackgroundImage = null;
            this.chkTimingDevice.BoolValue = false;
            this.chkTimingDevice.Name = "chkTimingDevice";
            this.chkTimingDevice.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.chkTimingDevice, resources.GetString("chkTimingDevice.ToolTip"));
            this.chkTimingDevice.UseVisualStyleBackColor = true;
            this.chkTimingDevice.CheckedChanged += new System.EventHandler(this.chkTimingDevice_CheckOrEnable);
            this.chkTimingDevice.EnabledChanged += new System.EventHandler(this.chkTimingDevice_CheckOrEnable);
            // 
            // lblTimingFormula
            // 
            this.lblTimingFormula.AccessibleDescription = null;
            this.lblTimingFormula.AccessibleName = null;
            resources.ApplyResources(this.lblTimingFormula, "lblTimingFormula");
            this.lblTimingFormula.Font = null;
            this.lblTimingFormula.Name = "lblTimingFormula";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingFormula, resources.GetString("lblTimingFormula.ToolTip"));
            // 
            // txtTimingValue
            // 
            this.txtTimingValue.AccessibleDescription = null;
            this.txtTimingValue.AccessibleName = null;
            resources.ApplyResources(this.txtTimingValue, "txtTimingValue");
            this.txtTimingValue.BackgroundImage = null;
            this.txtTimingValue.DeviceType = Data.DeviceType.IntType;
            this.txtTimingValue.InputKanaFlg = false;
            this.txtTimingValue.IsEnableHex = false;
            this.txtTimingValue.IsRequired = true;
            this.txtTimingValue.ItemName = null;
            this.txtTimingValue.Max = ((long)(32767));
            this.txtTimingValue.Min = ((long)(-32768));
            this.txtTimingValue.Name = "txtTimingValue";
            this.txtTimingValue.StringValue = "";
            this.monitorConditionToolTip.SetToolTip(this.txtTimingValue, resources.GetString("txtTimingValue.ToolTip"));
            this.txtTimingValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtTimingValue_Validating);
            // 
            // lblTimingRadix
            // 
            this.lblTimingRadix.AccessibleDescription = null;
            this.lblTimingRadix.AccessibleName = null;
            resources.ApplyResources(this.lblTimingRadix, "lblTimingRadix");
            this.lblTimingRadix.Font = null;
            this.lblTimingRadix.Name = "lblTimingRadix";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingRadix, resources.GetString("lblTimingRadix.ToolTip"));
            // 
            // lblTimingDevice
            // 
            this.lblTimingDevice.AccessibleDescription = null;
            this.lblTimingDevice.AccessibleName = null;
            resources.ApplyResources(this.lblTimingDevice, "lblTimingDevice");
            this.lblTimingDevice.Font = null;
            this.lblTimingDevice.Name = "lblTimingDevice";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingDevice, resources.GetString("lblTimingDevice.ToolTip"));
            // 
            // cmbTimingRadix
            // 
            this.cmbTimingRadix.AccessibleDescription = null;
            this.cmbTimingRadix.AccessibleName = null;
            resources.ApplyResources(this.cmbTimingRadix, "cmbTimingRadix");
            this.cmbTimingRadix.BackgroundImage = null;
            this.cmbTimingRadix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimingRadix.FormattingEnabled = true;
            this.cmbTimingRadix.IntValue = 0;
            this.cmbTimingRadix.ItemName = null;
            this.cmbTimingRadix.Name = "cmbTimingRadix";
            this.cmbTimingRadix.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTimingRadix, resources.GetString("cmbTimingRadix.ToolTip"));
            this.cmbTimingRadix.SelectedIndexChanged += new System.EventHandler(this.cmbTimingRadix_SelectedIndexChanged);
            // 
            // cmbTimingDataType
            // 
            this.cmbTimingDataType.AccessibleDescription = null;
            this.cmbTimingDataType.AccessibleName = null;
            resources.ApplyResources(this.cmbTimingDataType, "cmbTimingDataType");
            this.cmbTimingDataType.BackgroundImage = null;
            this.cmbTimingDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimingDataType.FormattingEnabled = true;
            this.cmbTimingDataType.IntValue = 0;
            this.cmbTimingDataType.ItemName = null;
            this.cmbTimingDataType.Name = "cmbTimingDataType";
            this.cmbTimingDataType.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTimingDataType, resources.GetString("cmbTimingDataType.ToolTip"));
            this.cmbTimingDataType.SelectedIndexChanged += new System.EventHandler(this.cmbTimingDataType_SelectedIndexChanged);
            // 
            // cmbTimingConditionFormula
            // 
            this.cmbTimingConditionFormula.AccessibleDescription = null;
            this.cmbTimingConditionFormula.AccessibleName = null;
            resources.ApplyResources(this.cmbTimingConditionFormula, "cmbTimingConditionFormula");
            this.cmbTimingConditionFormula.BackgroundImage = null;
            this.cmbTimingConditionFormula.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimingConditionFormula.FormattingEnabled = true;
            this.cmbTimingConditionFormula.IntValue = 0;
            this.cmbTimingConditionFormula.ItemName = null;
            this.cmbTimingConditionFormula.Name = "cmbTimingConditionFormula";
            this.cmbTimingConditionFormula.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTimingConditionFormula, resources.GetString("cmbTimingConditionFormula.ToolTip"));
            this.cmbTimingConditionFormula.SelectedIndexChanged += new System.EventHandler(this.cmbTimingFormula_SelectedIndexChanged);
            // 
            // lblTimingType
            // 
            this.lblTimingType.AccessibleDescription = null;
            this.lblTimingType.AccessibleName = null;
            resources.ApplyResources(this.lblTimingType, "lblTimingType");
            this.lblTimingType.Font = null;
            this.lblTimingType.Name = "lblTimingType";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingType, resources.GetString("lblTimingType.ToolTip"));
            // 
            // lblTimingSetting
            // 
            this.lblTimingSetting.AccessibleDescription = null;
            this.lblTimingSetting.AccessibleName = null;
            resources.ApplyResources(this.lblTimingSetting, "lblTimingSetting");
            this.lblTimingSetting.Font = null;
            this.lblTimingSetting.Name = "lblTimingSetting";
            this.monitorConditionToolTip.SetToolTip(this.lblTimingSetting, resources.GetString("lblTimingSetting.ToolTip"));
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Gainsboro;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.monitorConditionToolTip.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // lblTriggerSetting
            // 
            this.lblTriggerSetting.AccessibleDescription = null;
            this.lblTriggerSetting.AccessibleName = null;
            resources.ApplyResources(this.lblTriggerSetting, "lblTriggerSetting");
            this.lblTriggerSetting.Font = null;
            this.lblTriggerSetting.Name = "lblTriggerSetting";
            this.monitorConditionToolTip.SetToolTip(this.lblTriggerSetting, resources.GetString("lblTriggerSetting.ToolTip"));
            // 
            // cmbTimingType
            // 
            this.cmbTimingType.AccessibleDescription = null;
            this.cmbTimingType.AccessibleName = null;
            resources.ApplyResources(this.cmbTimingType, "cmbTimingType");
            this.cmbTimingType.BackgroundImage = null;
            this.cmbTimingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimingType.FormattingEnabled = true;
            this.cmbTimingType.IntValue = 0;
            this.cmbTimingType.ItemName = null;
            this.cmbTimingType.Name = "cmbTimingType";
            this.cmbTimingType.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTimingType, resources.GetString("cmbTimingType.ToolTip"));
            this.cmbTimingType.SelectedIndexChanged += new System.EventHandler(this.cmbTimingType_SelectedIndexChanged);
            // 
            // txtRecordCountAfterTrigger
            // 
            this.txtRecordCountAfterTrigger.AccessibleDescription = null;
            this.txtRecordCountAfterTrigger.AccessibleName = null;
            resources.ApplyResources(this.txtRecordCountAfterTrigger, "txtRecordCountAfterTrigger");
            this.txtRecordCountAfterTrigger.BackgroundImage = null;
            this.txtRecordCountAfterTrigger.DeviceType = Data.DeviceType.IntType;
            this.txtRecordCountAfterTrigger.InputKanaFlg = false;
            this.txtRecordCountAfterTrigger.IsEnableHex = false;
            this.txtRecordCountAfterTrigger.IsRequired = true;
            this.txtRecordCountAfterTrigger.ItemName = null;
            this.txtRecordCountAfterTrigger.Max = ((long)(1000000));
            this.txtRecordCountAfterTrigger.Min = ((long)(1));
            this.txtRecordCountAfterTrigger.Name = "txtRecordCountAfterTrigger";
            this.txtRecordCountAfterTrigger.StringValue = "";
            this.monitorConditionToolTip.SetToolTip(this.txtRecordCountAfterTrigger, resources.GetString("txtRecordCountAfterTrigger.ToolTip"));
            this.txtRecordCountAfterTrigger.Validating += new System.ComponentModel.CancelEventHandler(this.txtRecordCountAfterTrigger_Validating);
            // 
            // cmbTriggerType
            // 
            this.cmbTriggerType.AccessibleDescription = null;
            this.cmbTriggerType.AccessibleName = null;
            resources.ApplyResources(this.cmbTriggerType, "cmbTriggerType");
            this.cmbTriggerType.BackgroundImage = null;
            this.cmbTriggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerType.FormattingEnabled = true;
            this.cmbTriggerType.IntValue = 0;
            this.cmbTriggerType.ItemName = null;
            this.cmbTriggerType.Name = "cmbTriggerType";
            this.cmbTriggerType.ReadOnly = false;
            this.monitorConditionToolTip.SetToolTip(this.cmbTriggerType, resources.GetString("cmbTriggerType.ToolTip"));
            this.cmbTriggerType.SelectedIndexChanged += new System.EventHandler(this.cmbTriggerType_SelectedIndexChanged);
            // 
            // toolTipTimer
            // 
            this.toolTipTimer.Interval = 5000;
            this.toolTipTimer.Tick += new System.EventHandler(this.checkBoxToolTipTimer_Tick);
            // 
            // MonitorConditionSettingPanel
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.lblTriggerSetting);
            this.Controls.Add(this.lblTimingSetting);
            this.Controls.Add(this.cmbTimingType);
            this.Controls.Add(this.gbxTimingCondition);
            this.Controls.Add(this.lblTimingType);
            this.Controls.Add(this.lblRecordCountUnit);
            this.Controls.Add(this.txtRecordCountAfterTrigger);
            this.Controls.Add(this.lblRecordCountAfterTrigger);
            this.Controls.Add(this.cmbTriggerType);
            this.Controls.Add(this.gbxTriggerCondition);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblTriggerType);
            this.Controls.Add(this.pictureBox_RSeriesLine);
            this.Name = "MonitorConditionSettingPanel";
            this.monitorConditionToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.MonitorConditionSettingPanel_Load);
            this.Validated += new System.EventHandler(this.MonitorConditionSettingPanel_Validated);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_RSeriesLine)).EndInit();
            this.gbxTriggerCondition.ResumeLayout(false);
            this.gbxTriggerCondition.PerformLayout();
            this.pnlTriggerStepNo.ResumeLayout(false);
            this.pnlTriggerStepNo.PerformLayout();
            this.pnlTriggerStepNoForToolTip.ResumeLayout(false);
            this.pnlTriggerStepNoForToolTip.PerformLayout();
            this.pnlTriggerDevice.ResumeLayout(false);
            this.pnlTriggerDevice.PerformLayout();
            this.pnlTriggerDeviceForToolTip.ResumeLayout(false);
            this.pnlTriggerDeviceForToolTip.PerformLayout();
            this.gbxTimingCondition.ResumeLayout(false);
            this.gbxTimingCondition.PerformLayout();
            this.pnlTimingStepNo.ResumeLayout(false);
            this.pnlTimingStepNo.PerformLayout();
            this.pnlTimingStepNoForToolTip.ResumeLayout(false);
            this.pnlTimingStepNoForToolTip.PerformLayout();
            this.pnlTimingDevice.ResumeLayout(false);
            this.pnlTimingDevice.PerformLayout();
            this.pnlTimingDeviceForToolTip.ResumeLayout(false);
            this.pnlTimingDeviceForToolTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
