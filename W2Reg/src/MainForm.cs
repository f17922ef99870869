/*
 * Drives the main window's headstage, receiver and interface board controls. Hardware access in
 * these handlers goes through SendDevice with a delegate that gets the USB device, the function
 * object, or both. Values read inside the delegate are either written to controls directly or
 * copied to captured locals and applied after SendDevice's boolean result reports success.
 * Receiver registers are addressed per USB port by adding port × 0x4000 to a base address.
 * Timeslots with headstage ID 0xFFFF are empty, and fields such as lastHeadstageID, lastState and
 * the Read…Needed flags carry state between polls of GetSelectedHeadstageState.
 */
using Branelor.Usb;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using Branelor.UsbUpdateNetDll;
using System.Linq;
using System.Globalization;
using System.Threading;
namespace W2Reg
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Writes 1 to register 0x9391 through WriteUnlockFlashEepromRegister, then calls
        /// ReadIRResetState so the display shows what the device now holds.
        /// </summary>
        private void btEnableIRReset_Click(object sender, EventArgs e)
        {
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                WriteUnlockFlashEepromRegister(device, 0x9391, 1);
            });
            ReadIRResetState();
        }

        /// <summary>
        /// Writes 0 to register 0x0110. btSamplingOn_Click writes 1 to the same register, so the
        /// two buttons switch one register between these two values.
        /// </summary>
        private void btSamplingOff_Click(object sender, EventArgs e)
        {
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                device.WriteRegister(0x0110, 0);
            });
        }

        private void btSamplingOn_Click(object sender, EventArgs e)
        {
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                device.WriteRegister(0x0110, 1);
            });
        }

        /// <summary>
        /// Clicking an item toggles it in the list box. The stored selection then follows the list
        /// box selection.
        /// </summary>
        private void lbDeviceList_Click(object sender, EventArgs e)
        {
            // This list collects the new selection: the stored items that the list box still has
            // selected, in their stored order, then the newly selected items.
            List<Branelor.Usb.HeadstageIDTypeObject> newSelection = new List<Branelor.Usb.HeadstageIDTypeObject>();

            // The first pass keeps stored items that are still selected in the list box, in their
            // stored order, so the oldest stays at the front for the four-item cap below.
            foreach (Branelor.Usb.HeadstageIDTypeObject i in SelectedHeadstages)
            {
                if (lbDeviceList.SelectedItems.Contains(i))
                {
                    newSelection.Add(i);
                }
            }

            // The second pass appends items the user has newly selected. The exact type check
            // skips entries of any other type, including subclasses, so only HeadstageIDTypeObject
            // items reach SelectedHeadstages.
            foreach (object idt in lbDeviceList.SelectedItems)
            {
                if (idt.GetType() == typeof(Branelor.Usb.HeadstageIDTypeObject))
                {
                    Branelor.Usb.HeadstageIDTypeObject idtype = (Branelor.Usb.HeadstageIDTypeObject)idt;
                    if (!SelectedHeadstages.Contains(idtype))
                    {
                        newSelection.Add(idtype);
                    }
                }
            }

            SelectedHeadstages.Clear();
            // Rebuild the selection. In multi-headstage mode at most four are kept and the oldest
            // is dropped first. Otherwise every add clears the list, so only the last item of the
            // new selection survives.
            foreach (Branelor.Usb.HeadstageIDTypeObject idt in newSelection)
            {
                if (cbMultiHeadstageMode.Checked)
                {
                    if (SelectedHeadstages.Count >= 4)
                    {
                        SelectedHeadstages.RemoveAt(0);
                    }
                }
                else
                {
                    SelectedHeadstages.Clear();
                }

                // Example in multi-headstage mode: the stored items are A, B, C and D, and the
                // user adds E, so newSelection is A, B, C, D, E. Adding E finds Count 4 and
                // removes A, which leaves B, C, D and E.
                SelectedHeadstages.Add(idt);
            }

            // The list box selection is replaced by the rebuilt list so it shows only what was
            // kept, for example just the last item when multi-headstage mode is off.
            lbDeviceList.SelectedItems.Clear();
            foreach (Branelor.Usb.HeadstageIDTypeObject idtype in SelectedHeadstages)
            {
                lbDeviceList.SelectedItems.Add(idtype);
            }
        }

        /// <summary>
        /// The double click and btSelectHeadstage_Click share SelectHeadstageFromDeviceListControl,
        /// so both apply the same guards and assignment.
        /// </summary>
        private void lbDeviceList_DoubleClick(object sender, EventArgs e)
        {
            SelectHeadstageFromDeviceListControl();
        }

        private void btSelectHeadstage_Click(object sender, EventArgs e)
        {
            SelectHeadstageFromDeviceListControl();
        }

        private void btnDeselectAllHeadstages_Click(object sender, EventArgs e)
        {
            DeselectAllHeadstagesFromDevice();
        }
        /// <summary>
        /// Sets the wait cursor and deselects every timeslot from 0 to numberOfAvailableTimeslots -
        /// 1 in one device call. It then refreshes both lists, and UpdateHeadstageLists restores
        /// the default cursor.
        /// </summary>
        private void DeselectAllHeadstagesFromDevice()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Deselect all assigned headstages
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                for (int timeSlot = 0; timeSlot < numberOfAvailableTimeslots; timeSlot++)
                {
                    func.DeselectHeadstage(timeSlot);
                    // The 200 ms pause after each deselect means clearing N timeslots blocks the
                    // calling thread for about N × 200 ms.
                    Thread.Sleep(200);
                }
            });
            UpdateHeadstageLists();
        }

        /// <summary>
        /// Assigns every headstage in SelectedHeadstages to a free timeslot in one device call,
        /// then refreshes the lists and parameter displays. The guards before the type check show a
        /// message and stop before any device access.
        /// </summary>
        private void SelectHeadstageFromDeviceListControl()
        {
            if (SelectedHeadstages.Count > 4)
            {
                MessageBox.Show("This Receiver supports a maximum of 4 Headstages");
                return;
            }
            if (lbDeviceList.SelectedItem == null)
            {
                MessageBox.Show("No Headstage selected");
                return;
            }
            if (lbDeviceList.SelectedItem.GetType() == typeof(Branelor.Usb.HeadstageIDTypeObject))
            {
                Cursor.Current = Cursors.WaitCursor;
                SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
                {
                    List<int> availableTimeslots = new List<int>();
                    for (int timeSlot = 0; timeSlot < numberOfAvailableTimeslots; timeSlot++)
                    {
                        // A slot counts as free when its headstage ID reads 65535 (0xFFFF), the
                        // same value ShowHsInfo displays as "none".
                        if (func.GetSelectedHeadstageState(timeSlot).IdType.ID == 65535)
                        {
                            availableTimeslots.Add(timeSlot);
                        }
                    }
                    // This return leaves only the delegate, so UpdateHeadstageLists and
                    // ReadHeadstageParameters below still run after the message.
                    if ((SelectedHeadstages.Count > availableTimeslots.Count))
                    {
                        MessageBox.Show("Only " + availableTimeslots.Count.ToString() + " Timeslots available");
                        return;
                    }

                    // Headstages go to free slots in list order. With slots 0 and 2 free and two
                    // headstages selected, the first is assigned slot 0 and the second slot 2.
                    int i = 0;
                    foreach (Branelor.Usb.HeadstageIDTypeObject idtype in SelectedHeadstages)
                    {
                        func.SelectHeadstage(idtype.IdType.Entry, availableTimeslots[i]);
                        i++;
                    }

                    // Polls up to 20 times at 20 ms intervals, about 400 ms at most, until the
                    // timeslot chosen in cbHSSelection reports ControlState. If it never does, the
                    // loop just ends without an error.
                    for (int i2 = 0; i2 < 20; i2++)
                    {
                        Thread.Sleep(20);
                        if ((func.GetSelectedHeadstageState(cbHSSelection.SelectedIndex).ControlState))
                            break;
                    }
                });
                UpdateHeadstageLists();
                ReadHeadstageParameters();
                return;
            }
            // Reached only when the selected list item is not a HeadstageIDTypeObject.
            MessageBox.Show("No Headstage selected");
        }
        /// <summary>
        /// Refreshes the three parameter displays in a fixed order. Callers use it after a
        /// headstage is selected, deselected or replaced.
        /// </summary>
        private void ReadHeadstageParameters()
        {
            ReadFilterParameters();
            ReadIRResetState();
            ReadTXPower();
        }
        /// <summary>
        /// Clears the filter displays when no parameters can be read. rbHz_CheckedChanged is
        /// detached while the three highpass radio buttons are unchecked, so clearing them does not
        /// run it, and it is attached again afterwards.
        /// </summary>
        private void NoFilterParameters()
        {
            rb1Hz.CheckedChanged -= rbHz_CheckedChanged;
            rb01Hz.CheckedChanged -= rbHz_CheckedChanged;
            rb0Hz.CheckedChanged -= rbHz_CheckedChanged;
            rb1Hz.Checked = false;
            rb01Hz.Checked = false;
            rb0Hz.Checked = false;
            rb1Hz.CheckedChanged += rbHz_CheckedChanged;
            rb01Hz.CheckedChanged += rbHz_CheckedChanged;
            rb0Hz.CheckedChanged += rbHz_CheckedChanged;
            rbLinearisationOn.Checked = false;
            rbLinearisationOff.Checked = false;
            tbFilterProperty.Text = "";
        }
        /// <summary>
        /// Reads the highpass register and two linearisation registers of the timeslot chosen in
        /// cbHSSelection and computes the coefficients expected for the default settings. It checks
        /// the radio buttons whose expected value matches within a tolerance and lists the filter
        /// properties of AI0 to AI7. On failure the displays are cleared through
        /// NoFilterParameters.
        /// </summary>
        private void ReadFilterParameters()
        {
            int k1Hz = 0;
            int k01Hz = 0;
            int[] coeffs = new int[2];
            uint highpass = 0;
            uint rueckrechen1 = 0;
            uint rueckrechen2 = 0;
            List<CFilterPropertyNet[]> filterconfig = new List<CFilterPropertyNet[]>();
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                uint usb_port = GetUSBPort(device);

                // Per-port addressing: port 0 reads 0x9400 to 0x9403, and port 1 adds 0x4000 and
                // reads 0xD400 to 0xD403. The value read from the 0x9401 slot is discarded.
                highpass = device.ReadRegisterTimeSlot(0x9400 + usb_port * 0x4000, cbHSSelection.SelectedIndex);
                device.ReadRegisterTimeSlot(0x9401 + usb_port * 0x4000, cbHSSelection.SelectedIndex);
                rueckrechen1 = device.ReadRegisterTimeSlot(0x9402 + usb_port * 0x4000, cbHSSelection.SelectedIndex);
                rueckrechen2 = device.ReadRegisterTimeSlot(0x9403 + usb_port * 0x4000, cbHSSelection.SelectedIndex);
                double k1HzDouble = mkfilterNet.mkfilter_highpass_k(1, 1.0);
                double k01HzDouble = mkfilterNet.mkfilter_highpass_k(1, 0.1);
                // The double coefficients are multiplied by 1048576 (2^20) and rounded. This puts
                // them on the same integer scale as the raw register values they are compared with
                // below.
                k1Hz = (int)Math.Round(k1HzDouble * 1048576.0);
                k01Hz = (int)Math.Round(k01HzDouble * 1048576.0);
                double[] coeff;
                double sr = 500000;
                double pc = 10000;
                double stim_C = 470e-9;
                double stim_R = 1.39;
                // mkfilter_BRANELOR_k gets the fixed arguments above. Its two output coefficients
                // are scaled the same way into coeffs[0] and coeffs[1] for the linearisation
                // check.
                mkfilterNet.mkfilter_BRANELOR_k(1, sr, pc, stim_C, stim_R, out coeff);
                coeffs[0] = (int)Math.Round(coeff[0] * 1048576.0);
                coeffs[1] = (int)Math.Round(coeff[1] * 1048576.0);

                // One property array is read per analog input, AI0 to AI7. The list order becomes
                // the channel number printed in tbFilterProperty.
                filterconfig.Add(func.GetFilterProperties(W2100DacqGroupChannelEnumNet.AI0));
                filterconfig.Add(func.GetFilterProperties(W2100DacqGroupChannelEnumNet.AI1));
                filterconfig.Add(func.GetFilterProperties(W2100DacqGroupChannelEnumNet.AI2));
                filterconfig.Add(func.GetFilterProperties(W2100DacqGroupChannelEnumNet.AI3));
                filterconfig.Add(func.GetFilterProperties(W2100DacqGroupChannelEnumNet.AI4));
                filterconfig.Add(func.GetFilterProperties(W2100DacqGroupChannelEnumNet.AI5));
                filterconfig.Add(func.GetFilterProperties(W2100DacqGroupChannelEnumNet.AI6));
                filterconfig.Add(func.GetFilterProperties(W2100DacqGroupChannelEnumNet.AI7));
            }, false);
            lbNonDefaultFilter.Visible = false;
            if (success)
            {
                // In C#, uint minus int is evaluated as long, so a register below the expected
                // value gives a negative difference instead of wrapping. A match within 3 counts
                // selects the button. If none of the three cases match, the highpass radio buttons
                // keep their previous state.
                if (Math.Abs(highpass - k1Hz) < 4)
                {
                    rb1Hz.Checked = true;
                }
                else if (Math.Abs(highpass - k01Hz) < 4)
                {
                    rb01Hz.Checked = true;
                }
                else if (highpass == 0)
                {
                    rb0Hz.Checked = true;
                    lbNonDefaultFilter.Visible = true;
                }

                // Linearisation counts as on when rueckrechen1 is within 399 of coeffs[0] and
                // rueckrechen2 is within 7 of coeffs[1]. Both registers at 0 count as off only
                // outside UserMode. In UserMode, or for any other values, both buttons are cleared
                // and a message is shown.
                if (Math.Abs(rueckrechen1 - coeffs[0]) < 0x190 && Math.Abs(rueckrechen2 - coeffs[1]) < 8)
                {
                    rbLinearisationOn.Checked = true;
                }
                else if (rueckrechen1 == 0 && rueckrechen2 == 0 && !UserMode)
                {
                    rbLinearisationOff.Checked = true;
                    lbNonDefaultFilter.Visible = true;
                }
                else
                {
                    rbLinearisationOn.Checked = false;
                    rbLinearisationOff.Checked = false;
                    lbNonDefaultFilter.Visible = true;
                    MessageBox.Show("The Headstage has a non default linearisation filter parameters");
                }
                tbFilterProperty.Text = "";
                if (filterconfig != null)
                {
                    int channel = 0;
                    foreach (CFilterPropertyNet[] config in filterconfig)
                    {
                        foreach (CFilterPropertyNet filterprop in config)
                        {
                            // Each line shows the channel, then x for an active or - for an
                            // inactive filter, then family, band, order, corner frequency and
                            // type. A channel with several properties prints several lines with
                            // the same number.
                            tbFilterProperty.Text += channel + ": " + (filterprop.FilterActive ? "x" : "-") + filterprop.FilterFamily.ToString() + " " + filterprop.FilterBand.ToString() + " " + filterprop.Order.ToString() + " order " + filterprop.CornerFrequency.ToString() + " Hz (" + filterprop.FilterType.ToString() + ")";
                            tbFilterProperty.Text += Environment.NewLine;
                        }
                        channel++;
                    }
                }
            }
            else
            {
                NoFilterParameters();
            }
        }
        private void btReadFrequency_Click(object sender, EventArgs e)
        {

            ReadFrequency();
        }
        /// <summary>
        /// Reads the two working frequency registers of this port's receiver and derives the
        /// channel from the first. Any value that breaks the pattern frequency1 = channel × 12,
        /// frequency2 = 112 + channel × 12 for channels 0 to 7 is corrected. It also reads the
        /// receiver on the other port, if present, to warn when both use the same channel.
        /// </summary>
        private void ReadFrequency()
        {
            bool setfrequency = false;
            uint frequency1 = 0;
            uint frequency2 = 0;
            uint other_frequency1 = 0;
            uint other_frequency2 = 0;
            uint channel = 0;
            uint other_channel = 0;
            bool other_success = false;
            bool available = false;
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                uint usb_port = GetUSBPort(device);

                if (ReceiverAvailable(device, usb_port))
                {
                    frequency1 = device.ReadRegister(0x9285 + usb_port * 0x4000);
                    frequency2 = device.ReadRegister(0x9485 + usb_port * 0x4000);
                    // Example: frequency1 36 gives channel 3, and the expected frequency2 is 112 +
                    // 36 = 148.
                    channel = frequency1 / 12;
                    // A channel above 7 resets to channel 0 with frequencies 0 and 112. For
                    // example, frequency1 100 gives channel 8.
                    if (channel > 7)
                    {
                        channel = 0;
                        frequency1 = channel * 12;
                        frequency2 = 112 + channel * 12;
                        setfrequency = true;
                    }
                    // A value between steps snaps down to its channel. For example, frequency1 38
                    // keeps channel 38 / 12 = 3 and becomes 36, with frequency2 148.
                    if (frequency1 % 12 != 0)
                    {
                        frequency1 = channel * 12;
                        frequency2 = 112 + channel * 12;
                        setfrequency = true;
                    }
                    // This runs after frequency1 is valid, so a frequency2 that is off the
                    // expected value is replaced alone and the channel stays.
                    if (frequency2 != 112 + channel * 12)
                    {
                        frequency2 = 112 + channel * 12;
                        setfrequency = true;
                    }
                    available = true;
                }
                // The other port is 1 - usb_port. Any exception while probing it is swallowed, so
                // a missing or failing second receiver only skips the same-channel warning.
                try
                {
                    if (ReceiverAvailable(device, 1 - usb_port))
                    {
                        other_frequency1 = device.ReadRegister(0x9285 + (1 - usb_port) * 0x4000);
                        other_frequency2 = device.ReadRegister(0x9485 + (1 - usb_port) * 0x4000);
                        other_channel = other_frequency1 / 12;
                        other_success = true;
                    }
                }
                catch
                {
                }
            }, false);
            if (!success)
            {
                cbChannel.SelectedIndex = -1;
                tbFrequency1.Text = last_error_message;
                tbFrequency2.Text = last_error_message;
                return;
            }
            if (!available)
            {
                cbChannel.SelectedIndex = -1;
                tbFrequency1.Text = "No Receiver";
                tbFrequency2.Text = "No Receiver";
                return;
            }
            // changeChanelIndex is raised around the assignment so cbChannel_SelectedIndexChanged
            // does nothing. Without it, showing the read channel would write the frequency back
            // and call ReadFrequency again.
            changeChanelIndex = true;
            cbChannel.SelectedIndex = (int)channel;
            changeChanelIndex = false;
            // Shows the register value halved with integer division plus RF_FREQUENCY_OFFSET. For
            // example, 148 shows as the offset plus 74 MHz.
            tbFrequency1.Text = (RF_FREQUENCY_OFFSET + (frequency1 / 2)).ToString("0") + " MHz";
            tbFrequency2.Text = (RF_FREQUENCY_OFFSET + (frequency2 / 2)).ToString("0") + " MHz";
            // Corrected values are only shown and announced at this point. SetReceiverFrequency is
            // called afterwards, with cbChannel already set to the corrected channel.
            if (setfrequency)
            {
                MessageBox.Show("Invalid receiver frequency configuration, resetting it to valid values!", "Invalid Frequency Configuration");
                SetReceiverFrequency();
            }
            if (other_success && channel == other_channel)
            {
                MessageBox.Show("Both Receivers connected to this Interface Board use the same Working Frequency Channel.\nPlease change the Working Frequency Channel of one Receiver to another value!");
            }

        }

        /// <summary>
        /// Copies the device's multi-headstage mode into the checkbox and updates the dependent
        /// controls. On failure the checkbox is left as it was.
        /// </summary>
        private void ReadMultiHeadstageMode()
        {
            bool multiheadstagemode = false;
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                multiheadstagemode = func.GetMultiHeadstageMode();
            }, false);
            if (success)
            {
                cbMultiHeadstageMode.Checked = multiheadstagemode;
                SetControlsForMultiheadstageMode();
            }
        }

        private void btGetSelectedHeadstageState_Click(object sender, EventArgs e)
        {
            // Forces a firmware check on this read by setting ReadFirmwareVersionNeeded first.
            ReadFirmwareVersionNeeded = true;
            GetSelectedHeadstageState();
        }
        /// <summary>
        /// Reads the state of the timeslot chosen in cbHSSelection and updates its detail fields,
        /// the state label and several refresh flags. lastHeadstageID and lastState persist between
        /// calls, so a change of headstage or of responding state triggers the heavier reads once
        /// per change. On failure the error text is shown in red and the other fields are cleared.
        /// </summary>
        private void GetSelectedHeadstageState()
        {
            Branelor.Usb.HeadStageIDTypeState idtypestate = null;
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                idtypestate = func.GetSelectedHeadstageState(cbHSSelection.SelectedIndex);
            }, false);
            if (success)
            {
                // A new ID, including a change to or from 0xFFFF, re-reads parameters and sample
                // rates and requests battery and firmware updates.
                if (idtypestate.IdType.ID != lastHeadstageID)
                {
                    ReadBatteryUpdateNeeded = true;
                    ReadHeadstageParameters();
                    ReadSampleRates();
                    ReadFirmwareVersionNeeded = true;
                    lastHeadstageID = idtypestate.IdType.ID;
                }
                // The flag is cleared only when CheckFirmwareHS returns true, so a failed check is
                // retried on the next call.
                if (ReadFirmwareVersionNeeded)
                {
                    if (CheckFirmwareHS())
                    {
                        ReadFirmwareVersionNeeded = false;
                    }
                }
                if (idtypestate.IdType.ID == 0xFFFF)
                {
                    tbSelectedHeadstageID.Text = "--";
                    tbSelectedHeadstageType.Text = "";
                    tbSelectedHeadstageName.Text = "";
                    tbSelectedHeadstageFirmware.Text = "";
                    tbSelectedHeadstageFirmware.BackColor = System.Drawing.SystemColors.Window;
                    NoFilterParameters();
                    btHeadstageFirmwareUpdate.Visible = false;
                }
                else
                {
                    Branelor.Usb.HeadstageIDTypeObject idobj = new Branelor.Usb.HeadstageIDTypeObject(idtypestate.IdType);
                    tbSelectedHeadstageID.Text = idtypestate.IdType.SN;
                    tbSelectedHeadstageType.Text = idtypestate.IdType.Type;
                    tbSelectedHeadstageName.Text = idtypestate.IdType.UserDefinedName;
                    tbSelectedHeadstageFirmware.Text = FirmwareCheckString;
                    tbSelectedHeadstageFirmware.BackColor = FirmwareCheckColor;
                    // The update button is shown for any FirmwareCheckNeeded value other than
                    // UpToDate and Unknown.
                    if (FirmwareCheckNeeded == BranelorUsbUpdateTools.FirmwareHSUpdateNeededEnum.UpToDate
                       || FirmwareCheckNeeded == BranelorUsbUpdateTools.FirmwareHSUpdateNeededEnum.Unknown)
                    {
                        btHeadstageFirmwareUpdate.Visible = false;
                    }
                    else
                    {
                        btHeadstageFirmwareUpdate.Visible = true;
                    }
                }
                // Mask 0xEFFF clears bit 12 before the shift by 8, so bits 8 to 11 and 13 to 15
                // decide. For example, TypeValue 0x1000 hides the button and 0x0100 shows it.
                if (((idtypestate.IdType.TypeValue & 0xEFFF) >> 8) != 0)
                {
                    btStimulusParameters.Visible = true;
                }
                else
                {
                    btStimulusParameters.Visible = false;
                }
                // ControlState is tested before DataState when both are set, matching the
                // yellow-before-green LED order in ShowHsInfo.
                if (idtypestate.ControlState)
                {
                    lbSelectedHeadstageState.Text = "Standby";
                }
                else if (idtypestate.DataState)
                {
                    lbSelectedHeadstageState.Text = "Sampling";
                }
                else
                {
                    lbSelectedHeadstageState.Text = "Unknown State";
                }
                // A headstage counts as not responding only when it is assigned (ID not 0xFFFF)
                // and reports neither state. lastState is 0 for not responding and 1 otherwise,
                // and each change between the two sets both update flags.
                if (!idtypestate.ControlState && !idtypestate.DataState && idtypestate.IdType.ID != 0xFFFF)
                {
                    lbSelectedHeadstageNotResponding.Visible = true;
                    lbSelectedHeadstageState.Visible = false;
                    ReadBatteryUpdateNeeded = true;
                    if (lastState != 0)
                    {
                        ReadBatteryUpdateNeeded = true;
                        ReadFirmwareVersionNeeded = true;
                    }
                    lastState = 0;
                }
                else
                {
                    lbSelectedHeadstageNotResponding.Visible = false;
                    lbSelectedHeadstageState.Visible = true;
                    if (lastState != 1)
                    {
                        ReadBatteryUpdateNeeded = true;
                        ReadFirmwareVersionNeeded = true;
                    }
                    lastState = 1;
                }
                tbSelectedHeadstageID.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            else
            {
                tbSelectedHeadstageID.Text = last_error_message;
                tbSelectedHeadstageID.ForeColor = System.Drawing.Color.Red;
                tbSelectedHeadstageType.Text = "";
                tbSelectedHeadstageName.Text = "";
                tbSelectedHeadstageFirmware.Text = "";
                tbSelectedHeadstageFirmware.BackColor = System.Drawing.SystemColors.Window;
                NoFilterParameters();
                btHeadstageFirmwareUpdate.Visible = false;
            }
        }

        /// <summary>
        /// Deselects the timeslot chosen in cbHSSelection, waits 200 ms, then refreshes the
        /// parameter displays.
        /// </summary>
        private void btDeselectHeadstage_Click(object sender, EventArgs e)
        {
            SendDevice(delegate (Branelor.Usb.CW2100_FunctionNet func)
            {
                func.DeselectHeadstage(cbHSSelection.SelectedIndex);
                Thread.Sleep(200);
            });
            ReadHeadstageParameters();
        }

        private void btGetReceiverID_Click(object sender, EventArgs e)
        {
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                // 0xD281 is 0x9281 plus 0x4000, the per-port offset used elsewhere in this file.
                // Both values are written into tbReceiverID inside the device call.
                uint ReceiverID = device.ReadRegister(0x9281);
                uint ReceiverHWRevID = device.ReadRegister(0xd281);
                tbReceiverID.Text = ReceiverID.ToString() + " / " + ReceiverHWRevID.ToString();
            });
        }
        #region IFB info
        internal uint GetUSBPort(Branelor.Usb.CBranelorUsbNet device)
        {
            return device.GetMea21UsbPort();
        }
        /// <summary>
        /// Register 0x0010 holds one presence bit per port: port 0 tests mask 1 and port 1 tests
        /// mask 2.
        /// </summary>
        internal bool ReceiverAvailable(Branelor.Usb.CBranelorUsbNet device, uint usb_port)
        {
            uint info = device.ReadRegister(0x0010);
            return ((info & (1 << (int)usb_port)) != 0);
        }

        /// <summary>
        /// Shows the GetDeviceSpeed enum text from inside the device call. On failure the box is
        /// cleared.
        /// </summary>
        private void ReadUsbSpeed()
        {
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                string speed = device.GetDeviceSpeed().ToString();
                tbUSBSpeed.Text = speed;
            }, false);
            if (!success)
            {
                tbUSBSpeed.Text = "";
            }
        }
        /// <summary>
        /// Maps BcdDevice values 1, 0x300 and 0x1000 to interface board names. Any other value
        /// shows "unknown", and a failed call leaves the box empty.
        /// </summary>
        private void ReadIFBType()
        {
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                string type = "unknown";

                switch (device.GetDeviceId().BcdDevice)
                {
                    case 1:
                        type = "IFB USB 2.0";
                        break;
                    case 0x300:
                        type = "IFB USB 3.0";
                        break;
                    case 0x1000:
                        type = "IFB-C";
                        break;
                }


                tbIFBType.Text = type;
            }, false);
            if (!success)
            {
                tbIFBType.Text = "";
            }
        }
        #endregion

        /// <summary>
        /// Shows gbAnalogOut only when the headstage ID for this port is E_HSID_ANALOGOUT. A failed
        /// call hides it.
        /// </summary>
        private void IsAnalogOutReceiver()
        {
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                uint usb_port = GetUSBPort(device);
                if (device.GetHeadstageID(usb_port) == Branelor.Usb.HeadstageIdEnumNet.E_HSID_ANALOGOUT)
                {
                    gbAnalogOut.Visible = true;
                }
                else
                {
                    gbAnalogOut.Visible = false;
                }
            }, false);
            if (!success)
            {
                gbAnalogOut.Visible = false;
            }
        }
        /// <summary>
        /// The combo index is taken to equal the enum's numeric value, as SetAnalogOutRange casts
        /// back the other way. A value outside the item list makes the SelectedIndex setter throw,
        /// which is swallowed and leaves the selection unchanged.
        /// </summary>
        private void ReadAnalogOutRange()
        {
            Branelor.Usb.AnalogOut_DAC_Range_EnumNet range = Branelor.Usb.AnalogOut_DAC_Range_EnumNet.ANALOGOUT_DAC_RANGE_3200MV_400UA;
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                range = func.GetDacRange();
            }, false);
            if (success)
            {
                try
                {
                    cbAnalogOutRange.SelectedIndex = (int)range;
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// The index is cast directly to the enum, so the items in cbAnalogOutRange must be ordered
        /// by enum value.
        /// </summary>
        private void SetAnalogOutRange()
        {
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                func.SetDacRange((Branelor.Usb.AnalogOut_DAC_Range_EnumNet)cbAnalogOutRange.SelectedIndex);
            });
        }

        private void cbAnalogOutRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetAnalogOutRange();
        }
        private void btReadDefaultFrequency_Click(object sender, EventArgs e)
        {
            ReadDefaultFrequency();
        }
        /// <summary>
        /// Reads the default frequency register of this port, 0x9085 plus port × 0x4000. It shows
        /// the value halved plus RF_FREQUENCY_OFFSET, the same scale ReadFrequency uses.
        /// </summary>
        private void ReadDefaultFrequency()
        {
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                uint usb_port = GetUSBPort(device);
                if (ReceiverAvailable(device, usb_port))
                {
                    uint info = device.ReadRegister(0x9085 + usb_port * 0x4000);
                    tbDefaultFrequency.Text = (RF_FREQUENCY_OFFSET + info / 2).ToString("0") + " MHz";
                }
                else
                {
                    tbDefaultFrequency.Text = "No Receiver";
                }
            }, false);
            if (!success)
            {
                tbDefaultFrequency.Text = last_error_message;
            }

        }
        #region Headstage Lists View
        /// <summary>
        /// Refreshes the timeslot view and then the device list under a wait cursor. The result
        /// reflects only GetSelectedHeadstages, not GetDeviceList.
        /// </summary>
        private bool UpdateHeadstageLists()
        {
            Cursor.Current = Cursors.WaitCursor;
            bool success = GetSelectedHeadstages();
            GetDeviceList();
            Cursor.Current = Cursors.Default;
            return success;
        }

        /// <summary>
        /// Runs the loop over every timeslot inside a single SendDevice call and passes showError
        /// on as its second argument.
        /// </summary>
        private bool GetSelectedHeadstages(bool showError = true)
        {
            return SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                for (int timeSlot = 0; timeSlot < numberOfAvailableTimeslots; timeSlot++)
                {
                    ShowHsInfo(func, timeSlot);
                }
            }, showError);
        }

        /// <summary>
        /// Updates the text box, combo item, context menu and LED of one timeslot from its state.
        /// ID 65535 (0xFFFF) marks an empty slot, which shows "none", gets assignContextMenu and a
        /// light gray LED.
        /// </summary>
        private void ShowHsInfo(Branelor.Usb.CW2100_FunctionNet func, int timeSlot)
        {
            Branelor.Usb.HeadStageIDTypeState state = func.GetSelectedHeadstageState(timeSlot);
            string udn = state.IdType.UserDefinedName;
            if (!string.IsNullOrEmpty(udn))
            {
                // The user-defined name is appended after " / " only when it is non-empty, so an
                // unnamed headstage shows its ID text alone.
                udn = " / " + udn;
            }
            tbTimeslot[timeSlot].Text = (state.IdType.ID != 65535 ? state.IdType.ToString() + udn : "none");
            // The existing cbHSSelection item at index timeSlot is replaced with one numbered
            // timeSlot + 1. The combo must therefore already hold at least
            // numberOfAvailableTimeslots items.
            cbHSSelection.Items[timeSlot] = new HsSelectionItem(timeSlot + 1, tbTimeslot[timeSlot].Text);
            tbTimeslot[timeSlot].ContextMenuStrip = (
                state.IdType.ID != 65535 ? unassignContextMenu : assignContextMenu
                );
            // Tag keeps the zero-based slot index on the text box.
            tbTimeslot[timeSlot].Tag = timeSlot;

            // LED colours: gray for empty, yellow for ControlState, green for DataState, and red
            // when an assigned headstage reports neither.
            ledBulb[timeSlot].On = true;
            ledBulb[timeSlot].Shading = LedLib2.LedBulb.LedBulbEffect.GLOSSY;
            if (state.IdType.ID == 0xFFFF)
            {
                ledBulb[timeSlot].Color = System.Drawing.Color.LightGray;
            }
            else
            {
                if (state.ControlState)
                {
                    ledBulb[timeSlot].Color = System.Drawing.Color.Yellow;
                }
                else if (state.DataState)
                {
                    ledBulb[timeSlot].Color = System.Drawing.Color.Green;
                }
                else
                {
                    ledBulb[timeSlot].Color = System.Drawing.Color.Red;
                }
            }
        }
        #endregion

        private void btReadUserDefinedName_Click(object sender, EventArgs e)
        {
            tbUserDefinedName.Text = ReadUserDefinedName();
        }

        /// <summary>
        /// name starts empty and keeps that value unless the delegate assigns it, so callers get an
        /// empty string rather than null.
        /// </summary>
        private string ReadUserDefinedName()
        {
            string name = string.Empty;
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                name = func.GetUserDefinedNameFromSelectedHS(cbHSSelection.SelectedIndex);
            });
            return name;
        }

        /// <summary>
        /// Reads from the name cache for the given ID rather than from a timeslot.
        /// btWriteUserDefinedName_Click clears that cache entry after writing.
        /// </summary>
        internal string GetUserDefinedName(ushort ID)
        {
            string name = string.Empty;
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                name = func.GetUserDefinedNameCache(ID);
            });
            return name;
        }


        private void btWriteUserDefinedName_Click(object sender, EventArgs e)
        {
            string name = tbUserDefinedName.Text;
            if (name.Length > 20)
            {
                name = name.Substring(0, 20);
            }

            HeadStageIDTypeState idtypestate = null;
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device)
            {
                uint usb_port = GetUSBPort(device);
                // Each write packs two characters: index i in bits 16 and up, the first character
                // in bits 0 to 7 and the second in bits 8 to 15. Only the low byte of each
                // character is kept. For "ABC" the loop writes 0x00004241 once.
                for (int i = 0; i < name.Length / 2; i++)
                {
                    uint info = (uint)(i << 16) + ((uint)name[i * 2] & 0xFF) + (((uint)name[i * 2 + 1] & 0xFF) << 8);
                    WriteUnlockFlashEepromRegister(device, 0x93A4, info);
                }
                // The closing write carries the pair count in bits 16 and up and, for an odd
                // length, the last character in the low byte. "ABC" ends with 0x00010043 and "AB"
                // with 0x00010000.
                uint info2 = (uint)((name.Length / 2) << 16);
                if ((name.Length & 0x01) == 1)
                {
                    info2 += (uint)name[(name.Length / 2) * 2] & 0xFF;
                }
                WriteUnlockFlashEepromRegister(device, 0x93A4, info2);
            });
            // After the name writes, the same entry is deselected and reselected in the same slot,
            // 100 ms apart. On success the cached name for that ID is cleared so the old entry is
            // dropped.
            bool success = SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                idtypestate = func.GetSelectedHeadstageState(cbHSSelection.SelectedIndex);
                func.DeselectHeadstage(cbHSSelection.SelectedIndex);
                Thread.Sleep(100);
                func.SelectHeadstage(idtypestate.IdType.Entry, cbHSSelection.SelectedIndex);
            }, false);
            if (success)
            {
                Branelor.Usb.CW2100_FunctionNet.ClearUserDefinedNameCache(idtypestate.IdType.ID);
            }

        }

        /// <summary>
        /// Which registers are read depends on the slot's state. ControlState reads 0x93E0, 0x93E3
        /// and 0x93E1; otherwise DataState reads 0x9258 and 0x9259, each offset by port × 0x4000.
        /// With neither state the text is left unchanged.
        /// </summary>
        private void btGetClockCorrection_Click(object sender, EventArgs e)
        {
            SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
            {
                uint usb_port = GetUSBPort(device);
                HeadStageIDTypeState state = func.GetSelectedHeadstageState(cbHSSelection.SelectedIndex);
                if (state.ControlState)
                {
                    int frequency = (int)device.ReadRegisterTimeSlot(0x93E0 + 0x4000 * usb_port, cbHSSelection.SelectedIndex);
                    int difference = (int)device.ReadRegisterTimeSlot(0x93E3 + 0x4000 * usb_port, cbHSSelection.SelectedIndex);
                    uint period = device.ReadRegisterTimeSlot(0x93E1 + 0x4000 * usb_port, cbHSSelection.SelectedIndex);
                    tbClockCorrection.Text = "pr1:" + period.ToString() + " " + frequency.ToString() + " " + difference.ToString();
                }
                else if (state.DataState)
                {
                    // Casting to short keeps the low 16 bits as a signed value, so a register
                    // value of 0xFFFE is shown as -2.
                    short period = (short)device.ReadRegisterTimeSlot(0x9258 + 0x4000 * usb_port, cbHSSelection.SelectedIndex);
                    short phase = (short)device.ReadRegisterTimeSlot(0x9259 + 0x4000 * usb_port, cbHSSelection.SelectedIndex);
                    tbClockCorrection.Text = "periodedev:" + period.ToString() + " " + phase.ToString();
                }
            });
        }

        private void btShowHSTypeDlg_Click(object sender, EventArgs e)
        {
            HSTypeDlg dlg = new HSTypeDlg();
            ushort typenum;
            // The text is parsed as hex. If it does not parse, the dialog is not shown at all.
            if (ushort.TryParse(tbHeadstageTypeNumber.Text, System.Globalization.NumberStyles.AllowHexSpecifier, null, out typenum))
            {
                dlg.Type = typenum;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    HeadStageIDType idtype = null;
                    SendDevice(delegate (Branelor.Usb.CMeaUSBDeviceNet device, Branelor.Usb.CW2100_FunctionNet func)
                    {
                        // The type number goes in the upper 16 bits with 0xFFFF below. For
                        // example, type 0x0123 gives 0x0123FFFF.
                        idtype = new HeadStageIDType((((uint)dlg.Type) << 16) + 0xFFFF, func);
                    });

                    // When the device call fails, idtype stays null and the type string is cleared.
                    tbHeadstageTypeString.Text = idtype?.Type;
                    // Writes the dialog's type back as four uppercase hex digits, so 0x123 shows
                    // as 0123.
                    tbHeadstageTypeNumber.Text = dlg.Type.ToString("X4");
                }
            }
        }
        /// <summary>
        /// Each selection the user commits in cbDevices calls Rescan.
        /// </summary>
        private void cbDevices_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Rescan();
        }

        /// <summary>
        /// Acts only on changes not made by ReadFrequency. A chosen channel shows its computed
        /// frequencies at once, writes them with SetReceiverFrequency, then reads them back through
        /// ReadFrequency. Index -1 only clears the text boxes.
        /// </summary>
        private void cbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!changeChanelIndex)
            {
                uint frequency1;
                uint frequency2;
                uint channel = (uint)cbChannel.SelectedIndex;

                if (cbChannel.SelectedIndex >= 0)
                {
                    frequency1 = channel * 12;
                    frequency2 = 112 + channel * 12;
                    tbFrequency1.Text = (RF_FREQUENCY_OFFSET + frequency1 / 2).ToString("0") + " MHz";
                    tbFrequency2.Text = (RF_FREQUENCY_OFFSET + frequency2 / 2).ToString("0") + " MHz";
                    SetReceiverFrequency();
                    ReadFrequency();
                }
                else
                {
                    tbFrequency1.Text = "";
                    tbFrequency2.Text = "";
                }
            }
        }

        /// <summary>
        /// Only raises ReadBatteryUpdateNeeded; no device access happens here.
        /// </summary>
        private void chExactBatterieChargeCondition_CheckedChanged(object sender, EventArgs e)
        {
            ReadBatteryUpdateNeeded = true;
        }


    }


}
