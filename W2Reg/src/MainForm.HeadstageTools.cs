/*
 * Event handlers on the main form for configuring and diagnosing wireless headstages: the buttons
 * read and write device registers, open helper dialogs, and load or save the list of assigned
 * headstages. Almost every device call runs inside a callback passed to SendDevice, which supplies
 * the connected device (and sometimes a function object). Most calls also pass
 * cbHSSelection.SelectedIndex as the timeslot argument, so the headstage picked in that combo box
 * decides which headstage is addressed. Register addresses on a USB port are offset by 16384
 * (0x4000) times the port number from GetUSBPort. The LedInRead and updatedigitalsource flags stop
 * a UI refresh from being written back to the device.
 */
using System;
using System.Windows.Forms;
using Branelor.Usb;
using Branelor.WebUpdate;

namespace W2Reg
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Its SelectedIndex is the timeslot argument for nearly every ReadRegisterTimeSlot,
        /// WriteRegisterTimeSlot and headstage call below, so changing the selection changes which
        /// headstage is read or written.
        /// </summary>
        internal System.Windows.Forms.ComboBox cbHSSelection;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components; base.Dispose runs in
            // either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // for debugging in cas of address changes
        private void btReadCalibRegHS_Click(object sender, EventArgs e)
        {
            // The text is built inside the SendDevice callback and shown afterwards, so if the
            // callback did not run, the dialog shows only this header.
            string txt = "HS" + Environment.NewLine;
            SendDevice((device) =>
                {
                    uint i = GetUSBPort(device);
                    // Two register blocks 0x40 apart are read per port. For example, port 1 and
                    // iter 1 read the first value from 0x9323 + 0x4000 + 0x40 = 0xD363.
                    for (int iter = 0; iter < 2; iter++)
                    {
                        txt += iter.ToString();
                        UInt32 ft = device.ReadRegisterTimeSlot((UInt32)(0x9323 + 0x4000 * i + iter * 0x40), cbHSSelection.SelectedIndex);
                        // The calibration value is in the low 4 bits and the pass/fail flag is bit
                        // 4, where 0 means pass; the VCO and bank registers below use the same 0 =
                        // pass convention.
                        txt += "fb (IF filter calibration value (4-9): " + (ft & 0xF).ToString();
                        txt += "  fbcf (IF filter auto calibration): " + (((ft >> 4) & 0x1) == 0 ? "pass" : "fail");
                        UInt32 fcd = device.ReadRegisterTimeSlot((UInt32)(0x9324 + 0x4000 * i + iter * 0x40), cbHSSelection.SelectedIndex) & 0x1F;
                        txt += "  fcd (IF filter calibration deviation from goal): " + fcd.ToString();
                        UInt32 vc = device.ReadRegisterTimeSlot((UInt32)(0x9325 + 0x4000 * i + iter * 0x40), cbHSSelection.SelectedIndex);
                        txt += "  vcb (VCO current calibration value): " + (vc & 0xF).ToString();
                        txt += "  vccf (VCO Current auto calibration): " + (((vc >> 4) & 0x1) == 0 ? "pass" : "fail");
                        UInt32 vb = device.ReadRegisterTimeSlot((UInt32)(0x9326 + 0x4000 * i + iter * 0x40), cbHSSelection.SelectedIndex);
                        // The bank value uses only the low 3 bits, so its flag sits one bit lower,
                        // at bit 3.
                        txt += "  vb (VCO bank calibration value): " + (vb & 0x7).ToString();
                        txt += "  vbcf (VCO band auto calibration flag): " + (((vb >> 3) & 0x1) == 0 ? "pass" : "fail");
                        UInt32 deva = device.ReadRegisterTimeSlot((UInt32)(0x9328 + 0x4000 * i + iter * 0x40), cbHSSelection.SelectedIndex);
                        txt += "  deva (Deviation output value): " + deva.ToString();
                        UInt32 adev = device.ReadRegisterTimeSlot((UInt32)(0x9329 + 0x4000 * i + iter * 0x40), cbHSSelection.SelectedIndex);
                        txt += "  adev (Deviation auto calibration value): " + adev.ToString();
                        txt += Environment.NewLine;
                    }
                });

            // The using block disposes the dialog after the modal ShowDialog returns.
            using (CalibrationDiagnostic dlg = new CalibrationDiagnostic())
            {
                dlg.tbDiagnostic.Text = txt;
                dlg.ShowDialog();
            }
        }

        private void btEnableAccel_Click(object sender, EventArgs e)
        {
            SendDevice((device,func) =>
            {
                // The accelerometer/gyro selection index is cast straight to the enum, so the
                // combo box items must stay in enum order.
                func.SetAccelGyroEnabled((W2100_Accel_Gyro_Select_EnumNet)cbAccelSelection.SelectedIndex, cbHSSelection.SelectedIndex);
                // The desired rate is set to 1600 before the desired and current rates are read
                // back from the same headstage.
                func.SetAccelGyroDesiredRate(1600, cbHSSelection.SelectedIndex);
                int res = func.GetAccelGyroDesiredRate(cbHSSelection.SelectedIndex);
                res = func.GetAccelGyroCurrentRate(cbHSSelection.SelectedIndex);
            });


        }

        /// <summary>
        /// Dumps a headstage FPGA table through the indirect register pair used by
        /// WriteHSFPGARegister and ReadHSFPGARegister. Unlike the calibration dump, no per-port
        /// offset is added to the addresses.
        /// </summary>
        private void btHSFPGADump_Click(object sender, EventArgs e)
        {
            SendDevice((device) =>
            {
                tbDiagnostics.Text = "";

                // Two banks are dumped. The bank number goes in the top byte of register 0x50, so
                // bank 1 writes 0x01000000.
                for (UInt32 iter = 0; iter < 2; iter++)
                {
                    WriteHSFPGARegister(device, 0x50, 0x01000000 * iter);

                    UInt32 last_pos = ReadHSFPGARegister(device, 0x42);
                    tbDiagnostics.Text += "Last_pos: " + last_pos.ToString() + Environment.NewLine;

                    UInt32 repeat = ReadHSFPGARegister(device, 0x43);
                    tbDiagnostics.Text += "Repeat: " + repeat.ToString() + Environment.NewLine;


                    // pos runs from 0 to 256 inclusive, which gives 257 rows per bank. Each row
                    // first selects the entry by writing bank + pos to 0x50, then reads that
                    // entry's registers.
                    for (UInt32 pos = 0; pos <= 256; pos++)
                    {
                        WriteHSFPGARegister(device, 0x50, 0x01000000 * iter + pos);
                        UInt32 current = ReadHSFPGARegister(device, 0x3F);
                        UInt32 time = ReadHSFPGARegister(device, 0x40);
                        UInt32 pindac = ReadHSFPGARegister(device, 0x41);
                        UInt32 loop = ReadHSFPGARegister(device, 0x44);
                        UInt32 left = ReadHSFPGARegister(device, 0x46);

                        // pindac holds pin in its top 4 bits and dac in its low 16 bits. For
                        // example, 0x30000A00 gives pin 3 and dac 2560. loop splits into its bits
                        // from 8 upward and its low byte.
                        UInt32 pin = pindac >> 28;
                        UInt32 dac = pindac & 0xFFFF;
                        UInt32 ll = loop >> 8;
                        UInt32 lr = loop & 255;
                        tbDiagnostics.Text += pos.ToString() + ") time, pin, dac, current, loop, left: " + time.ToString("x4") + " " + pin + " " + dac + " " + current + " " + ll + " " + lr + " / " + left + Environment.NewLine;
                    }
                }
            });
        }

        /// <summary>
        /// Indirect write: the target register number goes to 0x93B5 first, then the value to
        /// 0x93B6. The selection must come first, or the value lands in whatever register was
        /// selected before.
        /// </summary>
        private void WriteHSFPGARegister(CBranelorUsbNet device, UInt32 reg, UInt32 value)
        {
            device.WriteRegisterTimeSlot(0x93B5, reg, cbHSSelection.SelectedIndex);
            device.WriteRegisterTimeSlot(0x93B6, value, cbHSSelection.SelectedIndex);
        }

        /// <summary>
        /// Indirect read with the same selection step as WriteHSFPGARegister, followed by a read of
        /// 0x93B6.
        /// </summary>
        private UInt32 ReadHSFPGARegister(CBranelorUsbNet device, UInt32 reg)
        {
            device.WriteRegisterTimeSlot(0x93B5, reg, cbHSSelection.SelectedIndex);
            return device.ReadRegisterTimeSlot(0x93B6, cbHSSelection.SelectedIndex);
        }

        private void btReadFilterSettings_Click(object sender, EventArgs e)
        {
            ReadFilterParameters();
        }

        private void btAudioOut_Click(object sender, EventArgs e)
        {
            AudioOut dlg = new AudioOut(this);
            dlg.ShowDialog();
        }

        private void btSetDacOffset_Click(object sender, EventArgs e)
        {
            Int32 offset1, offset2;
            UInt32 zero;
            // TryParse leaves 0 in its out value on failure, so an empty or invalid text box
            // writes 0.
            UInt32.TryParse(tbDacZero.Text, out zero);
            Int32.TryParse(tbDacOffset1.Text, out offset1);
            Int32.TryParse(tbDacOffset2.Text, out offset2);

            float f1, f2;
            Single.TryParse(tbDACCalib1.Text, out f1);
            Single.TryParse(tbDACCalib2.Text, out f2);

            // The calibration factors become unsigned fixed point with 15 fractional bits. For
            // example, 0.5 becomes 16384; btGetDacOffset_Click divides by 32768 to reverse this.
            f1 = f1 * 32768;
            f2 = f2 * 32768;

            UInt16 calib1 = (ushort)Math.Round(f1);
            UInt16 calib2 = (ushort)Math.Round(f2);

            SendDevice((device,func) =>
            {
                uint i = GetUSBPort(device);

                // 5-pin headstages store two offsets and two calibration factors; other types
                // store a zero value and two offsets.
                if (func.GetSelectedHeadstageState(cbHSSelection.SelectedIndex)
                    .IdType.HeadstageType == Branelor.Usb.HeadStageIDType.HeadstageTypeEnum.MEAHSType_5Pin)
                {
                    // Each register is written twice. The second write of a pair adds bit 24 to
                    // the same 16-bit field, and that bit is the only difference between the two
                    // writes. A negative offset such as -1 is masked to 0xFFFF.
                    WriteUnlockFlashEepromRegister(device, 0x93F6, (uint)(offset1 & 0xFFFF));
                    WriteUnlockFlashEepromRegister(device, 0x93F6, (uint)((1 << 24) + (offset2 & 0xFFFF)));
                    WriteUnlockFlashEepromRegister(device, 0x93F7, (uint)((calib1 & 0xFFFF)));
                    WriteUnlockFlashEepromRegister(device, 0x93F7, (uint)((1 << 24) + (calib2 & 0xFFFF)));
                }
                else
                {
                    WriteUnlockFlashEepromRegister(device, 0x93F5, zero);
                    WriteUnlockFlashEepromRegister(device, 0x93F6, (uint)(offset1 & 0xFFFF));
                    WriteUnlockFlashEepromRegister(device, 0x93F6, (uint)((1 << 24) + (offset2 & 0xFFFF)));
                }
            });
        }

        private void btGetDacOffset_Click(object sender, EventArgs e)
        {
            SendDevice((device, func) =>
            {
                uint i = GetUSBPort(device);

                if (func.GetSelectedHeadstageState(cbHSSelection.SelectedIndex)
                    .IdType.HeadstageType == Branelor.Usb.HeadStageIDType.HeadstageTypeEnum.MEAHSType_5Pin)
                {
                    // read DAC calib values 
                    UInt32 regC6 = device.ReadRegisterTimeSlot(16384 * i + 0x93F6, cbHSSelection.SelectedIndex);

                    UInt16 lower0 = (UInt16)(regC6 & 0xFFFF);
                    UInt16 upper0 = (UInt16)((regC6 >> 16));

                    UInt32 regC7 = device.ReadRegisterTimeSlot(16384 * i + 0x93F7, cbHSSelection.SelectedIndex);

                    UInt16 lower1 = (UInt16)(regC7 & 0xFFFF);
                    UInt16 upper1 = (UInt16)((regC7 >> 16));

                    float calib1 = lower1 / (float)(1 << 15); // 16-assigned fixed-point
                    float calib2 = upper1 / (float)(1 << 15); // 16-assigned fixed-point

                    // The halves are cast to Int16, so 0xFFFF shows as -1, matching the masking
                    // done on write.
                    tbDacOffset1.Text = ((Int16)lower0).ToString();
                    tbDacOffset2.Text = ((Int16)upper0).ToString();

                    tbDACCalib1.Text = calib1.ToString("0.000");
                    tbDACCalib2.Text = calib2.ToString("0.000");
                }
                else
                {
                    // The non-5-pin layout reads the zero value from 0x93F5 and the two offsets
                    // from 0x93F6.
                    UInt32 reg = device.ReadRegisterTimeSlot(16384 * i + 0x93F5, cbHSSelection.SelectedIndex);
                    UInt32 reg2 = device.ReadRegisterTimeSlot(16384 * i + 0x93F6, cbHSSelection.SelectedIndex);

                    UInt16 lower = (UInt16)(reg2 & 0xFFFF);
                    UInt16 upper = (UInt16)((reg2 >> 16));

                    tbDacZero.Text = reg.ToString();
                    tbDacOffset1.Text = ((Int16)lower).ToString();
                    tbDacOffset2.Text = ((Int16)upper).ToString();
                }
            });
        }

        /// <summary>
        /// Reads the stored TX power index and updates the combo box and the non-default label.
        /// When SendDevice returns false, the selection is cleared and the label is hidden.
        /// </summary>
        private void ReadTXPower()
        {
            UInt32 txpower_index = 0;
            if (SendDevice((device) =>
            {
                uint i = GetUSBPort(device);
                txpower_index = device.ReadRegisterTimeSlot(16384 * i + 0x93E4, cbHSSelection.SelectedIndex);
            }, false))
            {
                // An index outside the combo box's item range throws here; the exception is
                // swallowed and the previous selection stays.
                try
                {
                    cbTXPower.SelectedIndex = (int)txpower_index;
                }
                catch { }

                // Index 0 counts as the default power, so the label appears only for values other
                // than 0.
                if (txpower_index == 0)
                {
                    // default
                    lbNonDefaultTXPower.Visible = false;
                }
                else
                {
                    // something different from default
                    lbNonDefaultTXPower.Visible = true;
                }
            }
            else
            {
                cbTXPower.SelectedIndex = -1;
                lbNonDefaultTXPower.Visible = false;
            }
        }

        private void btGetTXPower_Click(object sender, EventArgs e)
        {
            ReadTXPower();
        }

        private void cbTXPower_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and no write happens then; the value
            // is always read back afterwards so the UI reflects the device.
            if (cbTXPower.SelectedIndex >= 0)
            {
                SendDevice((device) =>
                    {
                        ChangeUnlockFlashEepromRegisterOnDifference(device, 0x93E4, (uint)cbTXPower.SelectedIndex);
                    });
            }
            ReadTXPower();
        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens html/index.html from the executable's folder with the shell's default
                // handler; any failure, such as a missing file, is shown as a message box.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "html", "index.html"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btSetInitialShift_Click(object sender, EventArgs e)
        {
            UInt32 shift;
            // Invalid input does nothing; there is no message.
            if (UInt32.TryParse(tbInitialShift.Text, out shift))
            {
                SendDevice((device) =>
                {
                    uint usb_port = GetUSBPort(device);
                    // These calls use ReadRegister/WriteRegister without a timeslot, so they
                    // address the port's registers rather than the selected headstage.
                    UInt32 discLib = device.ReadRegister(16384 * usb_port + 0x1F04);
                    // For four indices, the index is written to 0x1F7F first, then 16*shift plus a
                    // step of discLib/4 (integer division) per index goes to 0x1F06. For example,
                    // shift 2 and discLib 100 write 32, 57, 82 and 107.
                    for (UInt32 i = 0; i < 0x4; i++)
                    {
                        device.WriteRegister(16384 * usb_port + 0x1F7F, i);
                        device.WriteRegister(16384 * usb_port + 0x1F06, 16 * shift + (discLib / 4) * i);
                    }
                });
            }
        }

        private void btStimulusParameters_Click(object sender, EventArgs e)
        {
            StimulusParametersDlg dlg = new StimulusParametersDlg(this);
            dlg.ShowDialog();
        }

        private void cbSampleRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 sampleRate;
            // A failed parse leaves sampleRate at 0, which is then compared and possibly written
            // like any other rate.
            Int32.TryParse((string)cbSampleRate.SelectedItem, out sampleRate);
            bool newSampleRate = false;
            SendDevice((device) =>
            {

                // The rate is written only when it differs from the current one. newSampleRate is
                // read after SendDevice returns, so rates are re-read only if the callback ran
                // before then.
                if (device.GetSamplerate(0) != sampleRate)
                {
                    device.SetSamplerate(sampleRate, 1, 0);
                    newSampleRate = true;
                }
            });
            
            if (newSampleRate)
            {
                ReadSampleRates();
            }
        }

        private void btStatePollLoop_Click(object sender, EventArgs e)
        {
            SendDevice((device,func) =>
            {
                // Polls the state of timeslot 0 continuously; the loop has no exit, so this
                // callback never returns.
                while (true)
                {
                    func.GetSelectedHeadstageState(0);
                }
            });
        }

        private void btAnalogOutOptions_Click(object sender, EventArgs e)
        {
            AnalogOutOptionsDlg dlg = new AnalogOutOptionsDlg(this);
            dlg.ShowDialog();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Runs the device scan once the form is first displayed.
            Rescan();
        }

        private void btDigitalTriggerSetup_Click(object sender, EventArgs e)
        {
            // A second connection (dev_loop) receives stimulator poll-status events; each click
            // creates a new stimulator object and subscribes its handler.
            stg_loop = new CW2100_StimulatorFunctionNet(dev_loop);
            stg_loop.PollStatusEvent += Stg_loop_StgPollStatusEvent;

            dev_loop.Connect(SelectedDevice, 16);
            SendDevice((device,func) =>
            {
                // The trigger setup itself runs on the main device. The current slopes are read,
                // then both events are routed to D_InChannel16 and their slopes are set: rising
                // edge for stop-output, falling edge for repeat-count-reached.
                CW2100_StimulatorFunctionNet stg = new CW2100_StimulatorFunctionNet(device);

                device.MeaDigitalDataFunctionNet.GetDigitalData();

                device.MeaDigitalDataFunctionNet.SetDigitalData(2, true);

                stg.GetDigitalStimulatorTriggerSlope(0, DigitalStimulatorTriggerEventEnumNet.StopOuputCurrentEvent, 0);
                stg.GetDigitalStimulatorTriggerSlope(0, DigitalStimulatorTriggerEventEnumNet.PatternRepeatCountReachedEvent, 0);

                stg.SetDigitalStimulatorTrigger(0, DigitalStimulatorTriggerEventEnumNet.StopOuputCurrentEvent, 0, W2100DigitalSourceEnumNet.D_InChannel16, 0);
                stg.SetDigitalStimulatorTrigger(0, DigitalStimulatorTriggerEventEnumNet.PatternRepeatCountReachedEvent, 0, W2100DigitalSourceEnumNet.D_InChannel16, 0);

                stg.SetDigitalStimulatorTriggerSlope(0, DigitalStimulatorTriggerEventEnumNet.StopOuputCurrentEvent, 0, DigitalStimulatorTriggerSlopeEnumNet.D_RisingEdge);
                stg.SetDigitalStimulatorTriggerSlope(0, DigitalStimulatorTriggerEventEnumNet.PatternRepeatCountReachedEvent, 0, DigitalStimulatorTriggerSlopeEnumNet.D_FalllingEdge);
            });
        }

        /// <summary>
        /// Poll events arrive off the UI thread; Invoke re-enters this method on the UI thread
        /// before the text box is touched. The status is shown in hex, the format
        /// btReadRegister_Click parses.
        /// </summary>
        private void Stg_loop_StgPollStatusEvent(uint status, StgStatusNet stgStatus, Int32[] index_list)
        {
            if (this.InvokeRequired)
            {
                Invoke(new OnStgPollStatus(Stg_loop_StgPollStatusEvent), status, stgStatus, index_list);
            }
            else
            {
                tbPollStatusOrAddress.Text = status.ToString("X");
            }
        }

        private void cbLed_CheckedChanged(object sender, EventArgs e)
        {
            // LedInRead is true while GetLed fills the controls, so their change events do not
            // write the values straight back.
            if (!LedInRead) SetLed();
        }

        private void SetLed()
        {
            SendDevice((device,func) =>
            {
                int blue = cbBlueLed.SelectedIndex;
                int red = cbRedLed.SelectedIndex;

                // Bit 0 is always set, the blue and red indices go in at bits 1 and 3 and again at
                // bits 5 and 7, and bits 9 to 12 are set when the matching checkbox is unchecked.
                // For example, blue 2 and red 1 with all boxes checked give 1 + 4 + 8 + 64 + 128 =
                // 205.
                func.SetHeadstageOnOff((ushort)(1 + (blue << 1) + (red << 3)
                    + (blue << 5) + ( red<<7) 
                    + (cbBlueLedExtern.Checked?0:0x200)
                    + (cbBlueLedIntern.Checked ? 0 : 0x400)
                    + (cbRedLedExtern.Checked ? 0 : 0x800)
                    + (cbRedLedIntern.Checked ? 0 : 0x1000)
                    ),
                                        cbHSSelection.SelectedIndex);
            });
        }

        private void GetLed()
        {
            LedInRead = true;

            SendDevice((device,func) =>
                {
                    ushort state = func.GetHeadstageOnOff(cbHSSelection.SelectedIndex);
                    // Only the 2-bit fields at bits 1 and 3 are decoded; bits 9 to 12 map to the
                    // checkboxes inverted, as in SetLed.
                    int blue = ((state >> 1) & 3);
                    int red = ((state >> 3) & 3);
                    cbBlueLed.SelectedIndex = blue;
                    cbRedLed.SelectedIndex = red;

                    cbBlueLedIntern.Checked = ((state >> 10) & 1) == 0;
                    cbBlueLedExtern.Checked = ((state >> 9) & 1) == 0;
                    cbRedLedIntern.Checked = ((state >> 12) & 1) == 0;
                    cbRedLedExtern.Checked = ((state >> 11) & 1) == 0;
                });
            // LedInRead is cleared after SendDevice returns, so control events fired inside the
            // callback still see it set.
            LedInRead = false;
        }

        private void btReadLeds_Click(object sender, EventArgs e)
        {
            GetLed();
        }

        private void cbDigitalChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            SendDevice((device,func) =>
            {
                DigitalChannel cr = (DigitalChannel)cbDigitalChannel.SelectedItem;

                // Each 32-bit register at 0x500 holds two channels: even IDs in the low half and
                // odd IDs in the high half. For example, ID 5 is the upper half of register 0x502.
                uint value = device.ReadRegister(0x500 + cr.ID / 2);

                if (cr.ID % 2 == 1) value >>= 16;
                else value &= 0xFFFF;

                // The flag keeps cbDigitalSource_SelectedIndexChanged from writing the value it is
                // being set to back to the device.
                updatedigitalsource = true;
                cbDigitalSource.SelectedIndex = (int)value;
                updatedigitalsource = false;
            });
        }

        private void cbDigitalSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!updatedigitalsource)
            {
                SendDevice((device,func) =>
                {
                    DigitalChannel cr = (DigitalChannel)cbDigitalChannel.SelectedItem;
                    DigitalSource cs = (DigitalSource)cbDigitalSource.SelectedItem;

                    // Read-modify-write: the other channel's half of the register is preserved and
                    // only this channel's 16 bits are replaced.
                    uint value = device.ReadRegister(0x500 + cr.ID / 2);

                    if (cr.ID % 2 == 1) value = ((value & 0xFFFF) + (cs.ID << 16));
                    else value = ((value & 0xFFFF0000) + cs.ID);
                    device.WriteRegister(0x500 + cr.ID / 2, value);
                });
            }
        }

        private void btDigitalMultiplexer_Click(object sender, EventArgs e)
        {
            DigitalMultiplexerDlg dlg = new DigitalMultiplexerDlg(this);
            dlg.ShowDialog();
        }

        private void btReadRegister_Click(object sender, EventArgs e)
        {
            uint address;
            // tbPollStatusOrAddress also receives the poll status in hex, so it may already hold a
            // status rather than an address. A failed parse reads register 0.
            uint.TryParse(tbPollStatusOrAddress.Text, System.Globalization.NumberStyles.HexNumber, null, out address);

            SendDevice((device) =>
            {

                uint value = device.ReadRegister(address);
                // The value is shown as eight hex digits.
                tbRegisterValue.Text = value.ToString("X8");
            });
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Because the await is inside the try block, exceptions from the update check are also
        /// caught and shown.
        /// </summary>
        private async void btCheckForUpdates_Click(object sender, EventArgs e)
        {
            try
            {
                WebUpdateSettings webUpdateSettings = new WebUpdateSettings("W2100Config")
                {
                    DialogStyle = WebUpdateSettings.enDialogStyle.Forms
                };
                // The default software URL from the settings is passed through GetSoftwareInfoUrl
                // before use.
                webUpdateSettings.SoftwarePathUrl = GetSoftwareInfoUrl(webUpdateSettings.SoftwarePathUrl);

                WebUpdate webUpdate = new WebUpdate(webUpdateSettings, GetVersionString(), true);
                webUpdate.EvtDownloadFinished += OnDownloadUpdateFinished;
                await webUpdate.ShowDialogAndCheck();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error checking for update!\r\n\r\n" + exc.Message, "Error checking for update", MessageBoxButtons.OK);
            }
        }

        private void btAcquisitionGroups_Click(object sender, EventArgs e)
        {
            tbDiagnostics.Text = string.Empty;

            SendDevice(ShowAcquisitionGroups);
        }

        private void btBlockRead_Click(object sender, EventArgs e)
        {
            tbDiagnostics.Text = string.Empty;
            SendDevice((device,func) =>
                {
                    uint addr = 0x200;
                    // The start address 0x200 is written once to 0x9383, then 0x9384 is read
                    // repeatedly; addr only sets the count, giving nine reads (0x200 to 0x210 in
                    // steps of 2).
                    device.WriteRegisterTimeSlot(0x9383, addr, 0);
                    for (; addr <= 0x210; addr += 2)
                    {
                        uint regval = device.ReadRegisterTimeSlot(0x9384, 0);
                        tbDiagnostics.Text += regval.ToString("X8");
                        tbDiagnostics.Text += Environment.NewLine;
                    }
                });
        }

        private void btnLoadAssignedHeadstages_Click(object sender, EventArgs e)
        {
            LoadAssignedHeadstageList();
        }

        private void btnSaveAssignedHeadstages_Click(object sender, EventArgs e)
        {
            SaveAssignedHeadstageList();
        }

        /// <summary>
        /// Reads one serial number per line and assigns line n to timeslot n, up to
        /// numberOfAvailableTimeslots. A missing or non-numeric line (ReadLine returns null past
        /// the end) gives no SelectHeadstage call for that slot.
        /// </summary>
        private void LoadAssignedHeadstageList()
        {
            //Get the path of specified file
            using (OpenFileDialog openFileDlg = new OpenFileDialog())
            {
                openFileDlg.Filter = "list of headstages (*.whl)|*.whl|All files (*.*)|*.*";
                openFileDlg.FilterIndex = 1;
                openFileDlg.RestoreDirectory = true;

                if (openFileDlg.ShowDialog() != DialogResult.OK)
                    return;

                Cursor.Current = Cursors.WaitCursor;
                using (System.IO.StreamReader inputFile = new System.IO.StreamReader(openFileDlg.FileName))
                {
                    SendDevice((device,func) =>
                        {
                            for (int index = 0; index < numberOfAvailableTimeslots; index++)
                            {
                                uint serialnumber_headstage;
                                if (uint.TryParse(inputFile.ReadLine(), out serialnumber_headstage))
                                {
                                    func.SelectHeadstage(serialnumber_headstage, index);
                                }
                            }
                        });
                }
                // After assigning, the selections are re-read, then there is a 200 ms pause before
                // the device list is rebuilt.
                GetSelectedHeadstages(true);
                System.Threading.Thread.Sleep(200);
                GetDeviceList();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes each timeslot's headstage Entry on its own line in index order, the layout
        /// LoadAssignedHeadstageList reads back by line position.
        /// </summary>
        private void SaveAssignedHeadstageList()
        {
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = "list of headstages (*.whl)|*.whl|All files (*.*)|*.*";
            saveFileDlg.FilterIndex = 1;
            saveFileDlg.RestoreDirectory = true;
            if (saveFileDlg.ShowDialog() != DialogResult.OK)
                return;
            using (System.IO.StreamWriter outputFile = new System.IO.StreamWriter(saveFileDlg.FileName))
            {
                SendDevice((device,func) =>
                    {
                        for (int index = 0; index < numberOfAvailableTimeslots; index++)
                        {
                            Branelor.Usb.HeadStageIDTypeState headstageIdentification = func.GetSelectedHeadstageState(index);

                            outputFile.WriteLine(headstageIdentification.IdType.Entry);
                        }
                    });
            }
        }
    }
}
