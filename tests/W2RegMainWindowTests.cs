// W2Reg's main window (start, working frequency, headstages, selected headstage, headstage
// settings, stimulation), driven through its controls on the device stand-in.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Branelor.Usb;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit creates a new instance per test, so dev and func are connected afresh each time. The
    /// tests change device state through dev and func and then expect the window, driven by control
    /// names, to show it, or they drive the window and check what reached the device.
    /// </summary>
    public class W2RegMainWindowTests
    {
        // The device list is sorted by ID: 0 = 745, 1 = 1021 (in slot 0 at start), 2 = 1187, 3 = 1466.
        readonly CMeaUSBDeviceNet dev = new CMeaUSBDeviceNet();
        /// <summary>
        /// Wraps the same connected dev; tests use it to assign headstages to timeslots and to read
        /// back what the window wrote.
        /// </summary>
        readonly CW2100_FunctionNet func;

        public W2RegMainWindowTests()
        {
            // Connects to the first USB list entry; func is built only after this.
            dev.Connect(new CBranelorUsbListNet().GetUsbListEntry(0));
            func = new CW2100_FunctionNet(dev);
        }

        /// <summary>
        /// Setting Checked from code does not raise Click, so the handler is invoked directly once
        /// the box already shows the state a user click would leave.
        /// </summary>
        static void MultiMode(W2RegWindow w, bool on)
        {
            w.Get<CheckBox>("cbMultiHeadstageMode").Checked = on;
            w.Call("cbMultiHeadstageMode_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// SetSelected does not raise Click, so the handler runs once after all indices are
        /// selected; with no indices it re-runs on the current selection.
        /// </summary>
        static void ClickDeviceList(W2RegWindow w, params int[] indices)
        {
            var lb = w.Get<ListBox>("lbDeviceList");
            foreach (int i in indices)
                lb.SetSelected(i, true);
            w.Call("lbDeviceList_Click", lb, EventArgs.Empty);
        }

        // Mono sets a ContextMenuStrip's SourceControl only on WM_CONTEXTMENU (as the menu key sends it), not in Show.
        static void ContextMenuClick(W2RegWindow w, TextBox tb, string item)
        {
            // Captured before the click, since assigning swaps the box's ContextMenuStrip to the
            // unassign menu and the menu that was opened is the one that must be closed.
            var menu = tb.ContextMenuStrip;
            // WndProc is protected, so it is reached by reflection; an lParam of -1 marks the
            // message as coming from the keyboard.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tb, new object[] { Message.Create(tb.Handle, 0x7B, tb.Handle, new IntPtr(-1)) });
            w.Get<ToolStripMenuItem>(item).PerformClick();
            menu.Close();
        }

        /// <summary>
        /// The tests read 0xFFFF as a free timeslot.
        /// </summary>
        ushort SlotId(int slot)
        {
            return func.GetSelectedHeadstageState(slot).IdType.ID;
        }

        /// <summary>
        /// Start-up state with nothing but the window's own initialisation: single-headstage mode,
        /// four list entries, 1021 in slot 0 with a yellow LED, and the second timeslot box hidden.
        /// </summary>
        [Fact]
        public void StartShowsBoardReceiverAndTimeslots()
        {
            using (var w = new W2RegWindow())
            {
                Assert.Equal("W2100 Interface Board (IFB-00417)", w.Text("cbDevices"));
                Assert.Equal("SuperSpeed", w.Text("tbUSBSpeed"));
                Assert.Equal("IFB USB 3.0", w.Text("tbIFBType"));
                w.Click("btGetReceiverID");
                Assert.Equal("2301 / 0", w.Text("tbReceiverID"));
                Assert.Equal("Channel 4", w.Text("cbChannel"));
                // "Channel 4" pairs with 2418 MHz, which is 2400 + 6 × 3, the same
                // index-to-frequency rule the invalid-frequency theory uses with index 3.
                Assert.Equal("2418 MHz", w.Text("tbFrequency1"));
                Assert.Equal("2474 MHz", w.Text("tbFrequency2"));
                Assert.Equal("2406 MHz", w.Text("tbDefaultFrequency"));
                Assert.Equal("20000", w.Text("cbSampleRate"));
                Assert.False(w.Get<CheckBox>("cbMultiHeadstageMode").Checked);
                Assert.True(w.Get<GroupBox>("gbAnalogOut").Visible);
                Assert.Equal(4, w.Get<ListBox>("lbDeviceList").Items.Count);
                Assert.Equal("1021: W16 Aquisition Only, Acceleration Detector / Rat 1", w.Text("tbTimeslot0"));
                Assert.Equal(Color.Yellow, w.Get<LedLib2.LedBulb>("ledBulb0").Color);
                // Slot 0 holds a headstage, so its box carries the unassign menu; an empty slot
                // carries the assign menu (see the context menu test).
                Assert.Same(w.Get<ContextMenuStrip>("unassignContextMenu"), w.Get<TextBox>("tbTimeslot0").ContextMenuStrip);
                Assert.False(w.Get<TextBox>("tbTimeslot1").Visible);
                // No message box may appear during start-up; UiHelper would have recorded it.
                Assert.Empty(w.Modal.Messages);
            }
        }

        [Fact]
        public void ChoosingAChannelWritesThePairAndReadsItBack()
        {
            using (var w = new W2RegWindow())
            {
                // Setting SelectedIndex raises the change handler; the pump lets anything it posts
                // run. Index 5 gives 5 × 12 = 60 and 112 + 60 = 172, shown as 2400 + 60/2 = 2430
                // and 2400 + 172/2 = 2486 MHz.
                w.Get<ComboBox>("cbChannel").SelectedIndex = 5;
                UiHelper.Pump(50);
                Assert.Equal(60u, dev.ReadRegister(0x9285));
                Assert.Equal(172u, dev.ReadRegister(0x9485));
                Assert.Equal("2430 MHz", w.Text("tbFrequency1"));
                Assert.Equal("2486 MHz", w.Text("tbFrequency2"));
                Assert.Empty(w.Modal.Messages);
            }
        }

        /// <summary>
        /// Expected reset index: 40/12 = 3 for 40; 100/12 = 8 is above 7, so 0; 36 gives 3, but 150
        /// is not 112 + 36 = 148.
        /// </summary>
        [Theory]
        [InlineData(40u, 152u, 3)]  // not a multiple of 12
        [InlineData(100u, 212u, 0)] // channel above 7
        [InlineData(36u, 150u, 3)]  // second frequency does not match the first
        public void InvalidFrequencyPairIsResetWithMessage(uint f1, uint f2, int channel)
        {
            using (var w = new W2RegWindow())
            {
                // Written behind the window, then re-read through the button so the check runs on
                // these values.
                dev.WriteRegister(0x9285, f1);
                dev.WriteRegister(0x9485, f2);
                w.Click("btReadFrequency");
                Assert.Equal(new[] { "Invalid Frequency Configuration: Invalid receiver frequency configuration, resetting it to valid values!" }, w.Modal.Messages);
                Assert.Equal(channel, w.Get<ComboBox>("cbChannel").SelectedIndex);
                // The reset pair follows the same rule as a valid choice: channel × 12 and 112 +
                // channel × 12.
                Assert.Equal((uint)channel * 12, dev.ReadRegister(0x9285));
                Assert.Equal(112 + (uint)channel * 12, dev.ReadRegister(0x9485));
                Assert.Equal((2400 + channel * 6) + " MHz", w.Text("tbFrequency1"));
            }
        }

        /// <summary>
        /// The first receiver starts at 36 (index 3), so a second receiver at 36 shares its channel
        /// and one at 48 does not.
        /// </summary>
        [Theory]
        [InlineData(36u, true)]
        [InlineData(48u, false)]
        public void SameChannelOnBothReceiversIsWarned(uint otherFrequency1, bool warned)
        {
            using (var w = new W2RegWindow())
            {
                dev.WriteRegister(0x0010, 3);
                // The second receiver's first-frequency register sits 0x4000 above the first
                // receiver's 0x9285.
                dev.WriteRegister(0x9285 + 0x4000, otherFrequency1);
                w.Click("btReadFrequency");
                Assert.Equal(warned, w.Modal.Messages.Any(m => m.Contains("Both Receivers connected to this Interface Board use the same Working Frequency Channel")));
            }
        }

        [Fact]
        public void WithoutReceiverFrequenciesShowNoReceiver()
        {
            using (var w = new W2RegWindow())
            {
                // With 0 here, both the working and the default frequency reads are expected to
                // show "No Receiver" and to leave no channel selected (index -1).
                dev.WriteRegister(0x0010, 0);
                w.Click("btReadFrequency");
                w.Click("btReadDefaultFrequency");
                Assert.Equal(-1, w.Get<ComboBox>("cbChannel").SelectedIndex);
                Assert.Equal("No Receiver", w.Text("tbFrequency1"));
                Assert.Equal("No Receiver", w.Text("tbDefaultFrequency"));
            }
        }

        [Fact]
        public void DeselectAllThenSelectFromTheDeviceList()
        {
            using (var w = new W2RegWindow())
            {
                // Deselect-all empties slot 0, which shows "none" and a light-grey LED.
                w.Click("btnDeselectAllHeadstages");
                Assert.Equal("none", w.Text("tbTimeslot0"));
                Assert.Equal(Color.LightGray, w.Get<LedLib2.LedBulb>("ledBulb0").Color);
                // Index 2 is 1187 in the ID-sorted list; it also stays the list's selected item
                // after Select.
                ClickDeviceList(w, 2);
                w.Click("btSelectHeadstage");
                Assert.Equal(1187, SlotId(0));
                Assert.StartsWith("1187: W32 Aquisition Only", w.Text("tbTimeslot0"));
                Assert.Equal(1187, ((HeadstageIDTypeObject)w.Get<ListBox>("lbDeviceList").SelectedItem).IdType.ID);
                Assert.Empty(w.Modal.Messages);
            }
        }

        /// <summary>
        /// Messages begin with ": " because the boxes have an empty caption. In single mode 1021
        /// already fills the only slot, so one entry finds 0 free; in multi mode with 1021 in slot
        /// 0, four entries find only 3. Slot 0 keeps 1021 in every case.
        /// </summary>
        [Theory]
        [InlineData(false, 0, ": No Headstage selected")]
        [InlineData(false, 1, ": Only 0 Timeslots available")]
        [InlineData(true, 4, ": Only 3 Timeslots available")]
        public void SelectIsRefusedWithoutSelectionOrFreeTimeslots(bool multi, int count, string message)
        {
            using (var w = new W2RegWindow())
            {
                if (multi)
                {
                    MultiMode(w, true);
                    func.SelectHeadstage(1021, 0);
                }
                // Take(count) picks 745, 1187, 1466 and 1021 in that order; count 0 selects
                // nothing.
                ClickDeviceList(w, new[] { 0, 2, 3, 1 }.Take(count).ToArray());
                w.Click("btSelectHeadstage");
                Assert.Equal(new[] { message }, w.Modal.Messages);
                Assert.Equal(1021, SlotId(0));
                // In multi mode the refused selection must not fill slot 1 either.
                if (multi)
                    Assert.Equal(0xFFFF, SlotId(1));
            }
        }

        /// <summary>
        /// In multi mode at most four entries stay selected, and the oldest is dropped: after five
        /// clicks, 745, the first selected, is gone.
        /// </summary>
        [Fact]
        public void ClickTogglesAndMultiModeKeepsTheFourNewest()
        {
            using (var w = new W2RegWindow())
            {
                MultiMode(w, true);
                var lb = w.Get<ListBox>("lbDeviceList");
                // A fifth entry is added straight to the list so five can be selected; its ID is
                // expected to read as 2457.
                lb.Items.Add(new HeadstageIDTypeObject(new HeadStageIDType(0x00040999, func)));
                ClickDeviceList(w, 0, 1, 2, 3, 4);
                Assert.Equal(new[] { 1021, 1187, 1466, 2457 }, lb.SelectedItems.Cast<HeadstageIDTypeObject>().Select(o => (int)o.IdType.ID));
                // After the manual deselect, re-running the handler with no new indices keeps the
                // remaining three and does not bring 1187 back.
                lb.SetSelected(2, false);
                ClickDeviceList(w);
                Assert.Equal(new[] { 1021, 1466, 2457 }, lb.SelectedItems.Cast<HeadstageIDTypeObject>().Select(o => (int)o.IdType.ID));
            }
        }

        /// <summary>
        /// Slot 1 holds 1021, so the two selected entries fill the free slots 0 and 2 in list
        /// order, leaving slot 3 empty.
        /// </summary>
        [Fact]
        public void DoubleClickAssignsInListOrderToFreeTimeslots()
        {
            using (var w = new W2RegWindow())
            {
                MultiMode(w, true);
                func.SelectHeadstage(1021, 1);
                ClickDeviceList(w, 0, 2);
                // The handler is invoked directly with a null sender, as no mouse event is
                // simulated.
                w.Call("lbDeviceList_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(new[] { 745, 1021, 1187, 0xFFFF }, Enumerable.Range(0, 4).Select(s => (int)SlotId(s)));
                Assert.StartsWith("1187:", w.Text("tbTimeslot2"));
                Assert.Equal("none", w.Text("tbTimeslot3"));
            }
        }

        [Fact]
        public void DeselectReleasesOnlyTheChosenTimeslot()
        {
            using (var w = new W2RegWindow())
            {
                MultiMode(w, true);
                func.SelectHeadstage(1021, 0);
                func.SelectHeadstage(1187, 1);
                // cbHSSelection picks the timeslot that Deselect acts on; index 1 frees slot 1 and
                // leaves 1021 in slot 0.
                w.Get<ComboBox>("cbHSSelection").SelectedIndex = 1;
                w.Click("btDeselectHeadstage");
                Assert.Equal(1021, SlotId(0));
                Assert.Equal(0xFFFF, SlotId(1));
            }
        }

        /// <summary>
        /// With nothing selected in the list, assigning is refused. With list index 2 selected,
        /// 1187 goes to slot 2 and the box switches to the unassign menu; unassigning then empties
        /// the slot again.
        /// </summary>
        [Fact]
        public void ContextMenusAssignAndUnassignTheirTimeslot()
        {
            using (var w = new W2RegWindow())
            {
                MultiMode(w, true);
                var tb = w.Get<TextBox>("tbTimeslot2");
                var assign = w.Get<ContextMenuStrip>("assignContextMenu");
                var unassign = w.Get<ContextMenuStrip>("unassignContextMenu");
                Assert.Same(assign, tb.ContextMenuStrip);
                ContextMenuClick(w, tb, "assignHeadstageToolStripMenuItem");
                Assert.Equal(new[] { ": No Headstage selected" }, w.Modal.Messages);

                w.Get<ListBox>("lbDeviceList").SetSelected(2, true);
                ContextMenuClick(w, tb, "assignHeadstageToolStripMenuItem");
                Assert.Equal(1187, SlotId(2));
                Assert.StartsWith("1187:", tb.Text);
                Assert.Same(unassign, tb.ContextMenuStrip);

                ContextMenuClick(w, tb, "unassignHeadstageToolStripMenuItem");
                Assert.Equal(0xFFFF, SlotId(2));
                Assert.Equal("none", tb.Text);
            }
        }

        /// <summary>
        /// While sampling, the switch to multi mode is refused with a message, and device mode,
        /// checkbox, fourth timeslot box and header all stay in single mode; without sampling, all
        /// four switch.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MultiHeadstageModeIsRefusedWhileSampling(bool sampling)
        {
            using (var w = new W2RegWindow())
            {
                if (sampling)
                    w.Click("btSamplingOn");
                MultiMode(w, true);
                Assert.Equal(!sampling, func.GetMultiHeadstageMode());
                Assert.Equal(!sampling, w.Get<CheckBox>("cbMultiHeadstageMode").Checked);
                Assert.Equal(!sampling, w.Get<TextBox>("tbTimeslot3").Visible);
                Assert.Equal(sampling ? "Assigned Headstage:" : "Assigned Headstages:", w.Text("lblTimeslotHeader"));
                Assert.Equal(sampling, w.Modal.Messages.Any(m => m.Contains("Change of Multi Headstage Mode not possible")));
            }
        }

        [Fact]
        public void MultiHeadstageModeOffEmptiesTheOtherTimeslots()
        {
            using (var w = new W2RegWindow())
            {
                MultiMode(w, true);
                func.SelectHeadstage(1187, 0);
                func.SelectHeadstage(1021, 1);
                // Switching off is expected to empty slot 0 as well (0xFFFF), hide the extra boxes
                // and reset the timeslot selection to index 0.
                MultiMode(w, false);
                Assert.False(func.GetMultiHeadstageMode());
                Assert.Equal(0xFFFF, SlotId(0));
                Assert.False(w.Get<TextBox>("tbTimeslot1").Visible);
                Assert.Equal(0, w.Get<ComboBox>("cbHSSelection").SelectedIndex);
            }
        }

        [Fact]
        public void AssignmentIsSavedAndLoadedBackLineByLine()
        {
            // The name is unique per run, and the file is deleted in finally even when an
            // assertion fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".whl");
            try
            {
                using (var w = new W2RegWindow())
                {
                    MultiMode(w, true);
                    func.SelectHeadstage(1021, 0);
                    func.SelectHeadstage(1187, 1);
                    // Any file dialog is answered by typing the path into the first plain ComboBox
                    // with empty text and pressing Save or Open. The exact-type check skips
                    // classes derived from ComboBox.
                    w.Modal.OnDialog = form =>
                    {
                        form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = file;
                        form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    };
                    w.Click("btnSaveAssignedHeadstages");
                    // One line per timeslot; the empty slots 2 and 3 are written as 65535, the
                    // 0xFFFF that marks a free slot.
                    Assert.Equal(new[] { "268698621", "328867", "65535", "65535" }, File.ReadAllLines(file));

                    // Loading goes line by line: the unparsable "x" leaves 1021 in slot 0, and
                    // "1466" fills slot 1.
                    File.WriteAllLines(file, new[] { "x", "1466" });
                    w.Click("btnLoadAssignedHeadstages");
                    Assert.Equal(1021, SlotId(0));
                    Assert.Equal(1466, SlotId(1));
                    Assert.StartsWith("1466:", w.Text("tbTimeslot1"));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Battery charge arrives asynchronously, so messages are pumped for up to 30 × 100 ms
        /// until the box is filled; the LED turning green after sampling starts is awaited the same
        /// way.
        /// </summary>
        [Fact]
        public void SelectedHeadstageIsShownAndItsBatteryPolled()
        {
            using (var w = new W2RegWindow())
            {
                Assert.Equal("W2100-HS16-1021", w.Text("tbSelectedHeadstageID"));
                Assert.Equal("W16 Aquisition Only, Acceleration Detector", w.Text("tbSelectedHeadstageType"));
                Assert.Equal("Rat 1", w.Text("tbSelectedHeadstageName"));
                Assert.Equal("up to date", w.Text("tbSelectedHeadstageFirmware"));
                Assert.False(w.Get<Button>("btHeadstageFirmwareUpdate").Visible);
                Assert.False(w.Get<Button>("btStimulusParameters").Visible);
                Assert.Equal("Standby", w.Text("lbSelectedHeadstageState"));
                for (int i = 0; i < 30 && w.Text("tbBatteryCharge") == ""; i++)
                    UiHelper.Pump();
                Assert.Equal("90 %", w.Text("tbBatteryCharge"));
                w.Click("btSamplingOn");
                var led = w.Get<LedLib2.LedBulb>("ledBulb0");
                for (int i = 0; i < 30 && led.Color != Color.Green; i++)
                    UiHelper.Pump();
                Assert.Equal(Color.Green, led.Color);
            }
        }

        [Theory]
        [InlineData(false, "")]
        [InlineData(true, "87.3 %")]
        public void BatteryIsPolledExactlyAndNotDuringFirmwareUpdate(bool poll, string expected)
        {
            using (var w = new W2RegWindow())
            {
                // With the window's InFirmwareUpdate member set, no poll is expected within the
                // 1.5 s pump, so the box stays empty; otherwise the exact reading "87.3 %"
                // appears.
                w.Set("InFirmwareUpdate", !poll);
                w.Get<CheckBox>("chExactBatterieChargeCondition").Checked = true;
                UiHelper.Pump(1500);
                Assert.Equal(expected, w.Text("tbBatteryCharge"));
            }
        }

        /// <summary>
        /// 1187 needs an update (yellow, update button shown); 1466 has production firmware (red)
        /// and is the only one showing the stimulus button.
        /// </summary>
        [Theory]
        [InlineData(1187, "update needed", "Yellow", true, false)]
        [InlineData(1466, "production firmware", "Red", true, true)]
        public void FirmwareStateAndStimulusButtonFollowTheHeadstage(int id, string firmware, string color, bool update, bool stim)
        {
            using (var w = new W2RegWindow())
            {
                // The headstage is assigned behind the window, so the state button has to be
                // pressed to refresh the display.
                func.SelectHeadstage((uint)id, 0);
                w.Click("btGetSelectedHeadstageState");
                Assert.Equal(firmware, w.Text("tbSelectedHeadstageFirmware"));
                Assert.Equal(Color.FromName(color), w.Get<TextBox>("tbSelectedHeadstageFirmware").BackColor);
                Assert.Equal(update, w.Get<Button>("btHeadstageFirmwareUpdate").Visible);
                Assert.Equal(stim, w.Get<Button>("btStimulusParameters").Visible);
            }
        }

        /// <summary>
        /// Sampling shows the normal ID and "Sampling". The unknown ID 999 shows its number, with
        /// the not-responding label in place of the state label. An emptied slot shows "--" and
        /// keeps the state label visible.
        /// </summary>
        [Theory]
        [InlineData("sampling", "W2100-HS16-1021", "Sampling", false)]
        [InlineData("absent", "999", "Unknown State", true)]
        [InlineData("empty", "--", "Unknown State", false)]
        public void SelectedHeadstageStateIsShown(string setup, string id, string state, bool notResponding)
        {
            using (var w = new W2RegWindow())
            {
                if (setup == "sampling")
                    w.Click("btSamplingOn");
                else if (setup == "absent")
                    func.SelectHeadstage(999, 0);
                else
                    func.DeselectHeadstage(0);
                w.Click("btGetSelectedHeadstageState");
                Assert.Equal(id, w.Text("tbSelectedHeadstageID"));
                Assert.Equal(state, w.Text("lbSelectedHeadstageState"));
                Assert.Equal(notResponding, w.Get<Label>("lbSelectedHeadstageNotResponding").Visible);
                Assert.Equal(!notResponding, w.Get<Label>("lbSelectedHeadstageState").Visible);
            }
        }

        /// <summary>
        /// Each setting is changed through its control, then checked on the device or read back
        /// into the control.
        /// </summary>
        [Fact]
        public void HeadstageSettingsAreWrittenAndReadBack()
        {
            using (var w = new W2RegWindow())
            {
                Assert.Equal("disabled", w.Text("tbIRResetState"));
                w.Click("btEnableIRReset");
                Assert.Equal("enabled", w.Text("tbIRResetState"));

                // TX power index 3 lands in timeslot register 0x93E4 of slot 0, reads back as
                // "Step 3" and is flagged as non-default.
                w.Get<ComboBox>("cbTXPower").SelectedIndex = 3;
                Assert.Equal(3u, dev.ReadRegisterTimeSlot(0x93E4, 0));
                w.Click("btGetTXPower");
                Assert.Equal("Step 3", w.Text("cbTXPower"));
                Assert.True(w.Get<Label>("lbNonDefaultTXPower").Visible);

                // Sample rate and DAC range take effect as soon as the combo changes, with no
                // button pressed.
                w.Get<ComboBox>("cbSampleRate").SelectedItem = "50000";
                Assert.Equal(50000, dev.GetSamplerate(0));
                w.Get<ComboBox>("cbAnalogOutRange").SelectedIndex = 2;
                Assert.Equal(AnalogOut_DAC_Range_EnumNet.ANALOGOUT_DAC_RANGE_800MV_100UA, func.GetDacRange());

                // Enabling accelerometer selection 0 is expected to give a current rate of 800 for
                // slot 0.
                w.Get<ComboBox>("cbAccelSelection").SelectedIndex = 0;
                w.Click("btEnableAccel");
                Assert.Equal(800, func.GetAccelGyroCurrentRate(0));

                w.Get<TextBox>("tbNbOfChannels").Text = "4";
                w.Click("btSetChannels");
                // Only the analog count is checked; the other outputs are there because the
                // signature requires them.
                int analog, digital, motion, checksum, timestamp;
                dev.GetChannelLayout(out analog, out digital, out motion, out checksum, out timestamp, 0);
                Assert.Equal(4, analog);

                // Sampling on and off shows as 1 and 0 in register 0x0110.
                w.Click("btSamplingOn");
                Assert.Equal(1u, dev.ReadRegister(0x0110));
                w.Click("btSamplingOff");
                Assert.Equal(0u, dev.ReadRegister(0x0110));
                Assert.Empty(w.Modal.Messages);
            }
        }

        /// <summary>
        /// 0 Hz is flagged as non-default, and its description carries no order or corner
        /// frequency. 0.1 Hz on 1021 and 1 Hz on 1187 report 0.097 Hz and 1.002 Hz.
        /// </summary>
        [Theory]
        [InlineData(1021, "rb01Hz", false, "0: xButterworth HighPass 1 order 0.097 Hz (IIR)")]
        [InlineData(1021, "rb0Hz", true, "0: -Butterworth HighPass")]
        [InlineData(1187, "rb1Hz", false, "0: xButterworth HighPass 1 order 1.002 Hz (IIR)")]
        public void HighPassIsWrittenAndReadBack(int id, string radio, bool nonDefault, string filter)
        {
            using (var w = new W2RegWindow())
            {
                func.SelectHeadstage((uint)id, 0);
                w.Click("btGetSelectedHeadstageState");
                w.Get<RadioButton>(radio).Checked = true;
                // Lets anything the radio's change handler posts run before the read-back.
                UiHelper.Pump(50);
                w.Click("btReadFilterSettings");
                Assert.True(w.Get<RadioButton>(radio).Checked);
                Assert.Equal(nonDefault, w.Get<Label>("lbNonDefaultFilter").Visible);
                Assert.StartsWith(filter, w.Text("tbFilterProperty"));
                Assert.Empty(w.Modal.Messages);
            }
        }

        [Fact]
        public void HighPassIsRefusedWhenEveryTimeslotIsEmpty()
        {
            using (var w = new W2RegWindow())
            {
                // Read while 1021 still holds slot 0, before the mode change.
                uint before = dev.ReadRegisterTimeSlot(0x93C0, 0);
                MultiMode(w, true);
                w.Get<RadioButton>("rb0Hz").Checked = true;
                // With no headstage selected after the switch to multi mode, choosing 0 Hz is
                // refused; 1021 is put back in slot 0 so the register is compared on the same
                // headstage as the first read.
                Assert.Contains(": No headstage selected", w.Modal.Messages);
                func.SelectHeadstage(1021, 0);
                Assert.Equal(before, dev.ReadRegisterTimeSlot(0x93C0, 0));
            }
        }

        /// <summary>
        /// After the read-back only the chosen radio is checked, the non-default label shows for
        /// "off", and register 0x9403 is non-zero exactly when linearisation is on.
        /// </summary>
        [Theory]
        [InlineData(1021, "rbLinearisationOff", false, true)]
        [InlineData(745, "rbLinearisationOn", true, false)]
        public void LinearisationIsWrittenAndReadBack(int id, string radio, bool on, bool off)
        {
            using (var w = new W2RegWindow())
            {
                func.SelectHeadstage((uint)id, 0);
                w.Click("btGetSelectedHeadstageState");
                w.Get<RadioButton>(radio).Checked = true;
                UiHelper.Pump(50);
                w.Click("btReadFilterSettings");
                Assert.Equal(on, w.Get<RadioButton>("rbLinearisationOn").Checked);
                Assert.Equal(off, w.Get<RadioButton>("rbLinearisationOff").Checked);
                Assert.Equal(off, w.Get<Label>("lbNonDefaultFilter").Visible);
                Assert.Equal(on, dev.ReadRegisterTimeSlot(0x9403, 0) != 0);
            }
        }

        [Fact]
        public void NonDefaultLinearisationIsReported()
        {
            using (var w = new W2RegWindow())
            {
                // Any value other than the default in 0x93C2 makes the read report non-default
                // linearisation. Distinct collapses repeated copies of the message, and neither
                // radio ends up checked.
                dev.WriteRegisterTimeSlot(0x93C2, 12345, 0);
                func.SelectHeadstage(1021, 0);
                w.Click("btReadFilterSettings");
                Assert.Equal(new[] { ": The Headstage has a non default linearisation filter parameters" }, w.Modal.Messages.Distinct());
                Assert.False(w.Get<RadioButton>("rbLinearisationOn").Checked);
                Assert.False(w.Get<RadioButton>("rbLinearisationOff").Checked);
                Assert.True(w.Get<Label>("lbNonDefaultFilter").Visible);
            }
        }

        /// <summary>
        /// Names longer than 20 characters come back cut to their first 20. The name also shows in
        /// the selected-headstage panel, and writing it leaves 1021 in slot 0.
        /// </summary>
        [Theory]
        [InlineData("Left", "Left")]
        [InlineData("Cat", "Cat")]
        [InlineData("ABCDEFGHIJKLMNOPQRSTUVWXY", "ABCDEFGHIJKLMNOPQRST")]
        public void UserDefinedNameIsWrittenAndReadBack(string name, string expected)
        {
            using (var w = new W2RegWindow())
            {
                var tb = w.Get<TextBox>("tbUserDefinedName");
                tb.Text = name;
                w.Click("btWriteUserDefinedName");
                tb.Text = "";
                w.Click("btReadUserDefinedName");
                Assert.Equal(expected, tb.Text);
                w.Click("btGetSelectedHeadstageState");
                Assert.Equal(expected, w.Text("tbSelectedHeadstageName"));
                Assert.Equal(1021, SlotId(0));
            }
        }

        [Theory]
        [InlineData(1021, "12", "")]
        [InlineData(1466, "", "0.500")]
        public void DacOffsetsAndCalibrationAreWrittenAndReadBack(int id, string zero, string calib1)
        {
            using (var w = new W2RegWindow())
            {
                func.SelectHeadstage((uint)id, 0);
                string[] boxes = { "tbDacZero", "tbDacOffset1", "tbDacOffset2", "tbDACCalib1", "tbDACCalib2" };
                // Values line up with the boxes: zero, offset 1, offset 2, calibration 1,
                // calibration 2.
                string[] values = { "12", "-5", "7", "0.5", "1.25" };
                for (int i = 0; i < 5; i++)
                    w.Get<TextBox>(boxes[i]).Text = values[i];
                w.Click("btSetDacOffset");
                foreach (string box in boxes)
                    w.Get<TextBox>(box).Text = "";
                w.Click("btGetDacOffset");
                // Offsets 1 and 2 return on both headstages. The zero offset returns only on 1021,
                // the calibrations only on 1466, there with three decimals (0.500, 1.250).
                Assert.Equal(new[] { zero, "-5", "7", calib1, calib1 == "" ? "" : "1.250" }, boxes.Select(w.Text));
            }
        }

        /// <summary>
        /// Standby shows "pr1:" followed by 0x93E1, 0x93E0 and 0x93E3 (42, 5000, 7). Sampling shows
        /// "periodedev:" with 0x9258 read as a signed 16-bit value (0xFFFE = -2), then 0x9259 (3).
        /// </summary>
        [Theory]
        [InlineData(false, "pr1:42 5000 7")]
        [InlineData(true, "periodedev:-2 3")]
        public void ClockCorrectionReadsStandbyOrSamplingRegisters(bool sampling, string expected)
        {
            using (var w = new W2RegWindow())
            {
                dev.WriteRegisterTimeSlot(0x93E0, 5000, 0);
                dev.WriteRegisterTimeSlot(0x93E1, 42, 0);
                dev.WriteRegisterTimeSlot(0x93E3, 7, 0);
                dev.WriteRegisterTimeSlot(0x9258, 0xFFFE, 0);
                dev.WriteRegisterTimeSlot(0x9259, 3, 0);
                if (sampling)
                    w.Click("btSamplingOn");
                w.Click("btGetClockCorrection");
                Assert.Equal(expected, w.Text("tbClockCorrection"));
            }
        }

        [Fact]
        public void LedsAreWrittenAndReadBackWithoutWritingAgain()
        {
            using (var w = new W2RegWindow())
            {
                // The LED controls write a combined value as soon as they change, 0x16CD for these
                // three choices.
                w.Get<ComboBox>("cbRedLed").SelectedIndex = 1;
                w.Get<ComboBox>("cbBlueLed").SelectedIndex = 2;
                w.Get<CheckBox>("cbRedLedExtern").Checked = true;
                Assert.Equal(0x16CD, func.GetHeadstageOnOff(0));

                // Set directly on the device, so only the read button can bring it into the
                // controls.
                func.SetHeadstageOnOff(0x407, 0);
                w.Click("btReadLeds");
                Assert.Equal(3, w.Get<ComboBox>("cbBlueLed").SelectedIndex);
                Assert.Equal(0, w.Get<ComboBox>("cbRedLed").SelectedIndex);
                Assert.Equal(new[] { false, true, true, true },
                    new[] { "cbBlueLedIntern", "cbBlueLedExtern", "cbRedLedIntern", "cbRedLedExtern" }.Select(c => w.Get<CheckBox>(c).Checked));
                // Still 0x407, so the change handlers raised while the read updates the controls
                // must not write the value back.
                Assert.Equal(0x407, func.GetHeadstageOnOff(0));
            }
        }

        [Theory]
        [InlineData("3", 78u, 3u)]
        [InlineData("x", 0u, 0u)]
        public void InitialShiftIsWrittenToTheFourEntries(string shift, uint last, uint entry)
        {
            using (var w = new W2RegWindow())
            {
                // With 40 here, shift 3 gives 78 in 0x1F06 and 3 in 0x1F7F; the unparsable "x"
                // leaves both at 0.
                dev.WriteRegister(0x1F04, 40);
                w.Get<TextBox>("tbInitialShift").Text = shift;
                w.Click("btSetInitialShift");
                Assert.Equal(last, dev.ReadRegister(0x1F06));
                Assert.Equal(entry, dev.ReadRegister(0x1F7F));
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)] // multi-headstage mode: Stop, Clear and the poll act on the timeslot that Write selected
        public void StimulationIsWrittenStartedStoppedAndCleared(int slot)
        {
            using (var w = new W2RegWindow())
            {
                MultiMode(w, slot > 0);
                func.SelectHeadstage(1466, slot);
                w.Get<ComboBox>("cbHSSelection").SelectedIndex = slot;
                w.Click("btDigitalTriggerSetup");
                w.Get<ComboBox>("cbStimPattern").SelectedItem = "Bi Phase";
                w.Get<TextBox>("tbStimTime").Text = "2";
                w.Get<TextBox>("tbOtherTime").Text = "5";
                w.Get<TextBox>("tbDAC").Text = "100";
                w.Get<CheckBox>("cbLED1").Checked = true;
                w.Get<CheckBox>("cbLED2").Checked = true;
                w.Click("btWriteStimulation");
                w.Click("btStartStim");
                // Trigger state 3 follows from both LED boxes being checked at Write; the polled
                // status is awaited for up to 20 × 100 ms.
                Assert.Equal("3", w.Text("tbTriggerState"));
                for (int i = 0; i < 20 && w.Text("tbPollStatusOrAddress") != "3"; i++)
                    UiHelper.Pump();
                Assert.Equal("3", w.Text("tbPollStatusOrAddress"));

                w.Click("btStopStim");
                w.Click("btGetTriggerState");
                Assert.Equal("0", w.Text("tbTriggerState"));
                // After Clear, a new Start still reads 0.
                w.Click("btClearStimulationData");
                w.Click("btStartStim");
                Assert.Equal("0", w.Text("tbTriggerState"));
                Assert.Empty(w.Modal.Messages);
            }
        }

        [Theory]
        [InlineData("Single Phase")]
        [InlineData("Bi Phase")]
        [InlineData("Bi Phase loops")]
        [InlineData("Boost Only")]
        [InlineData("Bi Phase Switch Test")]
        [InlineData("Bi Phase Switch Time")]
        public void EachPatternIsWrittenToTheCheckedLed(string pattern)
        {
            using (var w = new W2RegWindow())
            {
                // 745 is used because 1021 refuses a stimulation pattern (see the last theory).
                func.SelectHeadstage(745, 0);
                w.Get<ComboBox>("cbStimPattern").SelectedItem = pattern;
                w.Get<CheckBox>("cbLED2").Checked = true;
                w.Click("btWriteStimulation");
                // Checked only after Write, so Start reports 2 rather than the 3 seen when both
                // boxes were checked before Write.
                w.Get<CheckBox>("cbLED1").Checked = true;
                w.Click("btStartStim");
                Assert.Equal("2", w.Text("tbTriggerState"));
                Assert.Empty(w.Modal.Messages);
            }
        }

        /// <summary>
        /// A null pattern on 1466 is refused by the window; a valid pattern on 1021 is refused with
        /// the device's error text.
        /// </summary>
        [Theory]
        [InlineData(null, 1466, ": No valid Pattern")]
        [InlineData("Single Phase", 1021, ": Error: 15 Invalid argument")]
        public void StimulationIsRefusedWithoutPatternOrStimulator(string pattern, int id, string message)
        {
            using (var w = new W2RegWindow())
            {
                func.SelectHeadstage((uint)id, 0);
                w.Get<ComboBox>("cbStimPattern").SelectedItem = pattern;
                w.Get<CheckBox>("cbLED1").Checked = true;
                w.Click("btWriteStimulation");
                Assert.Equal(new[] { message }, w.Modal.Messages);
            }
        }
    }
}
