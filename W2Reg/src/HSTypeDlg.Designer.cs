namespace W2Reg
{
    partial class HSTypeDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbHSAquisitionChannelsW16EXT = new System.Windows.Forms.RadioButton();
            this.rbHSAquisitionChannelsW32 = new System.Windows.Forms.RadioButton();
            this.rbHSAquisitionChannelsW14W16 = new System.Windows.Forms.RadioButton();
            this.rbHSAquisitionChannelsW8 = new System.Windows.Forms.RadioButton();
            this.rbHSAquisitionChannelsW4 = new System.Windows.Forms.RadioButton();
            this.rbHSTypeAquisitionOnly = new System.Windows.Forms.RadioButton();
            this.gbHSType = new System.Windows.Forms.GroupBox();
            this.gbSpecialCustomTypes = new System.Windows.Forms.GroupBox();
            this.rbHSTypeCustomW16Combi = new System.Windows.Forms.RadioButton();
            this.rbHSTypeCustomLanrivel64Bottom = new System.Windows.Forms.RadioButton();
            this.rbHSTypeCustomLanrivel64Top = new System.Windows.Forms.RadioButton();
            this.btEnableSpecialCustomTypes = new System.Windows.Forms.Button();
            this.ntEnableObsoleteHSTypes = new System.Windows.Forms.Button();
            this.gbObsoleteHSTypes = new System.Windows.Forms.GroupBox();
            this.rbHSTypeOpticalStimulation = new System.Windows.Forms.RadioButton();
            this.rbHSTypeElectricalStimulation = new System.Windows.Forms.RadioButton();
            this.rbHSTypeElectricalStimulationWithNewBoostControl = new System.Windows.Forms.RadioButton();
            this.rbHSTypeOpticalStimulationWithADCs = new System.Windows.Forms.RadioButton();
            this.rbHSTypeCustomLayoutSollevo = new System.Windows.Forms.RadioButton();
            this.gbStimulationChannels = new System.Windows.Forms.GroupBox();
            this.btEnable1StimChannel = new System.Windows.Forms.Button();
            this.rbHSStimulationChannels2 = new System.Windows.Forms.RadioButton();
            this.rbHSStimulationChannels1 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbAccelerationDetector = new System.Windows.Forms.CheckBox();
            this.tbHeadstageTypeNumber = new System.Windows.Forms.TextBox();
            this.lb0x = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.gbHSType.SuspendLayout();
            this.gbSpecialCustomTypes.SuspendLayout();
            this.gbObsoleteHSTypes.SuspendLayout();
            this.gbStimulationChannels.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(422, 442);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 4;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(503, 442);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbHSAquisitionChannelsW16EXT);
            this.groupBox1.Controls.Add(this.rbHSAquisitionChannelsW32);
            this.groupBox1.Controls.Add(this.rbHSAquisitionChannelsW14W16);
            this.groupBox1.Controls.Add(this.rbHSAquisitionChannelsW8);
            this.groupBox1.Controls.Add(this.rbHSAquisitionChannelsW4);
            this.groupBox1.Location = new System.Drawing.Point(12, 287);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(281, 113);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Number of Aquisition Channels";
            // 
            // rbHSAquisitionChannelsW16EXT
            // 
            this.rbHSAquisitionChannelsW16EXT.AutoSize = true;
            this.rbHSAquisitionChannelsW16EXT.Location = new System.Drawing.Point(94, 65);
            this.rbHSAquisitionChannelsW16EXT.Name = "rbHSAquisitionChannelsW16EXT";
            this.rbHSAquisitionChannelsW16EXT.Size = new System.Drawing.Size(72, 17);
            this.rbHSAquisitionChannelsW16EXT.TabIndex = 4;
            this.rbHSAquisitionChannelsW16EXT.TabStop = true;
            this.rbHSAquisitionChannelsW16EXT.Text = "W16 EXT";
            this.rbHSAquisitionChannelsW16EXT.UseVisualStyleBackColor = true;
            // 
            // rbHSAquisitionChannelsW32
            // 
            this.rbHSAquisitionChannelsW32.AutoSize = true;
            this.rbHSAquisitionChannelsW32.Location = new System.Drawing.Point(6, 88);
            this.rbHSAquisitionChannelsW32.Name = "rbHSAquisitionChannelsW32";
            this.rbHSAquisitionChannelsW32.Size = new System.Drawing.Size(48, 17);
            this.rbHSAquisitionChannelsW32.TabIndex = 3;
            this.rbHSAquisitionChannelsW32.TabStop = true;
            this.rbHSAquisitionChannelsW32.Text = "W32";
            this.rbHSAquisitionChannelsW32.UseVisualStyleBackColor = true;
            this.rbHSAquisitionChannelsW32.CheckedChanged += new System.EventHandler(this.rbHSAquisitionChannels_CheckedChanged);
            // 
            // rbHSAquisitionChannelsW14W16
            // 
            this.rbHSAquisitionChannelsW14W16.AutoSize = true;
            this.rbHSAquisitionChannelsW14W16.Location = new System.Drawing.Point(6, 65);
            this.rbHSAquisitionChannelsW14W16.Name = "rbHSAquisitionChannelsW14W16";
            this.rbHSAquisitionChannelsW14W16.Size = new System.Drawing.Size(48, 17);
            this.rbHSAquisitionChannelsW14W16.TabIndex = 2;
            this.rbHSAquisitionChannelsW14W16.TabStop = true;
            this.rbHSAquisitionChannelsW14W16.Text = "W16";
            this.rbHSAquisitionChannelsW14W16.UseVisualStyleBackColor = true;
            this.rbHSAquisitionChannelsW14W16.CheckedChanged += new System.EventHandler(this.rbHSAquisitionChannels_CheckedChanged);
            // 
            // rbHSAquisitionChannelsW8
            // 
            this.rbHSAquisitionChannelsW8.AutoSize = true;
            this.rbHSAquisitionChannelsW8.Location = new System.Drawing.Point(6, 42);
            this.rbHSAquisitionChannelsW8.Name = "rbHSAquisitionChannelsW8";
            this.rbHSAquisitionChannelsW8.Size = new System.Drawing.Size(42, 17);
            this.rbHSAquisitionChannelsW8.TabIndex = 1;
            this.rbHSAquisitionChannelsW8.TabStop = true;
            this.rbHSAquisitionChannelsW8.Text = "W8";
            this.rbHSAquisitionChannelsW8.UseVisualStyleBackColor = true;
            this.rbHSAquisitionChannelsW8.CheckedChanged += new System.EventHandler(this.rbHSAquisitionChannels_CheckedChanged);
            // 
            // rbHSAquisitionChannelsW4
            // 
            this.rbHSAquisitionChannelsW4.AutoSize = true;
            this.rbHSAquisitionChannelsW4.Location = new System.Drawing.Point(6, 19);
            this.rbHSAquisitionChannelsW4.Name = "rbHSAquisitionChannelsW4";
            this.rbHSAquisitionChannelsW4.Size = new System.Drawing.Size(42, 17);
            this.rbHSAquisitionChannelsW4.TabIndex = 0;
            this.rbHSAquisitionChannelsW4.TabStop = true;
            this.rbHSAquisitionChannelsW4.Text = "W4";
            this.rbHSAquisitionChannelsW4.UseVisualStyleBackColor = true;
            this.rbHSAquisitionChannelsW4.CheckedChanged += new System.EventHandler(this.rbHSAquisitionChannels_CheckedChanged);
            // 
            // rbHSTypeAquisitionOnly
            // 
            this.rbHSTypeAquisitionOnly.AutoSize = true;
            this.rbHSTypeAquisitionOnly.Location = new System.Drawing.Point(6, 19);
            this.rbHSTypeAquisitionOnly.Name = "rbHSTypeAquisitionOnly";
            this.rbHSTypeAquisitionOnly.Size = new System.Drawing.Size(94, 17);
            this.rbHSTypeAquisitionOnly.TabIndex = 0;
            this.rbHSTypeAquisitionOnly.TabStop = true;
            this.rbHSTypeAquisitionOnly.Text = "Aquisition Only";
            this.rbHSTypeAquisitionOnly.UseVisualStyleBackColor = true;
            this.rbHSTypeAquisitionOnly.CheckedChanged += new System.EventHandler(this.rbHSType_CheckedChanged);
            // 
            // gbHSType
            // 
            this.gbHSType.Controls.Add(this.gbSpecialCustomTypes);
            this.gbHSType.Controls.Add(this.btEnableSpecialCustomTypes);
            this.gbHSType.Controls.Add(this.ntEnableObsoleteHSTypes);
            this.gbHSType.Controls.Add(this.gbObsoleteHSTypes);
            this.gbHSType.Controls.Add(this.rbHSTypeElectricalStimulationWithNewBoostControl);
            this.gbHSType.Controls.Add(this.rbHSTypeOpticalStimulationWithADCs);
            this.gbHSType.Controls.Add(this.rbHSTypeCustomLayoutSollevo);
            this.gbHSType.Controls.Add(this.rbHSTypeAquisitionOnly);
            this.gbHSType.Location = new System.Drawing.Point(12, 12);
            this.gbHSType.Name = "gbHSType";
            this.gbHSType.Size = new System.Drawing.Size(566, 220);
            this.gbHSType.TabIndex = 0;
            this.gbHSType.TabStop = false;
            this.gbHSType.Text = "HS Type";
            // 
            // gbSpecialCustomTypes
            // 
            this.gbSpecialCustomTypes.Controls.Add(this.rbHSTypeCustomW16Combi);
            this.gbSpecialCustomTypes.Controls.Add(this.rbHSTypeCustomLanrivel64Bottom);
            this.gbSpecialCustomTypes.Controls.Add(this.rbHSTypeCustomLanrivel64Top);
            this.gbSpecialCustomTypes.Enabled = false;
            this.gbSpecialCustomTypes.Location = new System.Drawing.Point(328, 123);
            this.gbSpecialCustomTypes.Name = "gbSpecialCustomTypes";
            this.gbSpecialCustomTypes.Size = new System.Drawing.Size(231, 90);
            this.gbSpecialCustomTypes.TabIndex = 6;
            this.gbSpecialCustomTypes.TabStop = false;
            this.gbSpecialCustomTypes.Text = "Special Custom Headstages";
            // 
            // rbHSTypeCustomW16Combi
            // 
            this.rbHSTypeCustomW16Combi.AutoSize = true;
            this.rbHSTypeCustomW16Combi.Location = new System.Drawing.Point(6, 65);
            this.rbHSTypeCustomW16Combi.Name = "rbHSTypeCustomW16Combi";
            this.rbHSTypeCustomW16Combi.Size = new System.Drawing.Size(80, 17);
            this.rbHSTypeCustomW16Combi.TabIndex = 2;
            this.rbHSTypeCustomW16Combi.TabStop = true;
            this.rbHSTypeCustomW16Combi.Text = "W16 Combi";
            this.rbHSTypeCustomW16Combi.UseVisualStyleBackColor = true;
            this.rbHSTypeCustomW16Combi.CheckedChanged += new System.EventHandler(this.rbHSType_CheckedChanged);
            // 
            // rbHSTypeCustomLanrivel64Bottom
            // 
            this.rbHSTypeCustomLanrivel64Bottom.AutoSize = true;
            this.rbHSTypeCustomLanrivel64Bottom.Location = new System.Drawing.Point(6, 42);
            this.rbHSTypeCustomLanrivel64Bottom.Name = "rbHSTypeCustomLanrivel64Bottom";
            this.rbHSTypeCustomLanrivel64Bottom.Size = new System.Drawing.Size(120, 17);
            this.rbHSTypeCustomLanrivel64Bottom.TabIndex = 1;
            this.rbHSTypeCustomLanrivel64Bottom.TabStop = true;
            this.rbHSTypeCustomLanrivel64Bottom.Text = "Lanrivel 64 Bottom";
            this.rbHSTypeCustomLanrivel64Bottom.UseVisualStyleBackColor = true;
            this.rbHSTypeCustomLanrivel64Bottom.CheckedChanged += new System.EventHandler(this.rbHSType_CheckedChanged);
            // 
            // rbHSTypeCustomLanrivel64Top
            // 
            this.rbHSTypeCustomLanrivel64Top.AutoSize = true;
            this.rbHSTypeCustomLanrivel64Top.Location = new System.Drawing.Point(6, 19);
            this.rbHSTypeCustomLanrivel64Top.Name = "rbHSTypeCustomLanrivel64Top";
            this.rbHSTypeCustomLanrivel64Top.Size = new System.Drawing.Size(181, 17);
            this.rbHSTypeCustomLanrivel64Top.TabIndex = 0;
            this.rbHSTypeCustomLanrivel64Top.TabStop = true;
            this.rbHSTypeCustomLanrivel64Top.Text = "Lanrivel 64 Top / W4 Lanrivel";
            this.rbHSTypeCustomLanrivel64Top.UseVisualStyleBackColor = true;
            this.rbHSTypeCustomLanrivel64Top.CheckedChanged += new System.EventHandler(this.rbHSType_CheckedChanged);
            // 
            // btEnableSpecialCustomTypes
            // 
            this.btEnableSpecialCustomTypes.Location = new System.Drawing.Point(275, 123);
            this.btEnableSpecialCustomTypes.Margin = new System.Windows.Forms.Padding(1);
            this.btEnableSpecialCustomTypes.Name = "btEnableSpecialCustomTypes";
            this.btEnableSpecialCustomTypes.Size = new System.Drawing.Size(49, 20);
            this.btEnableSpecialCustomTypes.TabIndex = 5;
            this.btEnableSpecialCustomTypes.Text = "Enable";
            this.btEnableSpecialCustomTypes.UseVisualStyleBackColor = true;
            this.btEnableSpecialCustomTypes.Click += new System.EventHandler(this.btEnableSpecialCustomTypes_Click);
            // 
            // ntEnableObsoleteHSTypes
            // 
            this.ntEnableObsoleteHSTypes.Location = new System.Drawing.Point(275, 16);
            this.ntEnableObsoleteHSTypes.Margin = new System.Windows.Forms.Padding(1);
            this.ntEnableObsoleteHSTypes.Name = "ntEnableObsoleteHSTypes";
            this.ntEnableObsoleteHSTypes.Size = new System.Drawing.Size(49, 20);
            this.ntEnableObsoleteHSTypes.TabIndex = 2;
            this.ntEnableObsoleteHSTypes.Text = "Enable";
            this.ntEnableObsoleteHSTypes.UseVisualStyleBackColor = true;
            this.ntEnableObsoleteHSTypes.Click += new System.EventHandler(this.ntEnableObsoleteHSTypes_Click);
            // 
            // gbObsoleteHSTypes
            // 
            this.gbObsoleteHSTypes.Controls.Add(this.rbHSTypeOpticalStimulation);
            this.gbObsoleteHSTypes.Controls.Add(this.rbHSTypeElectricalStimulation);
            this.gbObsoleteHSTypes.Enabled = false;
            this.gbObsoleteHSTypes.Location = new System.Drawing.Point(328, 17);
            this.gbObsoleteHSTypes.Name = "gbObsoleteHSTypes";
            this.gbObsoleteHSTypes.Size = new System.Drawing.Size(231, 100);
            this.gbObsoleteHSTypes.TabIndex = 4;
            this.gbObsoleteHSTypes.TabStop = false;
            this.gbObsoleteHSTypes.Text = "Obsolete HS Types";
            // 
            // rbHSTypeOpticalStimulation
            // 
            this.rbHSTypeOpticalStimulation.AutoSize = true;
            this.rbHSTypeOpticalStimulation.Location = new System.Drawing.Point(6, 19);
            this.rbHSTypeOpticalStimulation.Name = "rbHSTypeOpticalStimulation";
            this.rbHSTypeOpticalStimulation.Size = new System.Drawing.Size(119, 30);
            this.rbHSTypeOpticalStimulation.TabIndex = 0;
            this.rbHSTypeOpticalStimulation.TabStop = true;
            this.rbHSTypeOpticalStimulation.Text = "Optic Stimulation\r\n(W4 Rev E or older)";
            this.rbHSTypeOpticalStimulation.UseVisualStyleBackColor = true;
            this.rbHSTypeOpticalStimulation.CheckedChanged += new System.EventHandler(this.rbHSType_CheckedChanged);
            // 
            // rbHSTypeElectricalStimulation
            // 
            this.rbHSTypeElectricalStimulation.AutoSize = true;
            this.rbHSTypeElectricalStimulation.Location = new System.Drawing.Point(6, 55);
            this.rbHSTypeElectricalStimulation.Name = "rbHSTypeElectricalStimulation";
            this.rbHSTypeElectricalStimulation.Size = new System.Drawing.Size(218, 30);
            this.rbHSTypeElectricalStimulation.TabIndex = 1;
            this.rbHSTypeElectricalStimulation.TabStop = true;
            this.rbHSTypeElectricalStimulation.Text = "Electrical Stimulation\r\n(PWM booster, Omnetics Rev D or older)";
            this.rbHSTypeElectricalStimulation.UseVisualStyleBackColor = true;
            this.rbHSTypeElectricalStimulation.CheckedChanged += new System.EventHandler(this.rbHSType_CheckedChanged);
            // 
            // rbHSTypeElectricalStimulationWithNewBoostControl
            // 
            this.rbHSTypeElectricalStimulationWithNewBoostControl.AutoSize = true;
            this.rbHSTypeElectricalStimulationWithNewBoostControl.Location = new System.Drawing.Point(6, 89);
            this.rbHSTypeElectricalStimulationWithNewBoostControl.Name = "rbHSTypeElectricalStimulationWithNewBoostControl";
            this.rbHSTypeElectricalStimulationWithNewBoostControl.Size = new System.Drawing.Size(149, 43);
            this.rbHSTypeElectricalStimulationWithNewBoostControl.TabIndex = 2;
            this.rbHSTypeElectricalStimulationWithNewBoostControl.TabStop = true;
            this.rbHSTypeElectricalStimulationWithNewBoostControl.Text = "Electrical Stimulation\r\n(Omnetics Rev E or newer\r\nSeitlich ab Rev A)";
            this.rbHSTypeElectricalStimulationWithNewBoostControl.UseVisualStyleBackColor = true;
            this.rbHSTypeElectricalStimulationWithNewBoostControl.CheckedChanged += new System.EventHandler(this.rbHSType_CheckedChanged);
            // 
            // rbHSTypeOpticalStimulationWithADCs
            // 
            this.rbHSTypeOpticalStimulationWithADCs.AutoSize = true;
            this.rbHSTypeOpticalStimulationWithADCs.Location = new System.Drawing.Point(6, 42);
            this.rbHSTypeOpticalStimulationWithADCs.Name = "rbHSTypeOpticalStimulationWithADCs";
            this.rbHSTypeOpticalStimulationWithADCs.Size = new System.Drawing.Size(213, 43);
            this.rbHSTypeOpticalStimulationWithADCs.TabIndex = 1;
            this.rbHSTypeOpticalStimulationWithADCs.TabStop = true;
            this.rbHSTypeOpticalStimulationWithADCs.Text = "Optic Stimulation\r\n(with current meas. W4 Rev F or newer,\r\nW8-32 all revisions)";
            this.rbHSTypeOpticalStimulationWithADCs.UseVisualStyleBackColor = true;
            this.rbHSTypeOpticalStimulationWithADCs.CheckedChanged += new System.EventHandler(this.rbHSType_CheckedChanged);
            // 
            // rbHSTypeCustomLayoutSollevo
            // 
            this.rbHSTypeCustomLayoutSollevo.AutoSize = true;
            this.rbHSTypeCustomLayoutSollevo.Location = new System.Drawing.Point(6, 138);
            this.rbHSTypeCustomLayoutSollevo.Name = "rbHSTypeCustomLayoutSollevo";
            this.rbHSTypeCustomLayoutSollevo.Size = new System.Drawing.Size(136, 17);
            this.rbHSTypeCustomLayoutSollevo.TabIndex = 3;
            this.rbHSTypeCustomLayoutSollevo.TabStop = true;
            this.rbHSTypeCustomLayoutSollevo.Text = "Custom Layout (Sollevo)";
            this.rbHSTypeCustomLayoutSollevo.UseVisualStyleBackColor = true;
            this.rbHSTypeCustomLayoutSollevo.CheckedChanged += new System.EventHandler(this.rbHSType_CheckedChanged);
            // 
            // gbStimulationChannels
            // 
            this.gbStimulationChannels.Controls.Add(this.btEnable1StimChannel);
            this.gbStimulationChannels.Controls.Add(this.rbHSStimulationChannels2);
            this.gbStimulationChannels.Controls.Add(this.rbHSStimulationChannels1);
            this.gbStimulationChannels.Location = new System.Drawing.Point(299, 287);
            this.gbStimulationChannels.Name = "gbStimulationChannels";
            this.gbStimulationChannels.Size = new System.Drawing.Size(279, 113);
            this.gbStimulationChannels.TabIndex = 3;
            this.gbStimulationChannels.TabStop = false;
            this.gbStimulationChannels.Text = "Number of Stimulation Channels";
            // 
            // btEnable1StimChannel
            // 
            this.btEnable1StimChannel.Location = new System.Drawing.Point(41, 17);
            this.btEnable1StimChannel.Margin = new System.Windows.Forms.Padding(1);
            this.btEnable1StimChannel.Name = "btEnable1StimChannel";
            this.btEnable1StimChannel.Size = new System.Drawing.Size(49, 20);
            this.btEnable1StimChannel.TabIndex = 2;
            this.btEnable1StimChannel.Text = "Enable";
            this.btEnable1StimChannel.UseVisualStyleBackColor = true;
            this.btEnable1StimChannel.Click += new System.EventHandler(this.btEnable1StimChannel_Click);
            // 
            // rbHSStimulationChannels2
            // 
            this.rbHSStimulationChannels2.AutoSize = true;
            this.rbHSStimulationChannels2.Location = new System.Drawing.Point(6, 42);
            this.rbHSStimulationChannels2.Name = "rbHSStimulationChannels2";
            this.rbHSStimulationChannels2.Size = new System.Drawing.Size(31, 17);
            this.rbHSStimulationChannels2.TabIndex = 1;
            this.rbHSStimulationChannels2.TabStop = true;
            this.rbHSStimulationChannels2.Text = "2";
            this.rbHSStimulationChannels2.UseVisualStyleBackColor = true;
            this.rbHSStimulationChannels2.CheckedChanged += new System.EventHandler(this.rbHSStimulationChannels_CheckedChanged);
            // 
            // rbHSStimulationChannels1
            // 
            this.rbHSStimulationChannels1.AutoSize = true;
            this.rbHSStimulationChannels1.Enabled = false;
            this.rbHSStimulationChannels1.Location = new System.Drawing.Point(6, 19);
            this.rbHSStimulationChannels1.Name = "rbHSStimulationChannels1";
            this.rbHSStimulationChannels1.Size = new System.Drawing.Size(31, 17);
            this.rbHSStimulationChannels1.TabIndex = 0;
            this.rbHSStimulationChannels1.TabStop = true;
            this.rbHSStimulationChannels1.Text = "1";
            this.rbHSStimulationChannels1.UseVisualStyleBackColor = true;
            this.rbHSStimulationChannels1.CheckedChanged += new System.EventHandler(this.rbHSStimulationChannels_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbAccelerationDetector);
            this.groupBox3.Location = new System.Drawing.Point(12, 238);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(566, 43);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Additional Features";
            // 
            // cbAccelerationDetector
            // 
            this.cbAccelerationDetector.AutoSize = true;
            this.cbAccelerationDetector.Location = new System.Drawing.Point(6, 19);
            this.cbAccelerationDetector.Name = "cbAccelerationDetector";
            this.cbAccelerationDetector.Size = new System.Drawing.Size(129, 17);
            this.cbAccelerationDetector.TabIndex = 0;
            this.cbAccelerationDetector.Text = "Acceleration Detector";
            this.cbAccelerationDetector.UseVisualStyleBackColor = true;
            this.cbAccelerationDetector.CheckedChanged += new System.EventHandler(this.cbAccelerationDetector_CheckedChanged);
            // 
            // tbHeadstageTypeNumber
            // 
            this.tbHeadstageTypeNumber.BackColor = System.Drawing.SystemColors.Window;
            this.tbHeadstageTypeNumber.Location = new System.Drawing.Point(28, 19);
            this.tbHeadstageTypeNumber.Name = "tbHeadstageTypeNumber";
            this.tbHeadstageTypeNumber.ReadOnly = true;
            this.tbHeadstageTypeNumber.Size = new System.Drawing.Size(42, 20);
            this.tbHeadstageTypeNumber.TabIndex = 109;
            // 
            // lb0x
            // 
            this.lb0x.Location = new System.Drawing.Point(9, 22);
            this.lb0x.Name = "lb0x";
            this.lb0x.Size = new System.Drawing.Size(18, 15);
            this.lb0x.TabIndex = 110;
            this.lb0x.Text = "0x";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lb0x);
            this.groupBox2.Controls.Add(this.tbHeadstageTypeNumber);
            this.groupBox2.Location = new System.Drawing.Point(11, 406);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(119, 56);
            this.groupBox2.TabIndex = 111;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Headstage Type ID";
            // 
            // HSTypeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 472);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbStimulationChannels);
            this.Controls.Add(this.gbHSType);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HSTypeDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Headstage Type Dialog";
            this.Shown += new System.EventHandler(this.HSTypeDlg_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbHSType.ResumeLayout(false);
            this.gbHSType.PerformLayout();
            this.gbSpecialCustomTypes.ResumeLayout(false);
            this.gbSpecialCustomTypes.PerformLayout();
            this.gbObsoleteHSTypes.ResumeLayout(false);
            this.gbObsoleteHSTypes.PerformLayout();
            this.gbStimulationChannels.ResumeLayout(false);
            this.gbStimulationChannels.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbHSAquisitionChannelsW32;
        private System.Windows.Forms.RadioButton rbHSAquisitionChannelsW14W16;
        private System.Windows.Forms.RadioButton rbHSAquisitionChannelsW8;
        private System.Windows.Forms.RadioButton rbHSAquisitionChannelsW4;
        private System.Windows.Forms.RadioButton rbHSTypeAquisitionOnly;
        private System.Windows.Forms.GroupBox gbHSType;
        private System.Windows.Forms.RadioButton rbHSTypeCustomLayoutSollevo;
        private System.Windows.Forms.RadioButton rbHSTypeElectricalStimulation;
        private System.Windows.Forms.RadioButton rbHSTypeOpticalStimulation;
        private System.Windows.Forms.GroupBox gbStimulationChannels;
        private System.Windows.Forms.RadioButton rbHSStimulationChannels2;
        private System.Windows.Forms.RadioButton rbHSStimulationChannels1;
        private System.Windows.Forms.RadioButton rbHSTypeOpticalStimulationWithADCs;
        private System.Windows.Forms.RadioButton rbHSTypeElectricalStimulationWithNewBoostControl;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbAccelerationDetector;
        private System.Windows.Forms.GroupBox gbObsoleteHSTypes;
        private System.Windows.Forms.Button ntEnableObsoleteHSTypes;
        private System.Windows.Forms.Button btEnable1StimChannel;
        private System.Windows.Forms.TextBox tbHeadstageTypeNumber;
        private System.Windows.Forms.Label lb0x;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbHSAquisitionChannelsW16EXT;
        private System.Windows.Forms.GroupBox gbSpecialCustomTypes;
        private System.Windows.Forms.RadioButton rbHSTypeCustomLanrivel64Bottom;
        private System.Windows.Forms.RadioButton rbHSTypeCustomLanrivel64Top;
        private System.Windows.Forms.Button btEnableSpecialCustomTypes;
        private System.Windows.Forms.RadioButton rbHSTypeCustomW16Combi;
    }
}
