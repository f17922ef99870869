/*
 * Drives W2Reg's main window through its tools and dialogs, each test on a new W2RegWindow that
 * xunit disposes after it. Tests set controls or private fields through the window's reflection
 * helpers, click buttons and answer modal dialogs by assigning Modal.OnDialog, which receives each
 * dialog form as it opens. Handlers that need the dialog to be running first queue their work with
 * BeginInvoke. Some tests write registers straight to a CMeaUSBDeviceNet on the first USB list
 * entry and disconnect before clicking, then check what the window shows. Errors the window
 * reports are read from Modal.Messages.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Branelor.Usb;
using Branelor.WebUpdate.Dialog;
using Xunit;

namespace Tests
{
    // W2Reg's tools and dialogs: the main window as Program creates it, on a fresh device stand-in.
    public class W2RegToolsTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new test class instance for each test, so each test gets its own window,
        /// and the window's constructor calls CMeaUSBDeviceNet.ResetSimulation before the form is
        /// created.
        /// </summary>
        readonly W2RegWindow w = new W2RegWindow();

        /// <summary>
        /// Closes and disposes the form and the UiHelper that answers its dialogs.
        /// </summary>
        public void Dispose() => w.Dispose();

        [Fact]
        public void DigitalMultiplexer_ShowsAndWritesEachHalfOfTheRegister()
        {
            var channel = w.Get<ComboBox>("cbDigitalChannel");
            var source = w.Get<ComboBox>("cbDigitalSource");
            // Channels 36 and 37 are played against each other: every source written for one must
            // read back unchanged after the other has been written, which is what sharing one
            // register, half each, requires.
            channel.SelectedIndex = 36;
            Assert.Equal("DigitalInOfOutPort 0", source.Text);
            // Written while channel 36 is selected; channel 37 below still shows its old source,
            // and 36 later reads back as "DigitalIn 4".
            source.SelectedIndex = 20;
            channel.SelectedIndex = 37;
            Assert.Equal("Mux1 5", channel.Text);
            Assert.Equal("DigitalInOfOutPort 0", source.Text);
            // Index 99 goes to channel 37; it reads back as "One " (with the trailing space) after
            // channel 36 has been rewritten.
            source.SelectedIndex = 99;
            channel.SelectedIndex = 36;
            Assert.Equal("DigitalIn 4", source.Text);
            // Writing index 16 to channel 36 must leave channel 37's "One " intact and reads back
            // as "DigitalIn 0".
            source.SelectedIndex = 16;
            channel.SelectedIndex = 37;
            Assert.Equal("One ", source.Text);
            channel.SelectedIndex = 36;
            Assert.Equal("DigitalIn 0", source.Text);
        }

        [Fact]
        public void HeadstageTypeDialog_EditsTheCodeAndTheWindowShowsItsType()
        {
            // The dialog must open with the window's code, 1004; picking optical stimulation with
            // ADCs and OK must change the window's code to 1514 and fill in the matching type
            // string.
            w.Get<TextBox>("tbHeadstageTypeNumber").Text = "1004";
            string shown = null;
            // BeginInvoke defers the handler until the dialog's own message loop runs it, so the
            // dialog is set up before its controls are read and OK is clicked.
            w.Modal.OnDialog = f => f.BeginInvoke((Action)(() =>
            {
                shown = f.Controls.Find("tbHeadstageTypeNumber", true)[0].Text;
                ((RadioButton)f.Controls.Find("rbHSTypeOpticalStimulationWithADCs", true)[0]).PerformClick();
                ((Button)f.Controls.Find("btOk", true)[0]).PerformClick();
            }));
            w.Click("btShowHSTypeDlg");
            Assert.Equal("1004", shown);
            Assert.Equal("1514", w.Text("tbHeadstageTypeNumber"));
            Assert.Equal("W16 Optic Stimulation with ADCs, 2 Stimulation Channel(s), Acceleration Detector", w.Text("tbHeadstageTypeString"));

            // With no device the error is shown and the type string, which it can't look up, is cleared.
            w.Set("SelectedDevice", null);
            w.Click("btShowHSTypeDlg");
            Assert.Equal("", w.Text("tbHeadstageTypeString"));
            // Exactly one message is recorded for the missing device.
            Assert.Single(w.Modal.Messages);
        }

        [Theory]
        [InlineData("10G4", false)]
        [InlineData("1004", true)]
        public void HeadstageTypeDialog_InvalidHexOrCancelLeavesTheWindowAlone(string text, bool opens)
        {
            // "10G4" is not hexadecimal, so the dialog must never open; "1004" opens it, and the
            // handler closes it without OK, which is the cancel case. Either way the code stays as
            // typed and no type string appears.
            w.Get<TextBox>("tbHeadstageTypeNumber").Text = text;
            bool opened = false;
            w.Modal.OnDialog = f => { opened = true; f.Close(); };
            w.Click("btShowHSTypeDlg");
            Assert.Equal(opens, opened);
            Assert.Equal(text, w.Text("tbHeadstageTypeNumber"));
            Assert.Equal("", w.Text("tbHeadstageTypeString"));
        }

        [Fact]
        public void HeadstageFirmwareUpdate_FlashesTheOutdatedHeadstage()
        {
            // Setting SelectedIndex does not raise the list's Click event, and ListBox has no
            // PerformClick, so the click handler is invoked by reflection after the index is set.
            w.Click("btnDeselectAllHeadstages");
            var list = w.Get<ListBox>("lbDeviceList");
            list.SelectedIndex = 2; // 1187: PIC and FPGA 2.1, files 2.3
            w.Call("lbDeviceList_Click", list, EventArgs.Empty);
            w.Click("btSelectHeadstage");
            w.Click("btGetSelectedHeadstageState");
            Assert.Equal("update needed", w.Text("tbSelectedHeadstageFirmware"));
            string status = null;
            // PerformClick runs the update before returning, so lbStatus is read once the update
            // has finished.
            w.Modal.OnDialog = f => f.BeginInvoke((Action)(() =>
            {
                ((Button)f.Controls.Find("btUpdateAll", true)[0]).PerformClick();
                status = f.Controls.Find("lbStatus", true)[0].Text;
                f.Close();
            }));
            w.Click("btHeadstageFirmwareUpdate");
            // The state is read again so that the firmware text and the update button reflect the
            // flashed headstage.
            w.Click("btGetSelectedHeadstageState");
            Assert.Equal("Upgrade finished", status);
            Assert.Empty(w.Modal.Messages);
            Assert.Equal("up to date", w.Text("tbSelectedHeadstageFirmware"));
            Assert.False(w.Get<Button>("btHeadstageFirmwareUpdate").Visible);
        }

        [Fact]
        public void HeadstageFirmwareUpdate_IsRefusedInMultiHeadstageMode()
        {
            var multi = w.Get<CheckBox>("cbMultiHeadstageMode");
            // Setting Checked does not raise Click, so the handler is called by reflection to
            // switch the mode on.
            multi.Checked = true;
            w.Call("cbMultiHeadstageMode_Click", multi, EventArgs.Empty);
            var list = w.Get<ListBox>("lbDeviceList");
            list.SelectedIndex = 2;
            w.Call("lbDeviceList_Click", list, EventArgs.Empty);
            w.Click("btSelectHeadstage");
            w.Click("btGetSelectedHeadstageState");
            bool opened = false;
            w.Modal.OnDialog = f => { opened = true; f.Close(); };
            w.Click("btHeadstageFirmwareUpdate");
            Assert.False(opened);
            // The message is compared in full, leading ": " included.
            Assert.Equal(new[] { ": Please switch off \"Multi Headstage Mode\"!" }, w.Modal.Messages);
        }

        // The check at start (Rescan) opens the base-hardware list only when a part is outdated; the
        // button always opens it. Headstage parts are left out of it.
        [Fact]
        public void BaseHardwareUpdate_FlashesTheOutdatedBoardPart()
        {
            // A firmware folder unique to this run holds the ini, which maps a receiver target and
            // a headstage PIC target to receiver.fw at 2.4, and the receiver.fw file itself.
            string dir = Path.Combine(Path.GetTempPath(), "w2reg-fw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "BranelorUsbUpdate.ini"),
                "CFD_TARGET_RECEIVER1 = receiver.fw, 2.4, Receiver\nCFD_TARGET_PIC_HEADSTAGE_W832 = receiver.fw, 2.4, Headstage PIC\n");
            File.WriteAllText(Path.Combine(dir, "receiver.fw"), "version=0x00020004\n");
            // The private FirmwarePath field is pointed at that folder so the window reads the ini
            // from it.
            w.Set("FirmwarePath", dir);
            var rows = new List<string>();
            bool update = false;
            // Records destination, current version and new-version text each time the dialog
            // opens; once update is set it also clicks btUpdate and records the row again after
            // flashing.
            w.Modal.OnDialog = f => f.BeginInvoke((Action)(() =>
            {
                Func<string, string> text = name => f.Controls.Find(name, true)[0].Text;
                rows.Add(text("lbDestination") + " " + text("lbCurrentVersion") + " " + text("lbNew"));
                if (update)
                {
                    ((Button)f.Controls.Find("btUpdate", true)[0]).PerformClick();
                    rows.Add(text("lbDestination") + " " + text("lbCurrentVersion") + " " + text("lbNew"));
                }
                f.Close();
            }));
            var devices = w.Get<ComboBox>("cbDevices");
            try
            {
                // The start-up check runs with update false: the receiver is outdated, so the
                // dialog opens, one row is recorded and it closes untouched.
                w.Call("cbDevices_SelectionChangeCommitted", devices, EventArgs.Empty);
                update = true;
                // The button opens the dialog with update true, adding the row before flashing and
                // the row after it.
                w.Click("btFirmwareUpdateBaseHardware");
                // With the receiver now at 2.4 nothing is outdated, so this check must not open
                // the dialog and adds no row.
                w.Call("cbDevices_SelectionChangeCommitted", devices, EventArgs.Empty);
            }
            finally
            {
                // Deleted in finally so the folder goes even when a call throws.
                Directory.Delete(dir, true);
            }
            // Three rows: start-up check (2.3), button before flashing (2.3), button after
            // flashing (2.4 up to date); the last check adds none.
            Assert.Equal(new[] { "Receiver 2.3 New:", "Receiver 2.3 New:", "Receiver 2.4 Up to date!" }, rows);
            Assert.Empty(w.Modal.Messages);
        }

        [Fact]
        public void FirmwarePreparation_ListsTheHeadstagesAndUpdatesTheChosenOne()
        {
            var states = new List<string>();
            w.Modal.OnDialog = f =>
            {
                // OK in the preparation dialog opens UpdateDialog, which this same handler answers
                // by updating all and closing.
                if (f.Name == "UpdateDialog")
                {
                    f.BeginInvoke((Action)(() => { ((Button)f.Controls.Find("btUpdateAll", true)[0]).PerformClick(); f.Close(); }));
                    return;
                }
                // The list is filled in Shown, which pumps messages; OK is enabled when it is done.
                var ok = (Button)f.Controls.Find("btFirmwareUpdateOk", true)[0];
                // A Windows Forms timer ticks on the UI thread every 50 ms, so the list is only
                // read once OK has been enabled.
                var ready = new Timer { Interval = 50 };
                ready.Tick += (s, e) =>
                {
                    if (!ok.Enabled)
                        return;
                    // Disposing stops the timer, so the rest of this tick runs once.
                    ready.Dispose();
                    var list = (ListBox)f.Controls.Find("lbHeadstages", true)[0];
                    states.AddRange(list.Items.Cast<HeadstageIDTypeObject>().Select(i => i.IdType.ID + " " + i.AdditionalText));
                    list.SelectedIndex = 0;
                    ok.PerformClick();
                    // After OK, item 0 must show the updated headstage with its type and "(up to
                    // date)".
                    states.Add(list.Items[0].ToString());
                    f.Close();
                };
                ready.Start();
            };
            w.Click("btFirmwareUpdatePrep");
            // Four entries of ID plus state text, then item 0's text after the update.
            Assert.Equal(new[] { "745 (needs W4 stimulation firmware)", "1021 (up to date)", "1187 (update needed)", "1466 (production firmware)",
                "745: W4 Optic Stimulation with ADCs, 2 Stimulation Channel(s) (up to date)" }, states);
            Assert.Empty(w.Modal.Messages);
        }

        [Theory]
        [InlineData(true, "A newer version is available (installed: 0.0.0.0).", "Version 2.1.0.0 (Regular)\r\nFaster scan")]
        [InlineData(false, "Error checking for updates: Software URL File Error: ", "")]
        public void CheckForUpdates_ListsTheNewerVersionOrShowsTheError(bool served, string status, string versions)
        {
            // The server answers requests for the names in Files at Url; SoftwareInfo.xml points
            // the W2100Config entry at W2100.xml on the same server.
            var server = new TestServer();
            string url = server.Url;
            server.Files["SoftwareInfo.xml"] = "<BranelorSoftwareURLs><SoftwareURLs><SoftwareURL><Name>W2100Config</Name><UpdateInfo>" + url +
                "W2100.xml</UpdateInfo><Website>" + url + "</Website></SoftwareURL></SoftwareURLs></BranelorSoftwareURLs>";
            server.Files["W2100.xml"] = "<Root><UpdateInfo><VersionInfo><Version>2.1</Version><UpdateLevel>Regular</UpdateLevel>" +
                "<ReleaseNotes><![CDATA[Faster scan]]></ReleaseNotes></VersionInfo></UpdateInfo></Root>";
            // Mono's RefreshSection does nothing: the setting goes into the configuration in force, which
            // Mono keeps in memory (no file is written).
            object system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var settings = ((Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            // Only the served case adds SoftwareInfoUrl; without it the check fails with a
            // Software URL File Error.
            if (served)
                settings.Add("SoftwareInfoUrl", url + "SoftwareInfo.xml");
            try
            {
                w.Click("btCheckForUpdates");
                // The check dialog is still open after the click returns, so it is looked up among
                // Application.OpenForms.
                Form dialog = Application.OpenForms.Cast<Form>().Single(f => f is IUpdateCheckDialog);
                Control label = dialog.Controls.Find("labelStatus", true)[0];
                // Pumps up to 100 times for 100 ms each, about ten seconds, while the status still
                // shows the checking text.
                for (int i = 0; i < 100 && label.Text == "Checking for updates..."; i++)
                    UiHelper.Pump(100);
                // StartsWith, because the error text goes on after the prefix and the versions box
                // goes on after the first release notes.
                Assert.StartsWith(status, label.Text);
                Assert.StartsWith(versions, dialog.Controls.Find("textBoxVersions", true)[0].Text);
            }
            finally
            {
                // Closes every check dialog and removes the setting even after a failed assertion,
                // so later tests do not inherit them.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f is IUpdateCheckDialog).ToArray())
                    dialog.Close();
                settings.Remove("SoftwareInfoUrl");
                server.Dispose();
            }
        }

        [Theory]
        [InlineData("btReadCalibRegIF", -1, 36899 + 2 * 512, "RE1 2: fb (IF filter calibration value (4-9)): 5  fbcf (IF filter auto calibration): fail", 11)]
        [InlineData("btReadCalibRegHS", 0, 0x9323 + 0x40, "1fb (IF filter calibration value (4-9): 5  fbcf (IF filter auto calibration): fail", 3)]
        public void CalibrationRegisters_AreDecodedIntoTheDiagnosticDialog(string button, int slot, int address, string line, int lines)
        {
            // Writes 0x15 before the window connects: to the plain register when slot is -1,
            // otherwise into that time slot.
            var device = new CMeaUSBDeviceNet();
            device.Connect(new CBranelorUsbListNet().GetUsbListEntry(0));
            if (slot < 0)
                device.WriteRegister((uint)address, 0x15);
            else
                device.WriteRegisterTimeSlot((uint)address, 0x15, slot);
            device.Disconnect();
            string text = null;
            w.Modal.OnDialog = f => { text = f.Controls.Find("tbDiagnostic", true)[0].Text; f.Close(); };
            w.Click(button);
            // RemoveEmptyEntries drops blank lines, so lines counts non-empty lines only.
            string[] shown = text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(lines, shown.Length);
            Assert.Contains(shown, l => l.StartsWith(line));
        }

        // Under Mono a multiline TextBox with a window re-measures all its text on each +=, so the
        // 518-line FPGA dump would take minutes: the dumps go to a tbDiagnostics box without a window.
        [Theory]
        [InlineData("btHSFPGADump", new uint[] { 0x93B5, 0x41, 0x93B6, 0x3000ABCD, 0x93B5, 0x44, 0x93B6, 0x0203 }, 518, 7, "5) time, pin, dac, current, loop, left: 0000 3 43981 0 2 3 / 0")]
        [InlineData("btBlockRead", new uint[] { 0x201, 0xBEEF }, 9, 1, "0000BEEF")]
        public void HeadstageDumps_ShowTheHeadstageRegistersInTheDiagnosticsBox(string button, uint[] writes, int lines, int index, string line)
        {
            var device = new CMeaUSBDeviceNet();
            device.Connect(new CBranelorUsbListNet().GetUsbListEntry(0));
            // writes holds address, value pairs, each written into time slot 0.
            for (int i = 0; i < writes.Length; i += 2)
                device.WriteRegisterTimeSlot(writes[i], writes[i + 1], 0);
            device.Disconnect();
            // The private tbDiagnostics field is replaced before the click, so the dump is written
            // into this box.
            w.Set("tbDiagnostics", new TextBox { Multiline = true });
            w.Click(button);
            string[] shown = w.Text("tbDiagnostics").Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(lines, shown.Length);
            // The line at index is compared exactly, not by prefix.
            Assert.Equal(line, shown[index]);
        }

        // btAcquisitionGroups lists the acquisition groups; btChannelTest selects all channels and the
        // motion sensor, btEnableAccel only the motion sensor.
        [Theory]
        [InlineData("", "0/AI0: 4 / 16 (2) XXXX------------|Totalsize: 4|Channels in Block: 8|Digital: 1")]
        [InlineData("btEnableAccel", "0/AI0: 4 / 16 (2) XXXX------------|1/AI4: 6 / 6 (2) XXXXXX|Totalsize: 10|Channels in Block: 14|Digital: 1")]
        [InlineData("btChannelTest", "0/AI0: 16 / 16 (2) XXXXXXXXXXXXXXXX|1/AI4: 6 / 6 (2) XXXXXX|Totalsize: 22|Channels in Block: 26|Digital: 1")]
        public void AcquisitionGroups_ShowWhatTheDebugButtonsSet(string button, string groups)
        {
            // Four channels are set first; the optional button then changes the selection before
            // the groups are listed.
            w.Get<TextBox>("tbNbOfChannels").Text = "4";
            w.Click("btSetChannels");
            if (button != "")
                w.Click(button);
            w.Click("btAcquisitionGroups");
            // Newlines become "|" so the whole text fits one InlineData string. In the expected
            // values, Totalsize is the sum of the groups' first counts (4, 4+6=10, 16+6=22) and
            // Channels in Block rises by the same amounts (8, 14, 26).
            Assert.Equal(groups, w.Text("tbDiagnostics").Replace(Environment.NewLine, "|"));
            Assert.Empty(w.Modal.Messages);
        }

        // Register buttons and filter-coefficient buttons, read back with btReadRegister (address from
        // tbPollStatusOrAddress).
        [Theory]
        [InlineData("btSetReg92FFTo3", "92FF", "00000003")]
        [InlineData("btSetReg92FFTo3 btSetReg92FFTo0", "92FF", "00000000")]
        [InlineData("btSetReg9F13To1", "9F13", "00000001")]
        [InlineData("btSetReg9F12To1", "9F12", "00000001")]
        [InlineData("btFilterUnity", "9E20", "40000000")]
        [InlineData("btFilterLowpass", "600", "40000000")]
        public void RegisterButtons_WriteWhatReadRegisterReadsBack(string buttons, string address, string value)
        {
            // Buttons are space-separated and clicked in order; in the second case the 0 written
            // last must replace the 3.
            foreach (string button in buttons.Split(' '))
                w.Click(button);
            // The address is typed as hexadecimal without a prefix; the value reads back as eight
            // hexadecimal digits.
            w.Get<TextBox>("tbPollStatusOrAddress").Text = address;
            w.Click("btReadRegister");
            Assert.Equal(value, w.Text("tbRegisterValue"));
        }

        // Mono here opens a document by executing it: the page, found but not executable, gives "Access
        // denied" (a wrong path gives "Cannot find the specified file"). PATH is emptied for the click, so
        // that no document opener can start a browser where there is one.
        [Fact]
        public void Help_OpensIndexHtmlBesideTheExe()
        {
            // The page must exist beside the executable with W2Reg's help title, so the single
            // "Access denied" below shows this path was the one opened.
            string page = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "html", "index.html");
            Assert.Contains("<title>W2Reg Help</title>", File.ReadAllText(page));
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", "");
            try
            {
                w.Click("btHelp");
            }
            finally
            {
                // Restored in finally so later tests keep the real PATH.
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.Equal(new[] { ": Access denied" }, w.Modal.Messages);
        }

        [Fact]
        public void AudioOut_ReadsAndWritesTheAudioChannel()
        {
            // No OK is clicked: selecting index 3 and closing is enough for the second open to
            // show Channel 3; both opens must list 17 channels.
            string shown = null;
            w.Modal.OnDialog = f =>
            {
                var channel = (ComboBox)f.Controls.Find("cbAudioOutChannel", true)[0];
                shown = channel.Items.Count + " " + channel.Text;
                channel.SelectedIndex = 3;
                f.Close();
            };
            w.Click("btAudioOut");
            Assert.Equal("17 none", shown);
            w.Click("btAudioOut");
            Assert.Equal("17 Channel 3", shown);
            Assert.Empty(w.Modal.Messages);
        }

        [Fact]
        public void AnalogOutOptions_ReadAndWriteTheChannelOfEachOutput()
        {
            string shown = null;
            // The handler reads pick when it runs, so changing it later changes what the later
            // opens write.
            int pick = 6;
            w.Modal.OnDialog = f =>
            {
                var outputs = (ListBox)f.Controls.Find("lbOutputs", true)[0];
                var channel = (ComboBox)f.Controls.Find("cbOutputChannel", true)[0];
                // Records the output count and output 0's channel, then output 1's channel after
                // selecting it; pick is then written to output 1.
                shown = outputs.Items.Count + " " + channel.Text;
                outputs.SelectedIndex = 1;
                shown += " / " + channel.Text;
                channel.SelectedIndex = pick;
                f.Close();
            };
            w.Click("btAnalogOutOptions");
            Assert.Equal("4 Channel 1 / Channel 2", shown);
            w.Click("btAnalogOutOptions");
            Assert.Equal("4 Channel 1 / Channel 6", shown);
            // A W4 headstage has no channel 6: nothing is selected, and a channel chosen is still written.
            var device = new CMeaUSBDeviceNet();
            device.Connect(new CBranelorUsbListNet().GetUsbListEntry(0));
            // Selects headstage 745 on the device directly, so the window sees it only through the
            // device.
            new CW2100_FunctionNet(device).SelectHeadstage(745, 0);
            device.Disconnect();
            pick = 3;
            w.Click("btAnalogOutOptions");
            // Output 1 still holds 6, which this headstage cannot show, so no channel is selected;
            // the 3 picked here must still be written.
            Assert.Equal("4 Channel 1 / ", shown);
            w.Click("btAnalogOutOptions");
            Assert.Equal("4 Channel 1 / Channel 3", shown);
        }

        [Fact]
        public void StimulusParameters_ShowTheStimulatorOfTheSelectedHeadstage()
        {
            w.Click("btnDeselectAllHeadstages");
            var list = w.Get<ListBox>("lbDeviceList");
            // The comment gives 1466 as list item 3; it is selected and its state read the same
            // way as in the firmware test.
            list.SelectedIndex = 3; // 1466, electrical stimulation
            w.Call("lbDeviceList_Click", list, EventArgs.Empty);
            w.Click("btSelectHeadstage");
            w.Click("btGetSelectedHeadstageState");
            string shown = null;
            w.Modal.OnDialog = f =>
            {
                // Joins the current-range items and the boost pre-time with "|" for one
                // comparison.
                shown = string.Join("|", ((ListBox)f.Controls.Find("lbCurrentRange", true)[0]).Items.Cast<object>()) + "|" +
                    f.Controls.Find("tbBoostPreTime", true)[0].Text;
                f.Close();
            };
            w.Click("btStimulusParameters");
            Assert.Equal("Channel 1: 250000 nA|Channel 2: 100000 nA|80", shown);
        }

        [Fact]
        public void DigitalMultiplexerDialog_SharesTheRegistersWithTheMainWindow()
        {
            // Main window writes DigitalIn 4 (source index 20, as the first test reads it) to
            // channel 37 before the dialog opens.
            var channel = w.Get<ComboBox>("cbDigitalChannel");
            var source = w.Get<ComboBox>("cbDigitalSource");
            channel.SelectedIndex = 37;
            source.SelectedIndex = 20;
            string shown = null;
            w.Modal.OnDialog = f =>
            {
                var channels = (ListBox)f.Controls.Find("lbDestinationChannel", true)[0];
                var sources = (ComboBox)f.Controls.Find("cbSource", true)[0];
                ((ComboBox)f.Controls.Find("cbDestination", true)[0]).SelectedIndex = 1;
                // Dialog destination 1, channel index 5 is the window's channel 37 ("Mux1 5"), and
                // must show the DigitalIn 4 written there.
                channels.SelectedIndex = 5;
                shown = channels.Text + " " + sources.Text;
                // Channel index 4 is the window's channel 36; writing source 108 there must show
                // in the window and leave channel 37 unchanged.
                channels.SelectedIndex = 4;
                sources.SelectedIndex = 108; // DigDataFromReceiver 0: source ID 128
                f.Close();
            };
            w.Click("btDigitalMultiplexer");
            Assert.Equal("Mux1 5 DigitalIn 4", shown);
            channel.SelectedIndex = 36;
            Assert.Equal("DigDataFromReceiver 0", source.Text);
            channel.SelectedIndex = 37;
            Assert.Equal("DigitalIn 4", source.Text);
        }
    }
}
