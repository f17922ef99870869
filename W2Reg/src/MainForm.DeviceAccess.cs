using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Branelor.Usb;
using Branelor.UsbUpdateNetDll;

namespace W2Reg
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The working frequency in MHz is this offset plus half the frequency register value.
        /// </summary>
        const uint RF_FREQUENCY_OFFSET = 2400;

        private TextBox[] tbTimeslot;
        private Label[] lblTimeslot;
        private LedLib2.LedBulb[] ledBulb;

        private string last_error_message = string.Empty;
        private CBranelorUsbListEntryNet SelectedDevice;
        private List<HeadstageIDTypeObject> SelectedHeadstages;
        private uint numberOfAvailableTimeslots = 1;
        private ushort lastHeadstageID;
        private int lastState;
        private Color FirmwareCheckColor = SystemColors.Window;
        private BranelorUsbUpdateTools.FirmwareHSUpdateNeededEnum FirmwareCheckNeeded;
        private string FirmwareCheckString = string.Empty;
        private string FirmwarePath;
        private CMeaUSBDeviceNet dev_loop;
        private CW2100_StimulatorFunctionNet stg_loop;
        private bool InFirmwareUpdate;
        private bool ReadBatteryUpdateNeeded = true;
        private bool ReadFirmwareVersionNeeded = true;
        private bool LedInRead;
        private bool UserMode;
        private bool changeChanelIndex;
        private bool stim_running;
        private bool updatedigitalsource;

        public MainForm()
        {
            InitializeComponent();
            tbTimeslot = new TextBox[] { tbTimeslot0, tbTimeslot1, tbTimeslot2, tbTimeslot3 };
            lblTimeslot = new Label[] { lblTimeslot0, lblTimeslot1, lblTimeslot2, lblTimeslot3 };
            ledBulb = new LedLib2.LedBulb[] { ledBulb0, ledBulb1, ledBulb2, ledBulb3 };
            foreach (TextBox tb in tbTimeslot)
            {
                // Without an edit menu of their own, the timeslots show the assign/unassign menus.
                tb.ContextMenu = null;
            }
            SelectedHeadstages = new List<HeadstageIDTypeObject>();
            dev_loop = new CMeaUSBDeviceNet();
            for (int i = 0; i < 4; i++)
            {
                cbHSSelection.Items.Add(new HsSelectionItem(i + 1));
            }
            cbHSSelection.SelectedIndex = 0;
            // The 0x500 registers hold source IDs, which are used as list indices.
            for (uint id = 0; id < 224; id++)
            {
                cbDigitalChannel.Items.Add(new DigitalChannel(id));
            }
            for (uint id = 0; id < 320; id++)
            {
                cbDigitalSource.Items.Add(new DigitalSource(id));
            }
        }

        internal bool SendDevice(DeviceFunction1 function, bool showerrormessages = true)
        {
            return SendDevice(new CDeviceFunctionHelp { function1 = function }, showerrormessages);
        }

        internal bool SendDevice(DeviceFunction2 function, bool showerrormessages = true)
        {
            return SendDevice(new CDeviceFunctionHelp { function2 = function }, showerrormessages);
        }

        internal bool SendDevice(DeviceFunction3 function, bool showerrormessages = true)
        {
            return SendDevice(new CDeviceFunctionHelp { function3 = function }, showerrormessages);
        }

        /// <summary>
        /// Connects to SelectedDevice for one call. Only CUsbExceptionNet is caught; its text is
        /// kept in last_error_message.
        /// </summary>
        private bool SendDevice(CDeviceFunctionHelp help, bool showerrormessages)
        {
            bool success = false;
            CMeaUSBDeviceNet device = new CMeaUSBDeviceNet();
            uint status = device.Connect(SelectedDevice);
            if (status != 0)
            {
                last_error_message = CBranelorUsbNet.GetErrorText(status);
                if (showerrormessages) MessageBox.Show(last_error_message);
                return false;
            }
            try
            {
                CW2100_FunctionNet func = new CW2100_FunctionNet(device);
                if (help.function1 != null) help.function1(device);
                if (help.function2 != null) help.function2(device, func);
                if (help.function3 != null) help.function3(func);
                success = true;
            }
            catch (CUsbExceptionNet exc)
            {
                last_error_message = exc.Message;
                if (showerrormessages) MessageBox.Show("Error: " + String.Format("{0:X}", exc.Status) + " " + exc.Message);
            }
            finally
            {
                device.Disconnect();
            }
            return success;
        }

        /// <summary>
        /// Lists the boards, keeps the chosen one (or the first) and reads everything the window
        /// shows from it.
        /// </summary>
        private void Rescan()
        {
            string chosen = cbDevices.SelectedItem != null ? cbDevices.SelectedItem.ToString() : null;
            CBranelorUsbListNet list = new CBranelorUsbListNet();
            cbDevices.Items.Clear();
            SelectedDevice = null;
            for (int i = 0; i < list.Count; i++)
            {
                CBranelorUsbListEntryNet entry = list.GetUsbListEntry(i);
                cbDevices.Items.Add(entry);
                if (SelectedDevice == null || entry.ToString() == chosen)
                {
                    SelectedDevice = entry;
                }
            }
            cbDevices.SelectedItem = SelectedDevice;
            ReadUsbSpeed();
            ReadIFBType();
            IsAnalogOutReceiver();
            ReadAnalogOutRange();
            ReadMultiHeadstageMode();
            ReadFrequency();
            ReadDefaultFrequency();
            UpdateHeadstageLists();
            ReadSampleRates();
            GetSelectedHeadstageState();
            if (SelectedDevice != null)
            {
                ShowFirmwareUpdateBaseHardware(ifneeded: true);
            }
        }

        /// <summary>
        /// Lists the headstages in range and selects those of SelectedHeadstages still listed.
        /// </summary>
        private void GetDeviceList()
        {
            HeadStageIDType[] hs_list = new HeadStageIDType[0];
            bool success = SendDevice((device, func) =>
            {
                hs_list = func.GetAvailableHeadstages(30);
            }, false);
            lbDeviceList.Items.Clear();
            if (!success)
            {
                lbDeviceList.Items.Add(last_error_message);
                return;
            }
            Array.Sort(hs_list);
            foreach (HeadStageIDType idtype in hs_list)
            {
                lbDeviceList.Items.Add(new HeadstageIDTypeObject(idtype));
            }
            SelectedHeadstages.RemoveAll(idobj => !lbDeviceList.Items.Contains(idobj));
            foreach (HeadstageIDTypeObject idobj in SelectedHeadstages)
            {
                lbDeviceList.SelectedItems.Add(idobj);
            }
        }

        /// <summary>
        /// Writes the frequency pair of the channel in cbChannel: 12 times the channel, and 112
        /// more.
        /// </summary>
        private void SetReceiverFrequency()
        {
            uint channel = (uint)cbChannel.SelectedIndex;
            SendDevice((device) =>
            {
                uint usb_port = GetUSBPort(device);
                device.WriteRegister(0x9285 + usb_port * 0x4000, channel * 12);
                device.WriteRegister(0x9485 + usb_port * 0x4000, 112 + channel * 12);
            });
        }

        private void ReadSampleRates()
        {
            int sampleRate = 0;
            if (SendDevice((device) =>
            {
                sampleRate = device.GetSamplerate(0);
            }, false))
            {
                int index = cbSampleRate.Items.IndexOf(sampleRate.ToString());
                if (index >= 0)
                {
                    cbSampleRate.SelectedIndex = index;
                }
            }
        }

        private void ReadIRResetState()
        {
            uint state = 0;
            if (SendDevice((device) =>
            {
                state = device.ReadRegisterTimeSlot(0x9391 + 0x4000 * GetUSBPort(device), cbHSSelection.SelectedIndex);
            }, false))
            {
                tbIRResetState.Text = (state != 0 ? "enabled" : "disabled");
            }
            else
            {
                tbIRResetState.Text = "";
            }
        }

        /// <summary>
        /// Writes a register of the headstage in the slot chosen in cbHSSelection; reg is given
        /// without the USB port offset.
        /// </summary>
        private void WriteUnlockFlashEepromRegister(CBranelorUsbNet device, uint reg, uint value)
        {
            device.WriteRegisterTimeSlot(reg + 0x4000 * GetUSBPort(device), value, cbHSSelection.SelectedIndex);
        }

        private void ChangeUnlockFlashEepromRegisterOnDifference(CBranelorUsbNet device, uint reg, uint value)
        {
            if (device.ReadRegisterTimeSlot(reg + 0x4000 * GetUSBPort(device), cbHSSelection.SelectedIndex) != value)
            {
                WriteUnlockFlashEepromRegister(device, reg, value);
            }
        }

        /// <summary>
        /// Gives a dialog the colours of the main window.
        /// </summary>
        internal static void ColorChange(Form f)
        {
            f.BackColor = SystemColors.Control;
            f.ForeColor = SystemColors.ControlText;
        }

        private string GetVersionString()
        {
            return typeof(MainForm).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The appSettings entry SoftwareInfoUrl, when not empty, replaces the URL of the
        /// software info file.
        /// </summary>
        private string GetSoftwareInfoUrl(string url)
        {
            string setting = ConfigurationManager.AppSettings["SoftwareInfoUrl"];
            return string.IsNullOrEmpty(setting) ? url : setting;
        }

        private void OnDownloadUpdateFinished(object sender, Branelor.WebUpdate.Dialog.FileDownloadFinishedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(e.FileName);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("The update " + e.FileName + " could not be started:\r\n" + ex.Message, "Update");
            }
        }

        private void assignHeadstageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int timeSlot = (int)assignContextMenu.SourceControl.Tag;
            HeadstageIDTypeObject idobj = lbDeviceList.SelectedItem as HeadstageIDTypeObject;
            if (idobj == null)
            {
                MessageBox.Show("No Headstage selected");
                return;
            }
            SendDevice((device, func) =>
            {
                func.SelectHeadstage(idobj.IdType.Entry, timeSlot);
            });
            UpdateHeadstageLists();
            ReadHeadstageParameters();
        }

        private void unassignHeadstageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int timeSlot = (int)unassignContextMenu.SourceControl.Tag;
            SendDevice(delegate (CW2100_FunctionNet func)
            {
                func.DeselectHeadstage(timeSlot);
            });
            UpdateHeadstageLists();
            ReadHeadstageParameters();
        }

        /// <summary>
        /// Polls the selected headstage while a board is selected and no firmware update runs;
        /// stopped meanwhile, so message boxes shown by the poll do not stack up.
        /// </summary>
        private void timerPoll_Tick(object sender, EventArgs e)
        {
            if (SelectedDevice == null || InFirmwareUpdate)
            {
                return;
            }
            timerPoll.Stop();
            GetSelectedHeadstages(false);
            GetSelectedHeadstageState();
            if (ReadBatteryUpdateNeeded)
            {
                ReadBatteryCharge();
                ReadBatteryUpdateNeeded = false;
            }
            timerPoll.Start();
        }

        /// <summary>
        /// The charge is read in tenths of a percent; without the exact option it is shown in
        /// steps of 10 %.
        /// </summary>
        private void ReadBatteryCharge()
        {
            uint charge = 0;
            if (SendDevice((device) =>
            {
                charge = device.ReadRegisterTimeSlot(0x93D0 + 0x4000 * GetUSBPort(device), cbHSSelection.SelectedIndex);
            }, false))
            {
                tbBatteryCharge.Text = chExactBatterieChargeCondition.Checked
                    ? (charge / 10.0).ToString("0.0") + " %"
                    : ((charge + 50) / 100 * 10).ToString() + " %";
            }
            else
            {
                tbBatteryCharge.Text = "";
            }
        }

        private void btChannelTest_Click(object sender, EventArgs e)
        {
            SendDevice(RunChannelTest);
        }
    }
}
