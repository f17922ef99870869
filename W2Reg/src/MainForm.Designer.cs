namespace W2Reg
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbInterfaceBoard = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDevices = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbUSBSpeed = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbIFBType = new System.Windows.Forms.TextBox();
            this.btGetReceiverID = new System.Windows.Forms.Button();
            this.tbReceiverID = new System.Windows.Forms.TextBox();
            this.btFirmwareUpdateBaseHardware = new System.Windows.Forms.Button();
            this.btCheckForUpdates = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.gbReceiver = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbChannel = new System.Windows.Forms.ComboBox();
            this.btReadFrequency = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tbFrequency1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbFrequency2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbDefaultFrequency = new System.Windows.Forms.TextBox();
            this.btReadDefaultFrequency = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.cbSampleRate = new System.Windows.Forms.ComboBox();
            this.cbMultiHeadstageMode = new System.Windows.Forms.CheckBox();
            this.btSamplingOn = new System.Windows.Forms.Button();
            this.btSamplingOff = new System.Windows.Forms.Button();
            this.gbAnalogOut = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbAnalogOutRange = new System.Windows.Forms.ComboBox();
            this.btAnalogOutOptions = new System.Windows.Forms.Button();
            this.gbDigitalMultiplexer = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbDigitalChannel = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbDigitalSource = new System.Windows.Forms.ComboBox();
            this.btDigitalMultiplexer = new System.Windows.Forms.Button();
            this.gbHeadstages = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lbDeviceList = new System.Windows.Forms.ListBox();
            this.btSelectHeadstage = new System.Windows.Forms.Button();
            this.btnDeselectAllHeadstages = new System.Windows.Forms.Button();
            this.lblTimeslotHeader = new System.Windows.Forms.Label();
            this.lblTimeslot0 = new System.Windows.Forms.Label();
            this.tbTimeslot0 = new System.Windows.Forms.TextBox();
            this.ledBulb0 = new LedLib2.LedBulb();
            this.lblTimeslot1 = new System.Windows.Forms.Label();
            this.tbTimeslot1 = new System.Windows.Forms.TextBox();
            this.ledBulb1 = new LedLib2.LedBulb();
            this.lblTimeslot2 = new System.Windows.Forms.Label();
            this.tbTimeslot2 = new System.Windows.Forms.TextBox();
            this.ledBulb2 = new LedLib2.LedBulb();
            this.lblTimeslot3 = new System.Windows.Forms.Label();
            this.tbTimeslot3 = new System.Windows.Forms.TextBox();
            this.ledBulb3 = new LedLib2.LedBulb();
            this.btDeselectHeadstage = new System.Windows.Forms.Button();
            this.btnLoadAssignedHeadstages = new System.Windows.Forms.Button();
            this.btnSaveAssignedHeadstages = new System.Windows.Forms.Button();
            this.btFirmwareUpdatePrep = new System.Windows.Forms.Button();
            this.gbSelectedHeadstage = new System.Windows.Forms.GroupBox();
            this.lbTimeSlot = new System.Windows.Forms.Label();
            this.cbHSSelection = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbSelectedHeadstageID = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbSelectedHeadstageType = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbSelectedHeadstageName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbSelectedHeadstageFirmware = new System.Windows.Forms.TextBox();
            this.btHeadstageFirmwareUpdate = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.lbSelectedHeadstageState = new System.Windows.Forms.Label();
            this.lbSelectedHeadstageNotResponding = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tbBatteryCharge = new System.Windows.Forms.TextBox();
            this.chExactBatterieChargeCondition = new System.Windows.Forms.CheckBox();
            this.btGetSelectedHeadstageState = new System.Windows.Forms.Button();
            this.btStimulusParameters = new System.Windows.Forms.Button();
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.gbHighPass = new System.Windows.Forms.GroupBox();
            this.rb1Hz = new System.Windows.Forms.RadioButton();
            this.rb01Hz = new System.Windows.Forms.RadioButton();
            this.rb0Hz = new System.Windows.Forms.RadioButton();
            this.gbLinearisation = new System.Windows.Forms.GroupBox();
            this.rbLinearisationOn = new System.Windows.Forms.RadioButton();
            this.rbLinearisationOff = new System.Windows.Forms.RadioButton();
            this.lbNonDefaultFilter = new System.Windows.Forms.Label();
            this.tbFilterProperty = new System.Windows.Forms.TextBox();
            this.btReadFilterSettings = new System.Windows.Forms.Button();
            this.gbHeadstageSettings = new System.Windows.Forms.GroupBox();
            this.btEnableIRReset = new System.Windows.Forms.Button();
            this.tbIRResetState = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cbTXPower = new System.Windows.Forms.ComboBox();
            this.btGetTXPower = new System.Windows.Forms.Button();
            this.lbNonDefaultTXPower = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tbUserDefinedName = new System.Windows.Forms.TextBox();
            this.btReadUserDefinedName = new System.Windows.Forms.Button();
            this.btWriteUserDefinedName = new System.Windows.Forms.Button();
            this.btGetClockCorrection = new System.Windows.Forms.Button();
            this.tbClockCorrection = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbHeadstageTypeNumber = new System.Windows.Forms.TextBox();
            this.tbHeadstageTypeString = new System.Windows.Forms.TextBox();
            this.btShowHSTypeDlg = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.tbNbOfChannels = new System.Windows.Forms.TextBox();
            this.btSetChannels = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.tbInitialShift = new System.Windows.Forms.TextBox();
            this.btSetInitialShift = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.cbAccelSelection = new System.Windows.Forms.ComboBox();
            this.btEnableAccel = new System.Windows.Forms.Button();
            this.btAudioOut = new System.Windows.Forms.Button();
            this.gbDacOffset = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.tbDacZero = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tbDacOffset1 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tbDacOffset2 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tbDACCalib1 = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tbDACCalib2 = new System.Windows.Forms.TextBox();
            this.btSetDacOffset = new System.Windows.Forms.Button();
            this.btGetDacOffset = new System.Windows.Forms.Button();
            this.gbLeds = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cbBlueLed = new System.Windows.Forms.ComboBox();
            this.cbBlueLedIntern = new System.Windows.Forms.CheckBox();
            this.cbBlueLedExtern = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cbRedLed = new System.Windows.Forms.ComboBox();
            this.cbRedLedIntern = new System.Windows.Forms.CheckBox();
            this.cbRedLedExtern = new System.Windows.Forms.CheckBox();
            this.btReadLeds = new System.Windows.Forms.Button();
            this.gbStimulation = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cbStimPattern = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tbStimTime = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.tbOtherTime = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.tbDAC = new System.Windows.Forms.TextBox();
            this.cbLED1 = new System.Windows.Forms.CheckBox();
            this.cbLED2 = new System.Windows.Forms.CheckBox();
            this.cbGlobalRepeat = new System.Windows.Forms.CheckBox();
            this.btWriteStimulation = new System.Windows.Forms.Button();
            this.btStartStim = new System.Windows.Forms.Button();
            this.btStopStim = new System.Windows.Forms.Button();
            this.btClearStimulationData = new System.Windows.Forms.Button();
            this.btGetTriggerState = new System.Windows.Forms.Button();
            this.tbTriggerState = new System.Windows.Forms.TextBox();
            this.btDigitalTriggerSetup = new System.Windows.Forms.Button();
            this.tbPollStatusOrAddress = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.gbDiagnostics = new System.Windows.Forms.GroupBox();
            this.btReadCalibRegIF = new System.Windows.Forms.Button();
            this.btReadCalibRegHS = new System.Windows.Forms.Button();
            this.btHSFPGADump = new System.Windows.Forms.Button();
            this.btAcquisitionGroups = new System.Windows.Forms.Button();
            this.btChannelTest = new System.Windows.Forms.Button();
            this.btBlockRead = new System.Windows.Forms.Button();
            this.btReadRegister = new System.Windows.Forms.Button();
            this.tbRegisterValue = new System.Windows.Forms.TextBox();
            this.btFilterUnity = new System.Windows.Forms.Button();
            this.btFilterLowpass = new System.Windows.Forms.Button();
            this.btSetReg92FFTo0 = new System.Windows.Forms.Button();
            this.btSetReg92FFTo3 = new System.Windows.Forms.Button();
            this.btSetReg9F13To1 = new System.Windows.Forms.Button();
            this.btSetReg9F12To1 = new System.Windows.Forms.Button();
            this.btStatePollLoop = new System.Windows.Forms.Button();
            this.tbDiagnostics = new System.Windows.Forms.TextBox();
            this.assignContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.assignHeadstageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unassignContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.unassignHeadstageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerPoll = new System.Windows.Forms.Timer(this.components);
            this.gbInterfaceBoard.SuspendLayout();
            this.gbReceiver.SuspendLayout();
            this.gbAnalogOut.SuspendLayout();
            this.gbDigitalMultiplexer.SuspendLayout();
            this.gbHeadstages.SuspendLayout();
            this.gbSelectedHeadstage.SuspendLayout();
            this.gbFilter.SuspendLayout();
            this.gbHighPass.SuspendLayout();
            this.gbLinearisation.SuspendLayout();
            this.gbHeadstageSettings.SuspendLayout();
            this.gbDacOffset.SuspendLayout();
            this.gbLeds.SuspendLayout();
            this.gbStimulation.SuspendLayout();
            this.gbDiagnostics.SuspendLayout();
            this.assignContextMenu.SuspendLayout();
            this.unassignContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbInterfaceBoard
            // 
            this.gbInterfaceBoard.Controls.Add(this.label1);
            this.gbInterfaceBoard.Controls.Add(this.cbDevices);
            this.gbInterfaceBoard.Controls.Add(this.label2);
            this.gbInterfaceBoard.Controls.Add(this.tbUSBSpeed);
            this.gbInterfaceBoard.Controls.Add(this.label3);
            this.gbInterfaceBoard.Controls.Add(this.tbIFBType);
            this.gbInterfaceBoard.Controls.Add(this.btGetReceiverID);
            this.gbInterfaceBoard.Controls.Add(this.tbReceiverID);
            this.gbInterfaceBoard.Controls.Add(this.btFirmwareUpdateBaseHardware);
            this.gbInterfaceBoard.Controls.Add(this.btCheckForUpdates);
            this.gbInterfaceBoard.Controls.Add(this.btHelp);
            this.gbInterfaceBoard.Location = new System.Drawing.Point(12, 12);
            this.gbInterfaceBoard.Name = "gbInterfaceBoard";
            this.gbInterfaceBoard.Size = new System.Drawing.Size(330, 200);
            this.gbInterfaceBoard.TabIndex = 0;
            this.gbInterfaceBoard.TabStop = false;
            this.gbInterfaceBoard.Text = "Interface Board";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Device:";
            // 
            // cbDevices
            // 
            this.cbDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDevices.FormattingEnabled = true;
            this.cbDevices.Location = new System.Drawing.Point(96, 22);
            this.cbDevices.Name = "cbDevices";
            this.cbDevices.Size = new System.Drawing.Size(226, 21);
            this.cbDevices.TabIndex = 1;
            this.cbDevices.SelectionChangeCommitted += new System.EventHandler(this.cbDevices_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "USB Speed:";
            // 
            // tbUSBSpeed
            // 
            this.tbUSBSpeed.Location = new System.Drawing.Point(96, 50);
            this.tbUSBSpeed.Name = "tbUSBSpeed";
            this.tbUSBSpeed.ReadOnly = true;
            this.tbUSBSpeed.Size = new System.Drawing.Size(226, 20);
            this.tbUSBSpeed.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "IFB Type:";
            // 
            // tbIFBType
            // 
            this.tbIFBType.Location = new System.Drawing.Point(96, 76);
            this.tbIFBType.Name = "tbIFBType";
            this.tbIFBType.ReadOnly = true;
            this.tbIFBType.Size = new System.Drawing.Size(226, 20);
            this.tbIFBType.TabIndex = 5;
            // 
            // btGetReceiverID
            // 
            this.btGetReceiverID.Location = new System.Drawing.Point(9, 102);
            this.btGetReceiverID.Name = "btGetReceiverID";
            this.btGetReceiverID.Size = new System.Drawing.Size(82, 23);
            this.btGetReceiverID.TabIndex = 6;
            this.btGetReceiverID.Text = "Receiver ID";
            this.btGetReceiverID.UseVisualStyleBackColor = true;
            this.btGetReceiverID.Click += new System.EventHandler(this.btGetReceiverID_Click);
            // 
            // tbReceiverID
            // 
            this.tbReceiverID.Location = new System.Drawing.Point(96, 103);
            this.tbReceiverID.Name = "tbReceiverID";
            this.tbReceiverID.ReadOnly = true;
            this.tbReceiverID.Size = new System.Drawing.Size(226, 20);
            this.tbReceiverID.TabIndex = 7;
            // 
            // btFirmwareUpdateBaseHardware
            // 
            this.btFirmwareUpdateBaseHardware.Location = new System.Drawing.Point(9, 135);
            this.btFirmwareUpdateBaseHardware.Name = "btFirmwareUpdateBaseHardware";
            this.btFirmwareUpdateBaseHardware.Size = new System.Drawing.Size(152, 23);
            this.btFirmwareUpdateBaseHardware.TabIndex = 8;
            this.btFirmwareUpdateBaseHardware.Text = "Base Hardware Firmware...";
            this.btFirmwareUpdateBaseHardware.UseVisualStyleBackColor = true;
            this.btFirmwareUpdateBaseHardware.Click += new System.EventHandler(this.btFirmwareUpdateBaseHardware_Click);
            // 
            // btCheckForUpdates
            // 
            this.btCheckForUpdates.Location = new System.Drawing.Point(169, 135);
            this.btCheckForUpdates.Name = "btCheckForUpdates";
            this.btCheckForUpdates.Size = new System.Drawing.Size(152, 23);
            this.btCheckForUpdates.TabIndex = 9;
            this.btCheckForUpdates.Text = "Check for Updates...";
            this.btCheckForUpdates.UseVisualStyleBackColor = true;
            this.btCheckForUpdates.Click += new System.EventHandler(this.btCheckForUpdates_Click);
            // 
            // btHelp
            // 
            this.btHelp.Location = new System.Drawing.Point(9, 165);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(152, 23);
            this.btHelp.TabIndex = 10;
            this.btHelp.Text = "Help";
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            // 
            // gbReceiver
            // 
            this.gbReceiver.Controls.Add(this.label4);
            this.gbReceiver.Controls.Add(this.cbChannel);
            this.gbReceiver.Controls.Add(this.btReadFrequency);
            this.gbReceiver.Controls.Add(this.label5);
            this.gbReceiver.Controls.Add(this.tbFrequency1);
            this.gbReceiver.Controls.Add(this.label6);
            this.gbReceiver.Controls.Add(this.tbFrequency2);
            this.gbReceiver.Controls.Add(this.label7);
            this.gbReceiver.Controls.Add(this.tbDefaultFrequency);
            this.gbReceiver.Controls.Add(this.btReadDefaultFrequency);
            this.gbReceiver.Controls.Add(this.label8);
            this.gbReceiver.Controls.Add(this.cbSampleRate);
            this.gbReceiver.Controls.Add(this.cbMultiHeadstageMode);
            this.gbReceiver.Controls.Add(this.btSamplingOn);
            this.gbReceiver.Controls.Add(this.btSamplingOff);
            this.gbReceiver.Location = new System.Drawing.Point(12, 218);
            this.gbReceiver.Name = "gbReceiver";
            this.gbReceiver.Size = new System.Drawing.Size(330, 245);
            this.gbReceiver.TabIndex = 1;
            this.gbReceiver.TabStop = false;
            this.gbReceiver.Text = "Receiver";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Channel:";
            // 
            // cbChannel
            // 
            this.cbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChannel.FormattingEnabled = true;
            this.cbChannel.Items.AddRange(new object[] {
            "Channel 1",
            "Channel 2",
            "Channel 3",
            "Channel 4",
            "Channel 5",
            "Channel 6",
            "Channel 7",
            "Channel 8"});
            this.cbChannel.Location = new System.Drawing.Point(96, 22);
            this.cbChannel.Name = "cbChannel";
            this.cbChannel.Size = new System.Drawing.Size(104, 21);
            this.cbChannel.TabIndex = 1;
            this.cbChannel.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
            // 
            // btReadFrequency
            // 
            this.btReadFrequency.Location = new System.Drawing.Point(208, 21);
            this.btReadFrequency.Name = "btReadFrequency";
            this.btReadFrequency.Size = new System.Drawing.Size(113, 23);
            this.btReadFrequency.TabIndex = 2;
            this.btReadFrequency.Text = "Read Frequency";
            this.btReadFrequency.UseVisualStyleBackColor = true;
            this.btReadFrequency.Click += new System.EventHandler(this.btReadFrequency_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(9, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Frequency 1:";
            // 
            // tbFrequency1
            // 
            this.tbFrequency1.Location = new System.Drawing.Point(96, 50);
            this.tbFrequency1.Name = "tbFrequency1";
            this.tbFrequency1.ReadOnly = true;
            this.tbFrequency1.Size = new System.Drawing.Size(226, 20);
            this.tbFrequency1.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(9, 79);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Frequency 2:";
            // 
            // tbFrequency2
            // 
            this.tbFrequency2.Location = new System.Drawing.Point(96, 76);
            this.tbFrequency2.Name = "tbFrequency2";
            this.tbFrequency2.ReadOnly = true;
            this.tbFrequency2.Size = new System.Drawing.Size(226, 20);
            this.tbFrequency2.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(9, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(82, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Default Freq.:";
            // 
            // tbDefaultFrequency
            // 
            this.tbDefaultFrequency.Location = new System.Drawing.Point(96, 102);
            this.tbDefaultFrequency.Name = "tbDefaultFrequency";
            this.tbDefaultFrequency.ReadOnly = true;
            this.tbDefaultFrequency.Size = new System.Drawing.Size(156, 20);
            this.tbDefaultFrequency.TabIndex = 8;
            // 
            // btReadDefaultFrequency
            // 
            this.btReadDefaultFrequency.Location = new System.Drawing.Point(256, 101);
            this.btReadDefaultFrequency.Name = "btReadDefaultFrequency";
            this.btReadDefaultFrequency.Size = new System.Drawing.Size(65, 23);
            this.btReadDefaultFrequency.TabIndex = 9;
            this.btReadDefaultFrequency.Text = "Read";
            this.btReadDefaultFrequency.UseVisualStyleBackColor = true;
            this.btReadDefaultFrequency.Click += new System.EventHandler(this.btReadDefaultFrequency_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(9, 133);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Sample Rate:";
            // 
            // cbSampleRate
            // 
            this.cbSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleRate.FormattingEnabled = true;
            this.cbSampleRate.Items.AddRange(new object[] {
            "1000",
            "2000",
            "5000",
            "10000",
            "20000",
            "25000",
            "40000",
            "50000"});
            this.cbSampleRate.Location = new System.Drawing.Point(96, 130);
            this.cbSampleRate.Name = "cbSampleRate";
            this.cbSampleRate.Size = new System.Drawing.Size(104, 21);
            this.cbSampleRate.TabIndex = 11;
            this.cbSampleRate.SelectedIndexChanged += new System.EventHandler(this.cbSampleRate_SelectedIndexChanged);
            // 
            // cbMultiHeadstageMode
            // 
            this.cbMultiHeadstageMode.AutoSize = true;
            this.cbMultiHeadstageMode.Location = new System.Drawing.Point(9, 160);
            this.cbMultiHeadstageMode.Name = "cbMultiHeadstageMode";
            this.cbMultiHeadstageMode.Size = new System.Drawing.Size(174, 17);
            this.cbMultiHeadstageMode.TabIndex = 12;
            this.cbMultiHeadstageMode.Text = "Multi Headstage Mode";
            this.cbMultiHeadstageMode.UseVisualStyleBackColor = true;
            this.cbMultiHeadstageMode.Click += new System.EventHandler(this.cbMultiHeadstageMode_Click);
            // 
            // btSamplingOn
            // 
            this.btSamplingOn.Location = new System.Drawing.Point(9, 188);
            this.btSamplingOn.Name = "btSamplingOn";
            this.btSamplingOn.Size = new System.Drawing.Size(104, 23);
            this.btSamplingOn.TabIndex = 13;
            this.btSamplingOn.Text = "Sampling On";
            this.btSamplingOn.UseVisualStyleBackColor = true;
            this.btSamplingOn.Click += new System.EventHandler(this.btSamplingOn_Click);
            // 
            // btSamplingOff
            // 
            this.btSamplingOff.Location = new System.Drawing.Point(122, 188);
            this.btSamplingOff.Name = "btSamplingOff";
            this.btSamplingOff.Size = new System.Drawing.Size(104, 23);
            this.btSamplingOff.TabIndex = 14;
            this.btSamplingOff.Text = "Sampling Off";
            this.btSamplingOff.UseVisualStyleBackColor = true;
            this.btSamplingOff.Click += new System.EventHandler(this.btSamplingOff_Click);
            // 
            // gbAnalogOut
            // 
            this.gbAnalogOut.Controls.Add(this.label9);
            this.gbAnalogOut.Controls.Add(this.cbAnalogOutRange);
            this.gbAnalogOut.Controls.Add(this.btAnalogOutOptions);
            this.gbAnalogOut.Location = new System.Drawing.Point(12, 469);
            this.gbAnalogOut.Name = "gbAnalogOut";
            this.gbAnalogOut.Size = new System.Drawing.Size(330, 80);
            this.gbAnalogOut.TabIndex = 2;
            this.gbAnalogOut.TabStop = false;
            this.gbAnalogOut.Text = "Analog Out Receiver";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(9, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(82, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "DAC Range:";
            // 
            // cbAnalogOutRange
            // 
            this.cbAnalogOutRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAnalogOutRange.FormattingEnabled = true;
            this.cbAnalogOutRange.Items.AddRange(new object[] {
            "3200 mV / 400 uA",
            "1600 mV / 200 uA",
            "800 mV / 100 uA",
            "400 mV / 50 uA"});
            this.cbAnalogOutRange.Location = new System.Drawing.Point(96, 22);
            this.cbAnalogOutRange.Name = "cbAnalogOutRange";
            this.cbAnalogOutRange.Size = new System.Drawing.Size(226, 21);
            this.cbAnalogOutRange.TabIndex = 1;
            this.cbAnalogOutRange.SelectedIndexChanged += new System.EventHandler(this.cbAnalogOutRange_SelectedIndexChanged);
            // 
            // btAnalogOutOptions
            // 
            this.btAnalogOutOptions.Location = new System.Drawing.Point(96, 49);
            this.btAnalogOutOptions.Name = "btAnalogOutOptions";
            this.btAnalogOutOptions.Size = new System.Drawing.Size(152, 23);
            this.btAnalogOutOptions.TabIndex = 2;
            this.btAnalogOutOptions.Text = "Analog Out Options...";
            this.btAnalogOutOptions.UseVisualStyleBackColor = true;
            this.btAnalogOutOptions.Click += new System.EventHandler(this.btAnalogOutOptions_Click);
            // 
            // gbDigitalMultiplexer
            // 
            this.gbDigitalMultiplexer.Controls.Add(this.label10);
            this.gbDigitalMultiplexer.Controls.Add(this.cbDigitalChannel);
            this.gbDigitalMultiplexer.Controls.Add(this.label11);
            this.gbDigitalMultiplexer.Controls.Add(this.cbDigitalSource);
            this.gbDigitalMultiplexer.Controls.Add(this.btDigitalMultiplexer);
            this.gbDigitalMultiplexer.Location = new System.Drawing.Point(12, 555);
            this.gbDigitalMultiplexer.Name = "gbDigitalMultiplexer";
            this.gbDigitalMultiplexer.Size = new System.Drawing.Size(330, 110);
            this.gbDigitalMultiplexer.TabIndex = 3;
            this.gbDigitalMultiplexer.TabStop = false;
            this.gbDigitalMultiplexer.Text = "Digital Multiplexer";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(9, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Channel:";
            // 
            // cbDigitalChannel
            // 
            this.cbDigitalChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDigitalChannel.FormattingEnabled = true;
            this.cbDigitalChannel.Location = new System.Drawing.Point(96, 22);
            this.cbDigitalChannel.Name = "cbDigitalChannel";
            this.cbDigitalChannel.Size = new System.Drawing.Size(226, 21);
            this.cbDigitalChannel.TabIndex = 1;
            this.cbDigitalChannel.SelectedIndexChanged += new System.EventHandler(this.cbDigitalChannel_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(9, 53);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(82, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Source:";
            // 
            // cbDigitalSource
            // 
            this.cbDigitalSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDigitalSource.FormattingEnabled = true;
            this.cbDigitalSource.Location = new System.Drawing.Point(96, 50);
            this.cbDigitalSource.Name = "cbDigitalSource";
            this.cbDigitalSource.Size = new System.Drawing.Size(226, 21);
            this.cbDigitalSource.TabIndex = 3;
            this.cbDigitalSource.SelectedIndexChanged += new System.EventHandler(this.cbDigitalSource_SelectedIndexChanged);
            // 
            // btDigitalMultiplexer
            // 
            this.btDigitalMultiplexer.Location = new System.Drawing.Point(96, 78);
            this.btDigitalMultiplexer.Name = "btDigitalMultiplexer";
            this.btDigitalMultiplexer.Size = new System.Drawing.Size(152, 23);
            this.btDigitalMultiplexer.TabIndex = 4;
            this.btDigitalMultiplexer.Text = "Multiplexer by Destination...";
            this.btDigitalMultiplexer.UseVisualStyleBackColor = true;
            this.btDigitalMultiplexer.Click += new System.EventHandler(this.btDigitalMultiplexer_Click);
            // 
            // gbHeadstages
            // 
            this.gbHeadstages.Controls.Add(this.label12);
            this.gbHeadstages.Controls.Add(this.lbDeviceList);
            this.gbHeadstages.Controls.Add(this.btSelectHeadstage);
            this.gbHeadstages.Controls.Add(this.btnDeselectAllHeadstages);
            this.gbHeadstages.Controls.Add(this.lblTimeslotHeader);
            this.gbHeadstages.Controls.Add(this.lblTimeslot0);
            this.gbHeadstages.Controls.Add(this.tbTimeslot0);
            this.gbHeadstages.Controls.Add(this.ledBulb0);
            this.gbHeadstages.Controls.Add(this.lblTimeslot1);
            this.gbHeadstages.Controls.Add(this.tbTimeslot1);
            this.gbHeadstages.Controls.Add(this.ledBulb1);
            this.gbHeadstages.Controls.Add(this.lblTimeslot2);
            this.gbHeadstages.Controls.Add(this.tbTimeslot2);
            this.gbHeadstages.Controls.Add(this.ledBulb2);
            this.gbHeadstages.Controls.Add(this.lblTimeslot3);
            this.gbHeadstages.Controls.Add(this.tbTimeslot3);
            this.gbHeadstages.Controls.Add(this.ledBulb3);
            this.gbHeadstages.Controls.Add(this.btDeselectHeadstage);
            this.gbHeadstages.Controls.Add(this.btnLoadAssignedHeadstages);
            this.gbHeadstages.Controls.Add(this.btnSaveAssignedHeadstages);
            this.gbHeadstages.Controls.Add(this.btFirmwareUpdatePrep);
            this.gbHeadstages.Location = new System.Drawing.Point(350, 12);
            this.gbHeadstages.Name = "gbHeadstages";
            this.gbHeadstages.Size = new System.Drawing.Size(330, 420);
            this.gbHeadstages.TabIndex = 4;
            this.gbHeadstages.TabStop = false;
            this.gbHeadstages.Text = "Headstages";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(165, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Headstages in Range:";
            // 
            // lbDeviceList
            // 
            this.lbDeviceList.FormattingEnabled = true;
            this.lbDeviceList.Location = new System.Drawing.Point(8, 38);
            this.lbDeviceList.Name = "lbDeviceList";
            this.lbDeviceList.Size = new System.Drawing.Size(314, 134);
            this.lbDeviceList.TabIndex = 1;
            this.lbDeviceList.Click += new System.EventHandler(this.lbDeviceList_Click);
            this.lbDeviceList.DoubleClick += new System.EventHandler(this.lbDeviceList_DoubleClick);
            this.lbDeviceList.SelectedIndexChanged += new System.EventHandler(this.lbDeviceList_SelectedIndexChanged);
            // 
            // btSelectHeadstage
            // 
            this.btSelectHeadstage.Location = new System.Drawing.Point(8, 178);
            this.btSelectHeadstage.Name = "btSelectHeadstage";
            this.btSelectHeadstage.Size = new System.Drawing.Size(99, 23);
            this.btSelectHeadstage.TabIndex = 2;
            this.btSelectHeadstage.Text = "Select";
            this.btSelectHeadstage.UseVisualStyleBackColor = true;
            this.btSelectHeadstage.Click += new System.EventHandler(this.btSelectHeadstage_Click);
            // 
            // btnDeselectAllHeadstages
            // 
            this.btnDeselectAllHeadstages.Location = new System.Drawing.Point(116, 178);
            this.btnDeselectAllHeadstages.Name = "btnDeselectAllHeadstages";
            this.btnDeselectAllHeadstages.Size = new System.Drawing.Size(99, 23);
            this.btnDeselectAllHeadstages.TabIndex = 3;
            this.btnDeselectAllHeadstages.Text = "Deselect All";
            this.btnDeselectAllHeadstages.UseVisualStyleBackColor = true;
            this.btnDeselectAllHeadstages.Click += new System.EventHandler(this.btnDeselectAllHeadstages_Click);
            // 
            // lblTimeslotHeader
            // 
            this.lblTimeslotHeader.Location = new System.Drawing.Point(8, 213);
            this.lblTimeslotHeader.Name = "lblTimeslotHeader";
            this.lblTimeslotHeader.Size = new System.Drawing.Size(165, 13);
            this.lblTimeslotHeader.TabIndex = 4;
            this.lblTimeslotHeader.Text = "Assigned Headstages:";
            // 
            // lblTimeslot0
            // 
            this.lblTimeslot0.Location = new System.Drawing.Point(8, 235);
            this.lblTimeslot0.Name = "lblTimeslot0";
            this.lblTimeslot0.Size = new System.Drawing.Size(16, 13);
            this.lblTimeslot0.TabIndex = 5;
            this.lblTimeslot0.Text = "1:";
            // 
            // tbTimeslot0
            // 
            this.tbTimeslot0.Location = new System.Drawing.Point(29, 232);
            this.tbTimeslot0.Name = "tbTimeslot0";
            this.tbTimeslot0.ReadOnly = true;
            this.tbTimeslot0.Size = new System.Drawing.Size(264, 20);
            this.tbTimeslot0.TabIndex = 6;
            // 
            // ledBulb0
            // 
            this.ledBulb0.Location = new System.Drawing.Point(299, 232);
            this.ledBulb0.Name = "ledBulb0";
            this.ledBulb0.Size = new System.Drawing.Size(16, 20);
            this.ledBulb0.TabIndex = 7;
            // 
            // lblTimeslot1
            // 
            this.lblTimeslot1.Location = new System.Drawing.Point(8, 261);
            this.lblTimeslot1.Name = "lblTimeslot1";
            this.lblTimeslot1.Size = new System.Drawing.Size(16, 13);
            this.lblTimeslot1.TabIndex = 8;
            this.lblTimeslot1.Text = "2:";
            // 
            // tbTimeslot1
            // 
            this.tbTimeslot1.Location = new System.Drawing.Point(29, 258);
            this.tbTimeslot1.Name = "tbTimeslot1";
            this.tbTimeslot1.ReadOnly = true;
            this.tbTimeslot1.Size = new System.Drawing.Size(264, 20);
            this.tbTimeslot1.TabIndex = 9;
            // 
            // ledBulb1
            // 
            this.ledBulb1.Location = new System.Drawing.Point(299, 258);
            this.ledBulb1.Name = "ledBulb1";
            this.ledBulb1.Size = new System.Drawing.Size(16, 20);
            this.ledBulb1.TabIndex = 10;
            // 
            // lblTimeslot2
            // 
            this.lblTimeslot2.Location = new System.Drawing.Point(8, 287);
            this.lblTimeslot2.Name = "lblTimeslot2";
            this.lblTimeslot2.Size = new System.Drawing.Size(16, 13);
            this.lblTimeslot2.TabIndex = 11;
            this.lblTimeslot2.Text = "3:";
            // 
            // tbTimeslot2
            // 
            this.tbTimeslot2.Location = new System.Drawing.Point(29, 284);
            this.tbTimeslot2.Name = "tbTimeslot2";
            this.tbTimeslot2.ReadOnly = true;
            this.tbTimeslot2.Size = new System.Drawing.Size(264, 20);
            this.tbTimeslot2.TabIndex = 12;
            // 
            // ledBulb2
            // 
            this.ledBulb2.Location = new System.Drawing.Point(299, 284);
            this.ledBulb2.Name = "ledBulb2";
            this.ledBulb2.Size = new System.Drawing.Size(16, 20);
            this.ledBulb2.TabIndex = 13;
            // 
            // lblTimeslot3
            // 
            this.lblTimeslot3.Location = new System.Drawing.Point(8, 313);
            this.lblTimeslot3.Name = "lblTimeslot3";
            this.lblTimeslot3.Size = new System.Drawing.Size(16, 13);
            this.lblTimeslot3.TabIndex = 14;
            this.lblTimeslot3.Text = "4:";
            // 
            // tbTimeslot3
            // 
            this.tbTimeslot3.Location = new System.Drawing.Point(29, 310);
            this.tbTimeslot3.Name = "tbTimeslot3";
            this.tbTimeslot3.ReadOnly = true;
            this.tbTimeslot3.Size = new System.Drawing.Size(264, 20);
            this.tbTimeslot3.TabIndex = 15;
            // 
            // ledBulb3
            // 
            this.ledBulb3.Location = new System.Drawing.Point(299, 310);
            this.ledBulb3.Name = "ledBulb3";
            this.ledBulb3.Size = new System.Drawing.Size(16, 20);
            this.ledBulb3.TabIndex = 16;
            // 
            // btDeselectHeadstage
            // 
            this.btDeselectHeadstage.Location = new System.Drawing.Point(8, 340);
            this.btDeselectHeadstage.Name = "btDeselectHeadstage";
            this.btDeselectHeadstage.Size = new System.Drawing.Size(148, 23);
            this.btDeselectHeadstage.TabIndex = 17;
            this.btDeselectHeadstage.Text = "Deselect Selected Timeslot";
            this.btDeselectHeadstage.UseVisualStyleBackColor = true;
            this.btDeselectHeadstage.Click += new System.EventHandler(this.btDeselectHeadstage_Click);
            // 
            // btnLoadAssignedHeadstages
            // 
            this.btnLoadAssignedHeadstages.Location = new System.Drawing.Point(165, 340);
            this.btnLoadAssignedHeadstages.Name = "btnLoadAssignedHeadstages";
            this.btnLoadAssignedHeadstages.Size = new System.Drawing.Size(76, 23);
            this.btnLoadAssignedHeadstages.TabIndex = 18;
            this.btnLoadAssignedHeadstages.Text = "Load...";
            this.btnLoadAssignedHeadstages.UseVisualStyleBackColor = true;
            this.btnLoadAssignedHeadstages.Click += new System.EventHandler(this.btnLoadAssignedHeadstages_Click);
            // 
            // btnSaveAssignedHeadstages
            // 
            this.btnSaveAssignedHeadstages.Location = new System.Drawing.Point(246, 340);
            this.btnSaveAssignedHeadstages.Name = "btnSaveAssignedHeadstages";
            this.btnSaveAssignedHeadstages.Size = new System.Drawing.Size(76, 23);
            this.btnSaveAssignedHeadstages.TabIndex = 19;
            this.btnSaveAssignedHeadstages.Text = "Save...";
            this.btnSaveAssignedHeadstages.UseVisualStyleBackColor = true;
            this.btnSaveAssignedHeadstages.Click += new System.EventHandler(this.btnSaveAssignedHeadstages_Click);
            // 
            // btFirmwareUpdatePrep
            // 
            this.btFirmwareUpdatePrep.Location = new System.Drawing.Point(8, 372);
            this.btFirmwareUpdatePrep.Name = "btFirmwareUpdatePrep";
            this.btFirmwareUpdatePrep.Size = new System.Drawing.Size(231, 23);
            this.btFirmwareUpdatePrep.TabIndex = 20;
            this.btFirmwareUpdatePrep.Text = "HS Firmware Update Preparation...";
            this.btFirmwareUpdatePrep.UseVisualStyleBackColor = true;
            this.btFirmwareUpdatePrep.Click += new System.EventHandler(this.btFirmwareUpdatePrep_Click);
            // 
            // gbSelectedHeadstage
            // 
            this.gbSelectedHeadstage.Controls.Add(this.lbTimeSlot);
            this.gbSelectedHeadstage.Controls.Add(this.cbHSSelection);
            this.gbSelectedHeadstage.Controls.Add(this.label13);
            this.gbSelectedHeadstage.Controls.Add(this.tbSelectedHeadstageID);
            this.gbSelectedHeadstage.Controls.Add(this.label14);
            this.gbSelectedHeadstage.Controls.Add(this.tbSelectedHeadstageType);
            this.gbSelectedHeadstage.Controls.Add(this.label15);
            this.gbSelectedHeadstage.Controls.Add(this.tbSelectedHeadstageName);
            this.gbSelectedHeadstage.Controls.Add(this.label16);
            this.gbSelectedHeadstage.Controls.Add(this.tbSelectedHeadstageFirmware);
            this.gbSelectedHeadstage.Controls.Add(this.btHeadstageFirmwareUpdate);
            this.gbSelectedHeadstage.Controls.Add(this.label17);
            this.gbSelectedHeadstage.Controls.Add(this.lbSelectedHeadstageState);
            this.gbSelectedHeadstage.Controls.Add(this.lbSelectedHeadstageNotResponding);
            this.gbSelectedHeadstage.Controls.Add(this.label18);
            this.gbSelectedHeadstage.Controls.Add(this.tbBatteryCharge);
            this.gbSelectedHeadstage.Controls.Add(this.chExactBatterieChargeCondition);
            this.gbSelectedHeadstage.Controls.Add(this.btGetSelectedHeadstageState);
            this.gbSelectedHeadstage.Controls.Add(this.btStimulusParameters);
            this.gbSelectedHeadstage.Location = new System.Drawing.Point(350, 438);
            this.gbSelectedHeadstage.Name = "gbSelectedHeadstage";
            this.gbSelectedHeadstage.Size = new System.Drawing.Size(330, 270);
            this.gbSelectedHeadstage.TabIndex = 5;
            this.gbSelectedHeadstage.TabStop = false;
            this.gbSelectedHeadstage.Text = "Selected Headstage";
            // 
            // lbTimeSlot
            // 
            this.lbTimeSlot.Location = new System.Drawing.Point(8, 25);
            this.lbTimeSlot.Name = "lbTimeSlot";
            this.lbTimeSlot.Size = new System.Drawing.Size(78, 13);
            this.lbTimeSlot.TabIndex = 0;
            this.lbTimeSlot.Text = "Timeslot:";
            // 
            // cbHSSelection
            // 
            this.cbHSSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHSSelection.FormattingEnabled = true;
            this.cbHSSelection.Location = new System.Drawing.Point(91, 22);
            this.cbHSSelection.Name = "cbHSSelection";
            this.cbHSSelection.Size = new System.Drawing.Size(231, 21);
            this.cbHSSelection.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 53);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(78, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "ID:";
            // 
            // tbSelectedHeadstageID
            // 
            this.tbSelectedHeadstageID.Location = new System.Drawing.Point(91, 50);
            this.tbSelectedHeadstageID.Name = "tbSelectedHeadstageID";
            this.tbSelectedHeadstageID.ReadOnly = true;
            this.tbSelectedHeadstageID.Size = new System.Drawing.Size(231, 20);
            this.tbSelectedHeadstageID.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 79);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(78, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "Type:";
            // 
            // tbSelectedHeadstageType
            // 
            this.tbSelectedHeadstageType.Location = new System.Drawing.Point(91, 76);
            this.tbSelectedHeadstageType.Name = "tbSelectedHeadstageType";
            this.tbSelectedHeadstageType.ReadOnly = true;
            this.tbSelectedHeadstageType.Size = new System.Drawing.Size(231, 20);
            this.tbSelectedHeadstageType.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 105);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(78, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "Name:";
            // 
            // tbSelectedHeadstageName
            // 
            this.tbSelectedHeadstageName.Location = new System.Drawing.Point(91, 102);
            this.tbSelectedHeadstageName.Name = "tbSelectedHeadstageName";
            this.tbSelectedHeadstageName.ReadOnly = true;
            this.tbSelectedHeadstageName.Size = new System.Drawing.Size(231, 20);
            this.tbSelectedHeadstageName.TabIndex = 7;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 131);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(78, 13);
            this.label16.TabIndex = 8;
            this.label16.Text = "Firmware:";
            // 
            // tbSelectedHeadstageFirmware
            // 
            this.tbSelectedHeadstageFirmware.Location = new System.Drawing.Point(91, 128);
            this.tbSelectedHeadstageFirmware.Name = "tbSelectedHeadstageFirmware";
            this.tbSelectedHeadstageFirmware.ReadOnly = true;
            this.tbSelectedHeadstageFirmware.Size = new System.Drawing.Size(165, 20);
            this.tbSelectedHeadstageFirmware.TabIndex = 9;
            // 
            // btHeadstageFirmwareUpdate
            // 
            this.btHeadstageFirmwareUpdate.Location = new System.Drawing.Point(260, 127);
            this.btHeadstageFirmwareUpdate.Name = "btHeadstageFirmwareUpdate";
            this.btHeadstageFirmwareUpdate.Size = new System.Drawing.Size(62, 23);
            this.btHeadstageFirmwareUpdate.TabIndex = 10;
            this.btHeadstageFirmwareUpdate.Text = "Update";
            this.btHeadstageFirmwareUpdate.UseVisualStyleBackColor = true;
            this.btHeadstageFirmwareUpdate.Visible = false;
            this.btHeadstageFirmwareUpdate.Click += new System.EventHandler(this.btHeadstageFirmwareUpdate_Click);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 157);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 13);
            this.label17.TabIndex = 11;
            this.label17.Text = "State:";
            // 
            // lbSelectedHeadstageState
            // 
            this.lbSelectedHeadstageState.Location = new System.Drawing.Point(91, 157);
            this.lbSelectedHeadstageState.Name = "lbSelectedHeadstageState";
            this.lbSelectedHeadstageState.Size = new System.Drawing.Size(99, 13);
            this.lbSelectedHeadstageState.TabIndex = 12;
            this.lbSelectedHeadstageState.Text = "";
            // 
            // lbSelectedHeadstageNotResponding
            // 
            this.lbSelectedHeadstageNotResponding.ForeColor = System.Drawing.Color.Red;
            this.lbSelectedHeadstageNotResponding.Location = new System.Drawing.Point(91, 157);
            this.lbSelectedHeadstageNotResponding.Name = "lbSelectedHeadstageNotResponding";
            this.lbSelectedHeadstageNotResponding.Size = new System.Drawing.Size(124, 13);
            this.lbSelectedHeadstageNotResponding.TabIndex = 13;
            this.lbSelectedHeadstageNotResponding.Text = "Not responding";
            this.lbSelectedHeadstageNotResponding.Visible = false;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 183);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(78, 13);
            this.label18.TabIndex = 14;
            this.label18.Text = "Battery:";
            // 
            // tbBatteryCharge
            // 
            this.tbBatteryCharge.Location = new System.Drawing.Point(91, 180);
            this.tbBatteryCharge.Name = "tbBatteryCharge";
            this.tbBatteryCharge.ReadOnly = true;
            this.tbBatteryCharge.Size = new System.Drawing.Size(99, 20);
            this.tbBatteryCharge.TabIndex = 15;
            // 
            // chExactBatterieChargeCondition
            // 
            this.chExactBatterieChargeCondition.AutoSize = true;
            this.chExactBatterieChargeCondition.Location = new System.Drawing.Point(198, 181);
            this.chExactBatterieChargeCondition.Name = "chExactBatterieChargeCondition";
            this.chExactBatterieChargeCondition.Size = new System.Drawing.Size(124, 17);
            this.chExactBatterieChargeCondition.TabIndex = 16;
            this.chExactBatterieChargeCondition.Text = "Exact Charge";
            this.chExactBatterieChargeCondition.UseVisualStyleBackColor = true;
            this.chExactBatterieChargeCondition.CheckedChanged += new System.EventHandler(this.chExactBatterieChargeCondition_CheckedChanged);
            // 
            // btGetSelectedHeadstageState
            // 
            this.btGetSelectedHeadstageState.Location = new System.Drawing.Point(8, 210);
            this.btGetSelectedHeadstageState.Name = "btGetSelectedHeadstageState";
            this.btGetSelectedHeadstageState.Size = new System.Drawing.Size(99, 23);
            this.btGetSelectedHeadstageState.TabIndex = 17;
            this.btGetSelectedHeadstageState.Text = "Refresh";
            this.btGetSelectedHeadstageState.UseVisualStyleBackColor = true;
            this.btGetSelectedHeadstageState.Click += new System.EventHandler(this.btGetSelectedHeadstageState_Click);
            // 
            // btStimulusParameters
            // 
            this.btStimulusParameters.Location = new System.Drawing.Point(116, 210);
            this.btStimulusParameters.Name = "btStimulusParameters";
            this.btStimulusParameters.Size = new System.Drawing.Size(140, 23);
            this.btStimulusParameters.TabIndex = 18;
            this.btStimulusParameters.Text = "Stimulus Parameters...";
            this.btStimulusParameters.UseVisualStyleBackColor = true;
            this.btStimulusParameters.Visible = false;
            this.btStimulusParameters.Click += new System.EventHandler(this.btStimulusParameters_Click);
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.gbHighPass);
            this.gbFilter.Controls.Add(this.gbLinearisation);
            this.gbFilter.Controls.Add(this.lbNonDefaultFilter);
            this.gbFilter.Controls.Add(this.tbFilterProperty);
            this.gbFilter.Controls.Add(this.btReadFilterSettings);
            this.gbFilter.Location = new System.Drawing.Point(688, 12);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(330, 240);
            this.gbFilter.TabIndex = 6;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "Filter";
            // 
            // gbHighPass
            // 
            this.gbHighPass.Controls.Add(this.rb1Hz);
            this.gbHighPass.Controls.Add(this.rb01Hz);
            this.gbHighPass.Controls.Add(this.rb0Hz);
            this.gbHighPass.Location = new System.Drawing.Point(9, 18);
            this.gbHighPass.Name = "gbHighPass";
            this.gbHighPass.Size = new System.Drawing.Size(152, 90);
            this.gbHighPass.TabIndex = 0;
            this.gbHighPass.TabStop = false;
            this.gbHighPass.Text = "High Pass";
            // 
            // rb1Hz
            // 
            this.rb1Hz.AutoSize = true;
            this.rb1Hz.Location = new System.Drawing.Point(9, 18);
            this.rb1Hz.Name = "rb1Hz";
            this.rb1Hz.Size = new System.Drawing.Size(130, 17);
            this.rb1Hz.TabIndex = 0;
            this.rb1Hz.TabStop = true;
            this.rb1Hz.Text = "1 Hz";
            this.rb1Hz.UseVisualStyleBackColor = true;
            this.rb1Hz.CheckedChanged += new System.EventHandler(this.rbHz_CheckedChanged);
            // 
            // rb01Hz
            // 
            this.rb01Hz.AutoSize = true;
            this.rb01Hz.Location = new System.Drawing.Point(9, 41);
            this.rb01Hz.Name = "rb01Hz";
            this.rb01Hz.Size = new System.Drawing.Size(130, 17);
            this.rb01Hz.TabIndex = 1;
            this.rb01Hz.TabStop = true;
            this.rb01Hz.Text = "0.1 Hz";
            this.rb01Hz.UseVisualStyleBackColor = true;
            this.rb01Hz.CheckedChanged += new System.EventHandler(this.rbHz_CheckedChanged);
            // 
            // rb0Hz
            // 
            this.rb0Hz.AutoSize = true;
            this.rb0Hz.Location = new System.Drawing.Point(9, 64);
            this.rb0Hz.Name = "rb0Hz";
            this.rb0Hz.Size = new System.Drawing.Size(130, 17);
            this.rb0Hz.TabIndex = 2;
            this.rb0Hz.TabStop = true;
            this.rb0Hz.Text = "Off";
            this.rb0Hz.UseVisualStyleBackColor = true;
            this.rb0Hz.CheckedChanged += new System.EventHandler(this.rbHz_CheckedChanged);
            // 
            // gbLinearisation
            // 
            this.gbLinearisation.Controls.Add(this.rbLinearisationOn);
            this.gbLinearisation.Controls.Add(this.rbLinearisationOff);
            this.gbLinearisation.Location = new System.Drawing.Point(169, 18);
            this.gbLinearisation.Name = "gbLinearisation";
            this.gbLinearisation.Size = new System.Drawing.Size(152, 67);
            this.gbLinearisation.TabIndex = 1;
            this.gbLinearisation.TabStop = false;
            this.gbLinearisation.Text = "Linearisation";
            // 
            // rbLinearisationOn
            // 
            this.rbLinearisationOn.AutoSize = true;
            this.rbLinearisationOn.Location = new System.Drawing.Point(9, 18);
            this.rbLinearisationOn.Name = "rbLinearisationOn";
            this.rbLinearisationOn.Size = new System.Drawing.Size(130, 17);
            this.rbLinearisationOn.TabIndex = 0;
            this.rbLinearisationOn.TabStop = true;
            this.rbLinearisationOn.Text = "On";
            this.rbLinearisationOn.UseVisualStyleBackColor = true;
            this.rbLinearisationOn.CheckedChanged += new System.EventHandler(this.rbLinearisation_CheckedChanged);
            // 
            // rbLinearisationOff
            // 
            this.rbLinearisationOff.AutoSize = true;
            this.rbLinearisationOff.Location = new System.Drawing.Point(9, 41);
            this.rbLinearisationOff.Name = "rbLinearisationOff";
            this.rbLinearisationOff.Size = new System.Drawing.Size(130, 17);
            this.rbLinearisationOff.TabIndex = 1;
            this.rbLinearisationOff.TabStop = true;
            this.rbLinearisationOff.Text = "Off";
            this.rbLinearisationOff.UseVisualStyleBackColor = true;
            this.rbLinearisationOff.CheckedChanged += new System.EventHandler(this.rbLinearisation_CheckedChanged);
            // 
            // lbNonDefaultFilter
            // 
            this.lbNonDefaultFilter.ForeColor = System.Drawing.Color.Red;
            this.lbNonDefaultFilter.Location = new System.Drawing.Point(169, 91);
            this.lbNonDefaultFilter.Name = "lbNonDefaultFilter";
            this.lbNonDefaultFilter.Size = new System.Drawing.Size(152, 13);
            this.lbNonDefaultFilter.TabIndex = 2;
            this.lbNonDefaultFilter.Text = "Non default filter settings";
            this.lbNonDefaultFilter.Visible = false;
            // 
            // tbFilterProperty
            // 
            this.tbFilterProperty.Location = new System.Drawing.Point(9, 114);
            this.tbFilterProperty.Multiline = true;
            this.tbFilterProperty.Name = "tbFilterProperty";
            this.tbFilterProperty.ReadOnly = true;
            this.tbFilterProperty.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFilterProperty.Size = new System.Drawing.Size(313, 88);
            this.tbFilterProperty.TabIndex = 3;
            // 
            // btReadFilterSettings
            // 
            this.btReadFilterSettings.Location = new System.Drawing.Point(9, 208);
            this.btReadFilterSettings.Name = "btReadFilterSettings";
            this.btReadFilterSettings.Size = new System.Drawing.Size(104, 23);
            this.btReadFilterSettings.TabIndex = 4;
            this.btReadFilterSettings.Text = "Read Filter";
            this.btReadFilterSettings.UseVisualStyleBackColor = true;
            this.btReadFilterSettings.Click += new System.EventHandler(this.btReadFilterSettings_Click);
            // 
            // gbHeadstageSettings
            // 
            this.gbHeadstageSettings.Controls.Add(this.btEnableIRReset);
            this.gbHeadstageSettings.Controls.Add(this.tbIRResetState);
            this.gbHeadstageSettings.Controls.Add(this.label19);
            this.gbHeadstageSettings.Controls.Add(this.cbTXPower);
            this.gbHeadstageSettings.Controls.Add(this.btGetTXPower);
            this.gbHeadstageSettings.Controls.Add(this.lbNonDefaultTXPower);
            this.gbHeadstageSettings.Controls.Add(this.label20);
            this.gbHeadstageSettings.Controls.Add(this.tbUserDefinedName);
            this.gbHeadstageSettings.Controls.Add(this.btReadUserDefinedName);
            this.gbHeadstageSettings.Controls.Add(this.btWriteUserDefinedName);
            this.gbHeadstageSettings.Controls.Add(this.btGetClockCorrection);
            this.gbHeadstageSettings.Controls.Add(this.tbClockCorrection);
            this.gbHeadstageSettings.Controls.Add(this.label21);
            this.gbHeadstageSettings.Controls.Add(this.tbHeadstageTypeNumber);
            this.gbHeadstageSettings.Controls.Add(this.tbHeadstageTypeString);
            this.gbHeadstageSettings.Controls.Add(this.btShowHSTypeDlg);
            this.gbHeadstageSettings.Controls.Add(this.label22);
            this.gbHeadstageSettings.Controls.Add(this.tbNbOfChannels);
            this.gbHeadstageSettings.Controls.Add(this.btSetChannels);
            this.gbHeadstageSettings.Controls.Add(this.label23);
            this.gbHeadstageSettings.Controls.Add(this.tbInitialShift);
            this.gbHeadstageSettings.Controls.Add(this.btSetInitialShift);
            this.gbHeadstageSettings.Controls.Add(this.label24);
            this.gbHeadstageSettings.Controls.Add(this.cbAccelSelection);
            this.gbHeadstageSettings.Controls.Add(this.btEnableAccel);
            this.gbHeadstageSettings.Controls.Add(this.btAudioOut);
            this.gbHeadstageSettings.Location = new System.Drawing.Point(688, 258);
            this.gbHeadstageSettings.Name = "gbHeadstageSettings";
            this.gbHeadstageSettings.Size = new System.Drawing.Size(330, 330);
            this.gbHeadstageSettings.TabIndex = 7;
            this.gbHeadstageSettings.TabStop = false;
            this.gbHeadstageSettings.Text = "Headstage Settings";
            // 
            // btEnableIRReset
            // 
            this.btEnableIRReset.Location = new System.Drawing.Point(9, 18);
            this.btEnableIRReset.Name = "btEnableIRReset";
            this.btEnableIRReset.Size = new System.Drawing.Size(104, 23);
            this.btEnableIRReset.TabIndex = 0;
            this.btEnableIRReset.Text = "Enable IR Reset";
            this.btEnableIRReset.UseVisualStyleBackColor = true;
            this.btEnableIRReset.Click += new System.EventHandler(this.btEnableIRReset_Click);
            // 
            // tbIRResetState
            // 
            this.tbIRResetState.Location = new System.Drawing.Point(122, 19);
            this.tbIRResetState.Name = "tbIRResetState";
            this.tbIRResetState.ReadOnly = true;
            this.tbIRResetState.Size = new System.Drawing.Size(104, 20);
            this.tbIRResetState.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(9, 53);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(82, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "TX Power:";
            // 
            // cbTXPower
            // 
            this.cbTXPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTXPower.FormattingEnabled = true;
            this.cbTXPower.Items.AddRange(new object[] {
            "Step 0 (default)",
            "Step 1",
            "Step 2",
            "Step 3",
            "Step 4",
            "Step 5",
            "Step 6",
            "Step 7"});
            this.cbTXPower.Location = new System.Drawing.Point(96, 50);
            this.cbTXPower.Name = "cbTXPower";
            this.cbTXPower.Size = new System.Drawing.Size(130, 21);
            this.cbTXPower.TabIndex = 3;
            this.cbTXPower.SelectedIndexChanged += new System.EventHandler(this.cbTXPower_SelectedIndexChanged);
            // 
            // btGetTXPower
            // 
            this.btGetTXPower.Location = new System.Drawing.Point(230, 49);
            this.btGetTXPower.Name = "btGetTXPower";
            this.btGetTXPower.Size = new System.Drawing.Size(91, 23);
            this.btGetTXPower.TabIndex = 4;
            this.btGetTXPower.Text = "Read";
            this.btGetTXPower.UseVisualStyleBackColor = true;
            this.btGetTXPower.Click += new System.EventHandler(this.btGetTXPower_Click);
            // 
            // lbNonDefaultTXPower
            // 
            this.lbNonDefaultTXPower.ForeColor = System.Drawing.Color.Red;
            this.lbNonDefaultTXPower.Location = new System.Drawing.Point(96, 76);
            this.lbNonDefaultTXPower.Name = "lbNonDefaultTXPower";
            this.lbNonDefaultTXPower.Size = new System.Drawing.Size(130, 13);
            this.lbNonDefaultTXPower.TabIndex = 5;
            this.lbNonDefaultTXPower.Text = "Non default TX power";
            this.lbNonDefaultTXPower.Visible = false;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(9, 97);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(82, 13);
            this.label20.TabIndex = 6;
            this.label20.Text = "User Name:";
            // 
            // tbUserDefinedName
            // 
            this.tbUserDefinedName.Location = new System.Drawing.Point(96, 94);
            this.tbUserDefinedName.Name = "tbUserDefinedName";
            this.tbUserDefinedName.Size = new System.Drawing.Size(130, 20);
            this.tbUserDefinedName.TabIndex = 7;
            // 
            // btReadUserDefinedName
            // 
            this.btReadUserDefinedName.Location = new System.Drawing.Point(230, 93);
            this.btReadUserDefinedName.Name = "btReadUserDefinedName";
            this.btReadUserDefinedName.Size = new System.Drawing.Size(43, 23);
            this.btReadUserDefinedName.TabIndex = 8;
            this.btReadUserDefinedName.Text = "Read";
            this.btReadUserDefinedName.UseVisualStyleBackColor = true;
            this.btReadUserDefinedName.Click += new System.EventHandler(this.btReadUserDefinedName_Click);
            // 
            // btWriteUserDefinedName
            // 
            this.btWriteUserDefinedName.Location = new System.Drawing.Point(278, 93);
            this.btWriteUserDefinedName.Name = "btWriteUserDefinedName";
            this.btWriteUserDefinedName.Size = new System.Drawing.Size(43, 23);
            this.btWriteUserDefinedName.TabIndex = 9;
            this.btWriteUserDefinedName.Text = "Write";
            this.btWriteUserDefinedName.UseVisualStyleBackColor = true;
            this.btWriteUserDefinedName.Click += new System.EventHandler(this.btWriteUserDefinedName_Click);
            // 
            // btGetClockCorrection
            // 
            this.btGetClockCorrection.Location = new System.Drawing.Point(9, 121);
            this.btGetClockCorrection.Name = "btGetClockCorrection";
            this.btGetClockCorrection.Size = new System.Drawing.Size(82, 23);
            this.btGetClockCorrection.TabIndex = 10;
            this.btGetClockCorrection.Text = "Clock Corr.";
            this.btGetClockCorrection.UseVisualStyleBackColor = true;
            this.btGetClockCorrection.Click += new System.EventHandler(this.btGetClockCorrection_Click);
            // 
            // tbClockCorrection
            // 
            this.tbClockCorrection.Location = new System.Drawing.Point(96, 122);
            this.tbClockCorrection.Name = "tbClockCorrection";
            this.tbClockCorrection.ReadOnly = true;
            this.tbClockCorrection.Size = new System.Drawing.Size(226, 20);
            this.tbClockCorrection.TabIndex = 11;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(9, 153);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(82, 13);
            this.label21.TabIndex = 12;
            this.label21.Text = "Type Code (hex):";
            // 
            // tbHeadstageTypeNumber
            // 
            this.tbHeadstageTypeNumber.Location = new System.Drawing.Point(96, 150);
            this.tbHeadstageTypeNumber.Name = "tbHeadstageTypeNumber";
            this.tbHeadstageTypeNumber.Size = new System.Drawing.Size(43, 20);
            this.tbHeadstageTypeNumber.TabIndex = 13;
            // 
            // tbHeadstageTypeString
            // 
            this.tbHeadstageTypeString.Location = new System.Drawing.Point(143, 150);
            this.tbHeadstageTypeString.Name = "tbHeadstageTypeString";
            this.tbHeadstageTypeString.ReadOnly = true;
            this.tbHeadstageTypeString.Size = new System.Drawing.Size(130, 20);
            this.tbHeadstageTypeString.TabIndex = 14;
            // 
            // btShowHSTypeDlg
            // 
            this.btShowHSTypeDlg.Location = new System.Drawing.Point(278, 149);
            this.btShowHSTypeDlg.Name = "btShowHSTypeDlg";
            this.btShowHSTypeDlg.Size = new System.Drawing.Size(43, 23);
            this.btShowHSTypeDlg.TabIndex = 15;
            this.btShowHSTypeDlg.Text = "...";
            this.btShowHSTypeDlg.UseVisualStyleBackColor = true;
            this.btShowHSTypeDlg.Click += new System.EventHandler(this.btShowHSTypeDlg_Click);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(9, 181);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(82, 13);
            this.label22.TabIndex = 16;
            this.label22.Text = "Channels:";
            // 
            // tbNbOfChannels
            // 
            this.tbNbOfChannels.Location = new System.Drawing.Point(96, 178);
            this.tbNbOfChannels.Name = "tbNbOfChannels";
            this.tbNbOfChannels.Size = new System.Drawing.Size(43, 20);
            this.tbNbOfChannels.TabIndex = 17;
            // 
            // btSetChannels
            // 
            this.btSetChannels.Location = new System.Drawing.Point(143, 177);
            this.btSetChannels.Name = "btSetChannels";
            this.btSetChannels.Size = new System.Drawing.Size(82, 23);
            this.btSetChannels.TabIndex = 18;
            this.btSetChannels.Text = "Set Channels";
            this.btSetChannels.UseVisualStyleBackColor = true;
            this.btSetChannels.Click += new System.EventHandler(this.btSetChannels_Click);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(9, 209);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(82, 13);
            this.label23.TabIndex = 19;
            this.label23.Text = "Initial Shift:";
            // 
            // tbInitialShift
            // 
            this.tbInitialShift.Location = new System.Drawing.Point(96, 206);
            this.tbInitialShift.Name = "tbInitialShift";
            this.tbInitialShift.Size = new System.Drawing.Size(43, 20);
            this.tbInitialShift.TabIndex = 20;
            // 
            // btSetInitialShift
            // 
            this.btSetInitialShift.Location = new System.Drawing.Point(143, 205);
            this.btSetInitialShift.Name = "btSetInitialShift";
            this.btSetInitialShift.Size = new System.Drawing.Size(82, 23);
            this.btSetInitialShift.TabIndex = 21;
            this.btSetInitialShift.Text = "Set Shift";
            this.btSetInitialShift.UseVisualStyleBackColor = true;
            this.btSetInitialShift.Click += new System.EventHandler(this.btSetInitialShift_Click);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(9, 237);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(82, 13);
            this.label24.TabIndex = 22;
            this.label24.Text = "Accel/Gyro:";
            // 
            // cbAccelSelection
            // 
            this.cbAccelSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccelSelection.FormattingEnabled = true;
            this.cbAccelSelection.Items.AddRange(new object[] {
            "General Accel/Gyro"});
            this.cbAccelSelection.Location = new System.Drawing.Point(96, 234);
            this.cbAccelSelection.Name = "cbAccelSelection";
            this.cbAccelSelection.Size = new System.Drawing.Size(130, 21);
            this.cbAccelSelection.TabIndex = 23;
            // 
            // btEnableAccel
            // 
            this.btEnableAccel.Location = new System.Drawing.Point(230, 233);
            this.btEnableAccel.Name = "btEnableAccel";
            this.btEnableAccel.Size = new System.Drawing.Size(91, 23);
            this.btEnableAccel.TabIndex = 24;
            this.btEnableAccel.Text = "Enable Accel";
            this.btEnableAccel.UseVisualStyleBackColor = true;
            this.btEnableAccel.Click += new System.EventHandler(this.btEnableAccel_Click);
            // 
            // btAudioOut
            // 
            this.btAudioOut.Location = new System.Drawing.Point(9, 264);
            this.btAudioOut.Name = "btAudioOut";
            this.btAudioOut.Size = new System.Drawing.Size(104, 23);
            this.btAudioOut.TabIndex = 25;
            this.btAudioOut.Text = "Audio Out...";
            this.btAudioOut.UseVisualStyleBackColor = true;
            this.btAudioOut.Click += new System.EventHandler(this.btAudioOut_Click);
            // 
            // gbDacOffset
            // 
            this.gbDacOffset.Controls.Add(this.label25);
            this.gbDacOffset.Controls.Add(this.tbDacZero);
            this.gbDacOffset.Controls.Add(this.label26);
            this.gbDacOffset.Controls.Add(this.tbDacOffset1);
            this.gbDacOffset.Controls.Add(this.label27);
            this.gbDacOffset.Controls.Add(this.tbDacOffset2);
            this.gbDacOffset.Controls.Add(this.label28);
            this.gbDacOffset.Controls.Add(this.tbDACCalib1);
            this.gbDacOffset.Controls.Add(this.label29);
            this.gbDacOffset.Controls.Add(this.tbDACCalib2);
            this.gbDacOffset.Controls.Add(this.btSetDacOffset);
            this.gbDacOffset.Controls.Add(this.btGetDacOffset);
            this.gbDacOffset.Location = new System.Drawing.Point(688, 594);
            this.gbDacOffset.Name = "gbDacOffset";
            this.gbDacOffset.Size = new System.Drawing.Size(330, 135);
            this.gbDacOffset.TabIndex = 8;
            this.gbDacOffset.TabStop = false;
            this.gbDacOffset.Text = "DAC Offset and Calibration";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(9, 23);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(52, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Zero:";
            // 
            // tbDacZero
            // 
            this.tbDacZero.Location = new System.Drawing.Point(65, 20);
            this.tbDacZero.Name = "tbDacZero";
            this.tbDacZero.Size = new System.Drawing.Size(69, 20);
            this.tbDacZero.TabIndex = 1;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(9, 49);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(52, 13);
            this.label26.TabIndex = 2;
            this.label26.Text = "Offset 1:";
            // 
            // tbDacOffset1
            // 
            this.tbDacOffset1.Location = new System.Drawing.Point(65, 46);
            this.tbDacOffset1.Name = "tbDacOffset1";
            this.tbDacOffset1.Size = new System.Drawing.Size(69, 20);
            this.tbDacOffset1.TabIndex = 3;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(9, 75);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(52, 13);
            this.label27.TabIndex = 4;
            this.label27.Text = "Offset 2:";
            // 
            // tbDacOffset2
            // 
            this.tbDacOffset2.Location = new System.Drawing.Point(65, 72);
            this.tbDacOffset2.Name = "tbDacOffset2";
            this.tbDacOffset2.Size = new System.Drawing.Size(69, 20);
            this.tbDacOffset2.TabIndex = 5;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(148, 49);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(52, 13);
            this.label28.TabIndex = 6;
            this.label28.Text = "Calib 1:";
            // 
            // tbDACCalib1
            // 
            this.tbDACCalib1.Location = new System.Drawing.Point(204, 46);
            this.tbDACCalib1.Name = "tbDACCalib1";
            this.tbDACCalib1.Size = new System.Drawing.Size(69, 20);
            this.tbDACCalib1.TabIndex = 7;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(148, 75);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(52, 13);
            this.label29.TabIndex = 8;
            this.label29.Text = "Calib 2:";
            // 
            // tbDACCalib2
            // 
            this.tbDACCalib2.Location = new System.Drawing.Point(204, 72);
            this.tbDACCalib2.Name = "tbDACCalib2";
            this.tbDACCalib2.Size = new System.Drawing.Size(69, 20);
            this.tbDACCalib2.TabIndex = 9;
            // 
            // btSetDacOffset
            // 
            this.btSetDacOffset.Location = new System.Drawing.Point(9, 100);
            this.btSetDacOffset.Name = "btSetDacOffset";
            this.btSetDacOffset.Size = new System.Drawing.Size(82, 23);
            this.btSetDacOffset.TabIndex = 10;
            this.btSetDacOffset.Text = "Write";
            this.btSetDacOffset.UseVisualStyleBackColor = true;
            this.btSetDacOffset.Click += new System.EventHandler(this.btSetDacOffset_Click);
            // 
            // btGetDacOffset
            // 
            this.btGetDacOffset.Location = new System.Drawing.Point(96, 100);
            this.btGetDacOffset.Name = "btGetDacOffset";
            this.btGetDacOffset.Size = new System.Drawing.Size(82, 23);
            this.btGetDacOffset.TabIndex = 11;
            this.btGetDacOffset.Text = "Read";
            this.btGetDacOffset.UseVisualStyleBackColor = true;
            this.btGetDacOffset.Click += new System.EventHandler(this.btGetDacOffset_Click);
            // 
            // gbLeds
            // 
            this.gbLeds.Controls.Add(this.label30);
            this.gbLeds.Controls.Add(this.cbBlueLed);
            this.gbLeds.Controls.Add(this.cbBlueLedIntern);
            this.gbLeds.Controls.Add(this.cbBlueLedExtern);
            this.gbLeds.Controls.Add(this.label31);
            this.gbLeds.Controls.Add(this.cbRedLed);
            this.gbLeds.Controls.Add(this.cbRedLedIntern);
            this.gbLeds.Controls.Add(this.cbRedLedExtern);
            this.gbLeds.Controls.Add(this.btReadLeds);
            this.gbLeds.Location = new System.Drawing.Point(688, 735);
            this.gbLeds.Name = "gbLeds";
            this.gbLeds.Size = new System.Drawing.Size(330, 105);
            this.gbLeds.TabIndex = 9;
            this.gbLeds.TabStop = false;
            this.gbLeds.Text = "LEDs";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(9, 23);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(35, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Blue:";
            // 
            // cbBlueLed
            // 
            this.cbBlueLed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBlueLed.FormattingEnabled = true;
            this.cbBlueLed.Items.AddRange(new object[] {
            "Off",
            "On",
            "Blink Slow",
            "Blink Fast"});
            this.cbBlueLed.Location = new System.Drawing.Point(48, 20);
            this.cbBlueLed.Name = "cbBlueLed";
            this.cbBlueLed.Size = new System.Drawing.Size(104, 21);
            this.cbBlueLed.TabIndex = 1;
            this.cbBlueLed.SelectedIndexChanged += new System.EventHandler(this.cbLed_CheckedChanged);
            // 
            // cbBlueLedIntern
            // 
            this.cbBlueLedIntern.AutoSize = true;
            this.cbBlueLedIntern.Location = new System.Drawing.Point(161, 22);
            this.cbBlueLedIntern.Name = "cbBlueLedIntern";
            this.cbBlueLedIntern.Size = new System.Drawing.Size(69, 17);
            this.cbBlueLedIntern.TabIndex = 2;
            this.cbBlueLedIntern.Text = "Intern";
            this.cbBlueLedIntern.UseVisualStyleBackColor = true;
            this.cbBlueLedIntern.CheckedChanged += new System.EventHandler(this.cbLed_CheckedChanged);
            // 
            // cbBlueLedExtern
            // 
            this.cbBlueLedExtern.AutoSize = true;
            this.cbBlueLedExtern.Location = new System.Drawing.Point(234, 22);
            this.cbBlueLedExtern.Name = "cbBlueLedExtern";
            this.cbBlueLedExtern.Size = new System.Drawing.Size(69, 17);
            this.cbBlueLedExtern.TabIndex = 3;
            this.cbBlueLedExtern.Text = "Extern";
            this.cbBlueLedExtern.UseVisualStyleBackColor = true;
            this.cbBlueLedExtern.CheckedChanged += new System.EventHandler(this.cbLed_CheckedChanged);
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(9, 51);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(35, 13);
            this.label31.TabIndex = 4;
            this.label31.Text = "Red:";
            // 
            // cbRedLed
            // 
            this.cbRedLed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRedLed.FormattingEnabled = true;
            this.cbRedLed.Items.AddRange(new object[] {
            "Off",
            "On",
            "Blink Slow",
            "Blink Fast"});
            this.cbRedLed.Location = new System.Drawing.Point(48, 48);
            this.cbRedLed.Name = "cbRedLed";
            this.cbRedLed.Size = new System.Drawing.Size(104, 21);
            this.cbRedLed.TabIndex = 5;
            this.cbRedLed.SelectedIndexChanged += new System.EventHandler(this.cbLed_CheckedChanged);
            // 
            // cbRedLedIntern
            // 
            this.cbRedLedIntern.AutoSize = true;
            this.cbRedLedIntern.Location = new System.Drawing.Point(161, 50);
            this.cbRedLedIntern.Name = "cbRedLedIntern";
            this.cbRedLedIntern.Size = new System.Drawing.Size(69, 17);
            this.cbRedLedIntern.TabIndex = 6;
            this.cbRedLedIntern.Text = "Intern";
            this.cbRedLedIntern.UseVisualStyleBackColor = true;
            this.cbRedLedIntern.CheckedChanged += new System.EventHandler(this.cbLed_CheckedChanged);
            // 
            // cbRedLedExtern
            // 
            this.cbRedLedExtern.AutoSize = true;
            this.cbRedLedExtern.Location = new System.Drawing.Point(234, 50);
            this.cbRedLedExtern.Name = "cbRedLedExtern";
            this.cbRedLedExtern.Size = new System.Drawing.Size(69, 17);
            this.cbRedLedExtern.TabIndex = 7;
            this.cbRedLedExtern.Text = "Extern";
            this.cbRedLedExtern.UseVisualStyleBackColor = true;
            this.cbRedLedExtern.CheckedChanged += new System.EventHandler(this.cbLed_CheckedChanged);
            // 
            // btReadLeds
            // 
            this.btReadLeds.Location = new System.Drawing.Point(48, 75);
            this.btReadLeds.Name = "btReadLeds";
            this.btReadLeds.Size = new System.Drawing.Size(104, 23);
            this.btReadLeds.TabIndex = 8;
            this.btReadLeds.Text = "Read LEDs";
            this.btReadLeds.UseVisualStyleBackColor = true;
            this.btReadLeds.Click += new System.EventHandler(this.btReadLeds_Click);
            // 
            // gbStimulation
            // 
            this.gbStimulation.Controls.Add(this.label32);
            this.gbStimulation.Controls.Add(this.cbStimPattern);
            this.gbStimulation.Controls.Add(this.label33);
            this.gbStimulation.Controls.Add(this.tbStimTime);
            this.gbStimulation.Controls.Add(this.label34);
            this.gbStimulation.Controls.Add(this.tbOtherTime);
            this.gbStimulation.Controls.Add(this.label35);
            this.gbStimulation.Controls.Add(this.tbDAC);
            this.gbStimulation.Controls.Add(this.cbLED1);
            this.gbStimulation.Controls.Add(this.cbLED2);
            this.gbStimulation.Controls.Add(this.cbGlobalRepeat);
            this.gbStimulation.Controls.Add(this.btWriteStimulation);
            this.gbStimulation.Controls.Add(this.btStartStim);
            this.gbStimulation.Controls.Add(this.btStopStim);
            this.gbStimulation.Controls.Add(this.btClearStimulationData);
            this.gbStimulation.Controls.Add(this.btGetTriggerState);
            this.gbStimulation.Controls.Add(this.tbTriggerState);
            this.gbStimulation.Controls.Add(this.btDigitalTriggerSetup);
            this.gbStimulation.Controls.Add(this.tbPollStatusOrAddress);
            this.gbStimulation.Controls.Add(this.label36);
            this.gbStimulation.Location = new System.Drawing.Point(1026, 12);
            this.gbStimulation.Name = "gbStimulation";
            this.gbStimulation.Size = new System.Drawing.Size(330, 255);
            this.gbStimulation.TabIndex = 10;
            this.gbStimulation.TabStop = false;
            this.gbStimulation.Text = "Stimulation";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(9, 25);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(82, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Pattern:";
            // 
            // cbStimPattern
            // 
            this.cbStimPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStimPattern.FormattingEnabled = true;
            this.cbStimPattern.Items.AddRange(new object[] {
            "Single Phase",
            "Bi Phase",
            "Bi Phase loops",
            "Boost Only",
            "Bi Phase Switch Test",
            "Bi Phase Switch Time"});
            this.cbStimPattern.Location = new System.Drawing.Point(96, 22);
            this.cbStimPattern.Name = "cbStimPattern";
            this.cbStimPattern.Size = new System.Drawing.Size(226, 21);
            this.cbStimPattern.TabIndex = 1;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(9, 53);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(82, 13);
            this.label33.TabIndex = 2;
            this.label33.Text = "Stim Time:";
            // 
            // tbStimTime
            // 
            this.tbStimTime.Location = new System.Drawing.Point(96, 50);
            this.tbStimTime.Name = "tbStimTime";
            this.tbStimTime.Size = new System.Drawing.Size(69, 20);
            this.tbStimTime.TabIndex = 3;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(174, 53);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(61, 13);
            this.label34.TabIndex = 4;
            this.label34.Text = "Other Time:";
            // 
            // tbOtherTime
            // 
            this.tbOtherTime.Location = new System.Drawing.Point(239, 50);
            this.tbOtherTime.Name = "tbOtherTime";
            this.tbOtherTime.Size = new System.Drawing.Size(82, 20);
            this.tbOtherTime.TabIndex = 5;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(9, 79);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(82, 13);
            this.label35.TabIndex = 6;
            this.label35.Text = "DAC:";
            // 
            // tbDAC
            // 
            this.tbDAC.Location = new System.Drawing.Point(96, 76);
            this.tbDAC.Name = "tbDAC";
            this.tbDAC.Size = new System.Drawing.Size(69, 20);
            this.tbDAC.TabIndex = 7;
            // 
            // cbLED1
            // 
            this.cbLED1.AutoSize = true;
            this.cbLED1.Location = new System.Drawing.Point(9, 104);
            this.cbLED1.Name = "cbLED1";
            this.cbLED1.Size = new System.Drawing.Size(61, 17);
            this.cbLED1.TabIndex = 8;
            this.cbLED1.Text = "LED1";
            this.cbLED1.UseVisualStyleBackColor = true;
            // 
            // cbLED2
            // 
            this.cbLED2.AutoSize = true;
            this.cbLED2.Location = new System.Drawing.Point(74, 104);
            this.cbLED2.Name = "cbLED2";
            this.cbLED2.Size = new System.Drawing.Size(61, 17);
            this.cbLED2.TabIndex = 9;
            this.cbLED2.Text = "LED2";
            this.cbLED2.UseVisualStyleBackColor = true;
            // 
            // cbGlobalRepeat
            // 
            this.cbGlobalRepeat.AutoSize = true;
            this.cbGlobalRepeat.Location = new System.Drawing.Point(139, 104);
            this.cbGlobalRepeat.Name = "cbGlobalRepeat";
            this.cbGlobalRepeat.Size = new System.Drawing.Size(104, 17);
            this.cbGlobalRepeat.TabIndex = 10;
            this.cbGlobalRepeat.Text = "Global Repeat";
            this.cbGlobalRepeat.UseVisualStyleBackColor = true;
            // 
            // btWriteStimulation
            // 
            this.btWriteStimulation.Location = new System.Drawing.Point(9, 130);
            this.btWriteStimulation.Name = "btWriteStimulation";
            this.btWriteStimulation.Size = new System.Drawing.Size(74, 23);
            this.btWriteStimulation.TabIndex = 11;
            this.btWriteStimulation.Text = "Write";
            this.btWriteStimulation.UseVisualStyleBackColor = true;
            this.btWriteStimulation.Click += new System.EventHandler(this.btWriteStimulation_Click);
            // 
            // btStartStim
            // 
            this.btStartStim.Location = new System.Drawing.Point(87, 130);
            this.btStartStim.Name = "btStartStim";
            this.btStartStim.Size = new System.Drawing.Size(74, 23);
            this.btStartStim.TabIndex = 12;
            this.btStartStim.Text = "Start";
            this.btStartStim.UseVisualStyleBackColor = true;
            this.btStartStim.Click += new System.EventHandler(this.btStartStim_Click);
            // 
            // btStopStim
            // 
            this.btStopStim.Location = new System.Drawing.Point(165, 130);
            this.btStopStim.Name = "btStopStim";
            this.btStopStim.Size = new System.Drawing.Size(74, 23);
            this.btStopStim.TabIndex = 13;
            this.btStopStim.Text = "Stop";
            this.btStopStim.UseVisualStyleBackColor = true;
            this.btStopStim.Click += new System.EventHandler(this.btStopStim_Click);
            // 
            // btClearStimulationData
            // 
            this.btClearStimulationData.Location = new System.Drawing.Point(243, 130);
            this.btClearStimulationData.Name = "btClearStimulationData";
            this.btClearStimulationData.Size = new System.Drawing.Size(78, 23);
            this.btClearStimulationData.TabIndex = 14;
            this.btClearStimulationData.Text = "Clear";
            this.btClearStimulationData.UseVisualStyleBackColor = true;
            this.btClearStimulationData.Click += new System.EventHandler(this.btClearStimulationData_Click);
            // 
            // btGetTriggerState
            // 
            this.btGetTriggerState.Location = new System.Drawing.Point(9, 162);
            this.btGetTriggerState.Name = "btGetTriggerState";
            this.btGetTriggerState.Size = new System.Drawing.Size(113, 23);
            this.btGetTriggerState.TabIndex = 15;
            this.btGetTriggerState.Text = "Trigger State";
            this.btGetTriggerState.UseVisualStyleBackColor = true;
            this.btGetTriggerState.Click += new System.EventHandler(this.btGetTriggerState_Click);
            // 
            // tbTriggerState
            // 
            this.tbTriggerState.Location = new System.Drawing.Point(126, 163);
            this.tbTriggerState.Name = "tbTriggerState";
            this.tbTriggerState.ReadOnly = true;
            this.tbTriggerState.Size = new System.Drawing.Size(195, 20);
            this.tbTriggerState.TabIndex = 16;
            // 
            // btDigitalTriggerSetup
            // 
            this.btDigitalTriggerSetup.Location = new System.Drawing.Point(9, 194);
            this.btDigitalTriggerSetup.Name = "btDigitalTriggerSetup";
            this.btDigitalTriggerSetup.Size = new System.Drawing.Size(113, 23);
            this.btDigitalTriggerSetup.TabIndex = 17;
            this.btDigitalTriggerSetup.Text = "Digital Trigger Setup";
            this.btDigitalTriggerSetup.UseVisualStyleBackColor = true;
            this.btDigitalTriggerSetup.Click += new System.EventHandler(this.btDigitalTriggerSetup_Click);
            // 
            // tbPollStatusOrAddress
            // 
            this.tbPollStatusOrAddress.Location = new System.Drawing.Point(126, 195);
            this.tbPollStatusOrAddress.Name = "tbPollStatusOrAddress";
            this.tbPollStatusOrAddress.Size = new System.Drawing.Size(195, 20);
            this.tbPollStatusOrAddress.TabIndex = 18;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(126, 221);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(195, 13);
            this.label36.TabIndex = 19;
            this.label36.Text = "(poll status / register address, hex)";
            // 
            // gbDiagnostics
            // 
            this.gbDiagnostics.Controls.Add(this.btReadCalibRegIF);
            this.gbDiagnostics.Controls.Add(this.btReadCalibRegHS);
            this.gbDiagnostics.Controls.Add(this.btHSFPGADump);
            this.gbDiagnostics.Controls.Add(this.btAcquisitionGroups);
            this.gbDiagnostics.Controls.Add(this.btChannelTest);
            this.gbDiagnostics.Controls.Add(this.btBlockRead);
            this.gbDiagnostics.Controls.Add(this.btReadRegister);
            this.gbDiagnostics.Controls.Add(this.tbRegisterValue);
            this.gbDiagnostics.Controls.Add(this.btFilterUnity);
            this.gbDiagnostics.Controls.Add(this.btFilterLowpass);
            this.gbDiagnostics.Controls.Add(this.btSetReg92FFTo0);
            this.gbDiagnostics.Controls.Add(this.btSetReg92FFTo3);
            this.gbDiagnostics.Controls.Add(this.btSetReg9F13To1);
            this.gbDiagnostics.Controls.Add(this.btSetReg9F12To1);
            this.gbDiagnostics.Controls.Add(this.btStatePollLoop);
            this.gbDiagnostics.Controls.Add(this.tbDiagnostics);
            this.gbDiagnostics.Location = new System.Drawing.Point(1026, 273);
            this.gbDiagnostics.Name = "gbDiagnostics";
            this.gbDiagnostics.Size = new System.Drawing.Size(330, 567);
            this.gbDiagnostics.TabIndex = 11;
            this.gbDiagnostics.TabStop = false;
            this.gbDiagnostics.Text = "Diagnostics";
            // 
            // btReadCalibRegIF
            // 
            this.btReadCalibRegIF.Location = new System.Drawing.Point(9, 20);
            this.btReadCalibRegIF.Name = "btReadCalibRegIF";
            this.btReadCalibRegIF.Size = new System.Drawing.Size(100, 23);
            this.btReadCalibRegIF.TabIndex = 0;
            this.btReadCalibRegIF.Text = "Calib Regs IF";
            this.btReadCalibRegIF.UseVisualStyleBackColor = true;
            this.btReadCalibRegIF.Click += new System.EventHandler(this.btReadCalibRegIF_Click);
            // 
            // btReadCalibRegHS
            // 
            this.btReadCalibRegHS.Location = new System.Drawing.Point(113, 20);
            this.btReadCalibRegHS.Name = "btReadCalibRegHS";
            this.btReadCalibRegHS.Size = new System.Drawing.Size(100, 23);
            this.btReadCalibRegHS.TabIndex = 1;
            this.btReadCalibRegHS.Text = "Calib Regs HS";
            this.btReadCalibRegHS.UseVisualStyleBackColor = true;
            this.btReadCalibRegHS.Click += new System.EventHandler(this.btReadCalibRegHS_Click);
            // 
            // btHSFPGADump
            // 
            this.btHSFPGADump.Location = new System.Drawing.Point(217, 20);
            this.btHSFPGADump.Name = "btHSFPGADump";
            this.btHSFPGADump.Size = new System.Drawing.Size(104, 23);
            this.btHSFPGADump.TabIndex = 2;
            this.btHSFPGADump.Text = "HS FPGA Dump";
            this.btHSFPGADump.UseVisualStyleBackColor = true;
            this.btHSFPGADump.Click += new System.EventHandler(this.btHSFPGADump_Click);
            // 
            // btAcquisitionGroups
            // 
            this.btAcquisitionGroups.Location = new System.Drawing.Point(9, 48);
            this.btAcquisitionGroups.Name = "btAcquisitionGroups";
            this.btAcquisitionGroups.Size = new System.Drawing.Size(100, 23);
            this.btAcquisitionGroups.TabIndex = 3;
            this.btAcquisitionGroups.Text = "Acq. Groups";
            this.btAcquisitionGroups.UseVisualStyleBackColor = true;
            this.btAcquisitionGroups.Click += new System.EventHandler(this.btAcquisitionGroups_Click);
            // 
            // btChannelTest
            // 
            this.btChannelTest.Location = new System.Drawing.Point(113, 48);
            this.btChannelTest.Name = "btChannelTest";
            this.btChannelTest.Size = new System.Drawing.Size(100, 23);
            this.btChannelTest.TabIndex = 4;
            this.btChannelTest.Text = "Channel Test";
            this.btChannelTest.UseVisualStyleBackColor = true;
            this.btChannelTest.Click += new System.EventHandler(this.btChannelTest_Click);
            // 
            // btBlockRead
            // 
            this.btBlockRead.Location = new System.Drawing.Point(217, 48);
            this.btBlockRead.Name = "btBlockRead";
            this.btBlockRead.Size = new System.Drawing.Size(104, 23);
            this.btBlockRead.TabIndex = 5;
            this.btBlockRead.Text = "Block Read";
            this.btBlockRead.UseVisualStyleBackColor = true;
            this.btBlockRead.Click += new System.EventHandler(this.btBlockRead_Click);
            // 
            // btReadRegister
            // 
            this.btReadRegister.Location = new System.Drawing.Point(9, 76);
            this.btReadRegister.Name = "btReadRegister";
            this.btReadRegister.Size = new System.Drawing.Size(100, 23);
            this.btReadRegister.TabIndex = 6;
            this.btReadRegister.Text = "Read Register";
            this.btReadRegister.UseVisualStyleBackColor = true;
            this.btReadRegister.Click += new System.EventHandler(this.btReadRegister_Click);
            // 
            // tbRegisterValue
            // 
            this.tbRegisterValue.Location = new System.Drawing.Point(113, 77);
            this.tbRegisterValue.Name = "tbRegisterValue";
            this.tbRegisterValue.ReadOnly = true;
            this.tbRegisterValue.Size = new System.Drawing.Size(100, 20);
            this.tbRegisterValue.TabIndex = 7;
            // 
            // btFilterUnity
            // 
            this.btFilterUnity.Location = new System.Drawing.Point(217, 76);
            this.btFilterUnity.Name = "btFilterUnity";
            this.btFilterUnity.Size = new System.Drawing.Size(104, 23);
            this.btFilterUnity.TabIndex = 8;
            this.btFilterUnity.Text = "Filter Unity";
            this.btFilterUnity.UseVisualStyleBackColor = true;
            this.btFilterUnity.Click += new System.EventHandler(this.btFilterUnity_Click);
            // 
            // btFilterLowpass
            // 
            this.btFilterLowpass.Location = new System.Drawing.Point(9, 104);
            this.btFilterLowpass.Name = "btFilterLowpass";
            this.btFilterLowpass.Size = new System.Drawing.Size(100, 23);
            this.btFilterLowpass.TabIndex = 9;
            this.btFilterLowpass.Text = "Filter Lowpass";
            this.btFilterLowpass.UseVisualStyleBackColor = true;
            this.btFilterLowpass.Click += new System.EventHandler(this.btFilterLowpass_Click);
            // 
            // btSetReg92FFTo0
            // 
            this.btSetReg92FFTo0.Location = new System.Drawing.Point(113, 104);
            this.btSetReg92FFTo0.Name = "btSetReg92FFTo0";
            this.btSetReg92FFTo0.Size = new System.Drawing.Size(100, 23);
            this.btSetReg92FFTo0.TabIndex = 10;
            this.btSetReg92FFTo0.Text = "0x92FF = 0";
            this.btSetReg92FFTo0.UseVisualStyleBackColor = true;
            this.btSetReg92FFTo0.Click += new System.EventHandler(this.btSetReg92FFTo0_Click);
            // 
            // btSetReg92FFTo3
            // 
            this.btSetReg92FFTo3.Location = new System.Drawing.Point(217, 104);
            this.btSetReg92FFTo3.Name = "btSetReg92FFTo3";
            this.btSetReg92FFTo3.Size = new System.Drawing.Size(104, 23);
            this.btSetReg92FFTo3.TabIndex = 11;
            this.btSetReg92FFTo3.Text = "0x92FF = 3";
            this.btSetReg92FFTo3.UseVisualStyleBackColor = true;
            this.btSetReg92FFTo3.Click += new System.EventHandler(this.btSetReg92FFTo3_Click);
            // 
            // btSetReg9F13To1
            // 
            this.btSetReg9F13To1.Location = new System.Drawing.Point(9, 132);
            this.btSetReg9F13To1.Name = "btSetReg9F13To1";
            this.btSetReg9F13To1.Size = new System.Drawing.Size(100, 23);
            this.btSetReg9F13To1.TabIndex = 12;
            this.btSetReg9F13To1.Text = "0x9F13 = 1";
            this.btSetReg9F13To1.UseVisualStyleBackColor = true;
            this.btSetReg9F13To1.Click += new System.EventHandler(this.btSetReg9F13To1_Click);
            // 
            // btSetReg9F12To1
            // 
            this.btSetReg9F12To1.Location = new System.Drawing.Point(113, 132);
            this.btSetReg9F12To1.Name = "btSetReg9F12To1";
            this.btSetReg9F12To1.Size = new System.Drawing.Size(100, 23);
            this.btSetReg9F12To1.TabIndex = 13;
            this.btSetReg9F12To1.Text = "0x9F12 = 1";
            this.btSetReg9F12To1.UseVisualStyleBackColor = true;
            this.btSetReg9F12To1.Click += new System.EventHandler(this.btSetReg9F12To1_Click);
            // 
            // btStatePollLoop
            // 
            this.btStatePollLoop.Location = new System.Drawing.Point(217, 132);
            this.btStatePollLoop.Name = "btStatePollLoop";
            this.btStatePollLoop.Size = new System.Drawing.Size(104, 23);
            this.btStatePollLoop.TabIndex = 14;
            this.btStatePollLoop.Text = "State Poll Loop";
            this.btStatePollLoop.UseVisualStyleBackColor = true;
            this.btStatePollLoop.Click += new System.EventHandler(this.btStatePollLoop_Click);
            // 
            // tbDiagnostics
            // 
            this.tbDiagnostics.Location = new System.Drawing.Point(9, 162);
            this.tbDiagnostics.Multiline = true;
            this.tbDiagnostics.Name = "tbDiagnostics";
            this.tbDiagnostics.ReadOnly = true;
            this.tbDiagnostics.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbDiagnostics.Size = new System.Drawing.Size(313, 395);
            this.tbDiagnostics.TabIndex = 15;
            this.tbDiagnostics.WordWrap = false;
            // 
            // assignContextMenu
            // 
            this.assignContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.assignHeadstageToolStripMenuItem});
            this.assignContextMenu.Name = "assignContextMenu";
            this.assignContextMenu.Size = new System.Drawing.Size(210, 26);
            // 
            // assignHeadstageToolStripMenuItem
            // 
            this.assignHeadstageToolStripMenuItem.Name = "assignHeadstageToolStripMenuItem";
            this.assignHeadstageToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.assignHeadstageToolStripMenuItem.Text = "Assign selected Headstage";
            this.assignHeadstageToolStripMenuItem.Click += new System.EventHandler(this.assignHeadstageToolStripMenuItem_Click);
            // 
            // unassignContextMenu
            // 
            this.unassignContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unassignHeadstageToolStripMenuItem});
            this.unassignContextMenu.Name = "unassignContextMenu";
            this.unassignContextMenu.Size = new System.Drawing.Size(210, 26);
            // 
            // unassignHeadstageToolStripMenuItem
            // 
            this.unassignHeadstageToolStripMenuItem.Name = "unassignHeadstageToolStripMenuItem";
            this.unassignHeadstageToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.unassignHeadstageToolStripMenuItem.Text = "Unassign Headstage";
            this.unassignHeadstageToolStripMenuItem.Click += new System.EventHandler(this.unassignHeadstageToolStripMenuItem_Click);
            // 
            // timerPoll
            // 
            this.timerPoll.Enabled = true;
            this.timerPoll.Interval = 1000;
            this.timerPoll.Tick += new System.EventHandler(this.timerPoll_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1368, 852);
            this.Controls.Add(this.gbDiagnostics);
            this.Controls.Add(this.gbStimulation);
            this.Controls.Add(this.gbLeds);
            this.Controls.Add(this.gbDacOffset);
            this.Controls.Add(this.gbHeadstageSettings);
            this.Controls.Add(this.gbFilter);
            this.Controls.Add(this.gbSelectedHeadstage);
            this.Controls.Add(this.gbHeadstages);
            this.Controls.Add(this.gbDigitalMultiplexer);
            this.Controls.Add(this.gbAnalogOut);
            this.Controls.Add(this.gbReceiver);
            this.Controls.Add(this.gbInterfaceBoard);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "W2100 Configuration";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.gbInterfaceBoard.ResumeLayout(false);
            this.gbInterfaceBoard.PerformLayout();
            this.gbReceiver.ResumeLayout(false);
            this.gbReceiver.PerformLayout();
            this.gbAnalogOut.ResumeLayout(false);
            this.gbAnalogOut.PerformLayout();
            this.gbDigitalMultiplexer.ResumeLayout(false);
            this.gbDigitalMultiplexer.PerformLayout();
            this.gbHeadstages.ResumeLayout(false);
            this.gbHeadstages.PerformLayout();
            this.gbSelectedHeadstage.ResumeLayout(false);
            this.gbSelectedHeadstage.PerformLayout();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            this.gbHighPass.ResumeLayout(false);
            this.gbHighPass.PerformLayout();
            this.gbLinearisation.ResumeLayout(false);
            this.gbLinearisation.PerformLayout();
            this.gbHeadstageSettings.ResumeLayout(false);
            this.gbHeadstageSettings.PerformLayout();
            this.gbDacOffset.ResumeLayout(false);
            this.gbDacOffset.PerformLayout();
            this.gbLeds.ResumeLayout(false);
            this.gbLeds.PerformLayout();
            this.gbStimulation.ResumeLayout(false);
            this.gbStimulation.PerformLayout();
            this.gbDiagnostics.ResumeLayout(false);
            this.gbDiagnostics.PerformLayout();
            this.assignContextMenu.ResumeLayout(false);
            this.unassignContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbInterfaceBoard;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbDevices;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbUSBSpeed;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbIFBType;
        private System.Windows.Forms.Button btGetReceiverID;
        private System.Windows.Forms.TextBox tbReceiverID;
        private System.Windows.Forms.Button btFirmwareUpdateBaseHardware;
        private System.Windows.Forms.Button btCheckForUpdates;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.GroupBox gbReceiver;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbChannel;
        private System.Windows.Forms.Button btReadFrequency;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbFrequency1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbFrequency2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbDefaultFrequency;
        private System.Windows.Forms.Button btReadDefaultFrequency;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbSampleRate;
        private System.Windows.Forms.CheckBox cbMultiHeadstageMode;
        private System.Windows.Forms.Button btSamplingOn;
        private System.Windows.Forms.Button btSamplingOff;
        private System.Windows.Forms.GroupBox gbAnalogOut;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbAnalogOutRange;
        private System.Windows.Forms.Button btAnalogOutOptions;
        private System.Windows.Forms.GroupBox gbDigitalMultiplexer;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbDigitalChannel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbDigitalSource;
        private System.Windows.Forms.Button btDigitalMultiplexer;
        private System.Windows.Forms.GroupBox gbHeadstages;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ListBox lbDeviceList;
        private System.Windows.Forms.Button btSelectHeadstage;
        private System.Windows.Forms.Button btnDeselectAllHeadstages;
        private System.Windows.Forms.Label lblTimeslotHeader;
        private System.Windows.Forms.Label lblTimeslot0;
        private System.Windows.Forms.TextBox tbTimeslot0;
        private LedLib2.LedBulb ledBulb0;
        private System.Windows.Forms.Label lblTimeslot1;
        private System.Windows.Forms.TextBox tbTimeslot1;
        private LedLib2.LedBulb ledBulb1;
        private System.Windows.Forms.Label lblTimeslot2;
        private System.Windows.Forms.TextBox tbTimeslot2;
        private LedLib2.LedBulb ledBulb2;
        private System.Windows.Forms.Label lblTimeslot3;
        private System.Windows.Forms.TextBox tbTimeslot3;
        private LedLib2.LedBulb ledBulb3;
        private System.Windows.Forms.Button btDeselectHeadstage;
        private System.Windows.Forms.Button btnLoadAssignedHeadstages;
        private System.Windows.Forms.Button btnSaveAssignedHeadstages;
        private System.Windows.Forms.Button btFirmwareUpdatePrep;
        private System.Windows.Forms.GroupBox gbSelectedHeadstage;
        private System.Windows.Forms.Label lbTimeSlot;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbSelectedHeadstageID;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbSelectedHeadstageType;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbSelectedHeadstageName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbSelectedHeadstageFirmware;
        private System.Windows.Forms.Button btHeadstageFirmwareUpdate;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lbSelectedHeadstageState;
        private System.Windows.Forms.Label lbSelectedHeadstageNotResponding;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tbBatteryCharge;
        private System.Windows.Forms.CheckBox chExactBatterieChargeCondition;
        private System.Windows.Forms.Button btGetSelectedHeadstageState;
        private System.Windows.Forms.Button btStimulusParameters;
        private System.Windows.Forms.GroupBox gbFilter;
        private System.Windows.Forms.GroupBox gbHighPass;
        private System.Windows.Forms.RadioButton rb1Hz;
        private System.Windows.Forms.RadioButton rb01Hz;
        private System.Windows.Forms.RadioButton rb0Hz;
        private System.Windows.Forms.GroupBox gbLinearisation;
        private System.Windows.Forms.RadioButton rbLinearisationOn;
        private System.Windows.Forms.RadioButton rbLinearisationOff;
        private System.Windows.Forms.Label lbNonDefaultFilter;
        private System.Windows.Forms.TextBox tbFilterProperty;
        private System.Windows.Forms.Button btReadFilterSettings;
        private System.Windows.Forms.GroupBox gbHeadstageSettings;
        private System.Windows.Forms.Button btEnableIRReset;
        private System.Windows.Forms.TextBox tbIRResetState;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cbTXPower;
        private System.Windows.Forms.Button btGetTXPower;
        private System.Windows.Forms.Label lbNonDefaultTXPower;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbUserDefinedName;
        private System.Windows.Forms.Button btReadUserDefinedName;
        private System.Windows.Forms.Button btWriteUserDefinedName;
        private System.Windows.Forms.Button btGetClockCorrection;
        private System.Windows.Forms.TextBox tbClockCorrection;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tbHeadstageTypeNumber;
        private System.Windows.Forms.TextBox tbHeadstageTypeString;
        private System.Windows.Forms.Button btShowHSTypeDlg;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbNbOfChannels;
        private System.Windows.Forms.Button btSetChannels;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbInitialShift;
        private System.Windows.Forms.Button btSetInitialShift;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cbAccelSelection;
        private System.Windows.Forms.Button btEnableAccel;
        private System.Windows.Forms.Button btAudioOut;
        private System.Windows.Forms.GroupBox gbDacOffset;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox tbDacZero;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox tbDacOffset1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tbDacOffset2;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox tbDACCalib1;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tbDACCalib2;
        private System.Windows.Forms.Button btSetDacOffset;
        private System.Windows.Forms.Button btGetDacOffset;
        private System.Windows.Forms.GroupBox gbLeds;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox cbBlueLed;
        private System.Windows.Forms.CheckBox cbBlueLedIntern;
        private System.Windows.Forms.CheckBox cbBlueLedExtern;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cbRedLed;
        private System.Windows.Forms.CheckBox cbRedLedIntern;
        private System.Windows.Forms.CheckBox cbRedLedExtern;
        private System.Windows.Forms.Button btReadLeds;
        private System.Windows.Forms.GroupBox gbStimulation;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cbStimPattern;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox tbStimTime;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox tbOtherTime;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox tbDAC;
        private System.Windows.Forms.CheckBox cbLED1;
        private System.Windows.Forms.CheckBox cbLED2;
        private System.Windows.Forms.CheckBox cbGlobalRepeat;
        private System.Windows.Forms.Button btWriteStimulation;
        private System.Windows.Forms.Button btStartStim;
        private System.Windows.Forms.Button btStopStim;
        private System.Windows.Forms.Button btClearStimulationData;
        private System.Windows.Forms.Button btGetTriggerState;
        private System.Windows.Forms.TextBox tbTriggerState;
        private System.Windows.Forms.Button btDigitalTriggerSetup;
        private System.Windows.Forms.TextBox tbPollStatusOrAddress;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.GroupBox gbDiagnostics;
        private System.Windows.Forms.Button btReadCalibRegIF;
        private System.Windows.Forms.Button btReadCalibRegHS;
        private System.Windows.Forms.Button btHSFPGADump;
        private System.Windows.Forms.Button btAcquisitionGroups;
        private System.Windows.Forms.Button btChannelTest;
        private System.Windows.Forms.Button btBlockRead;
        private System.Windows.Forms.Button btReadRegister;
        private System.Windows.Forms.TextBox tbRegisterValue;
        private System.Windows.Forms.Button btFilterUnity;
        private System.Windows.Forms.Button btFilterLowpass;
        private System.Windows.Forms.Button btSetReg92FFTo0;
        private System.Windows.Forms.Button btSetReg92FFTo3;
        private System.Windows.Forms.Button btSetReg9F13To1;
        private System.Windows.Forms.Button btSetReg9F12To1;
        private System.Windows.Forms.Button btStatePollLoop;
        private System.Windows.Forms.TextBox tbDiagnostics;
        private System.Windows.Forms.ContextMenuStrip assignContextMenu;
        private System.Windows.Forms.ToolStripMenuItem assignHeadstageToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip unassignContextMenu;
        private System.Windows.Forms.ToolStripMenuItem unassignHeadstageToolStripMenuItem;
        private System.Windows.Forms.Timer timerPoll;
    }
}
