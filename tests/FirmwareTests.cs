/*
 * Tests firmware update checks and dialogs against the simulated device. Each test resets the
 * simulation, connects to the first listed device with a chosen headstage id, and then uses either
 * a temporary firmware folder with an ini file and images, or the shipped Firmware folder. Dialog
 * tests assign UiHelper.OnDialog a callback that receives the dialog form. That callback uses When
 * to poll until the form is filled, click its buttons, record the row texts through Rows, and
 * close the form so the blocking update call returns. Temporary folders are collected in dirs and
 * deleted in Dispose, which xUnit calls on the fresh instance it makes for each test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Branelor.Usb;
using Branelor.UsbUpdateNetDll;
using Xunit;
using static Branelor.Usb.CFirmwareDestinationNet;

namespace Tests
{
    public class FirmwareTests : IDisposable
    {
        /// <summary>
        /// A zero destination, used in the InlineData rows to mean that no extra image is flashed
        /// before the check.
        /// </summary>
        const CFirmwareDestinationNet None = 0;
        /// <summary>
        /// The Firmware folder beside the test assembly, used by the headstage tests as the shipped
        /// firmware path.
        /// </summary>
        static readonly string Shipped = Path.Combine(Path.GetDirectoryName(typeof(FirmwareTests).Assembly.Location), "Firmware");
        /// <summary>
        /// Every folder made by Folder is added here, so Dispose deletes it recursively even when
        /// an assertion fails.
        /// </summary>
        readonly List<string> dirs = new List<string>();

        public void Dispose()
        {
            foreach (string dir in dirs)
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// ResetSimulation comes first so each test starts from a fresh simulation. The device is
        /// the first USB list entry, and the given headstage id is selected with 0 as the second
        /// argument.
        /// </summary>
        static CMeaUSBDeviceNet Connect(ushort headstage = 1021)
        {
            CMeaUSBDeviceNet.ResetSimulation();
            var dev = new CMeaUSBDeviceNet();
            dev.Connect(new CBranelorUsbListNet().GetUsbListEntry(0));
            new CW2100_FunctionNet(dev).SelectHeadstage(headstage, 0);
            return dev;
        }

        // A firmware folder listing the destinations, each with an image "<destination>.fw" of the version.
        string Folder(uint version, params CFirmwareDestinationNet[] dests)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            dirs.Add(dir);
            foreach (var d in dests)
                File.WriteAllText(Path.Combine(dir, d + ".fw"), $"; stand-in image\nversion=0x{version:X8}\n");
            File.WriteAllLines(Path.Combine(dir, "BranelorUsbUpdate.ini"),
                dests.Select(d => $"{d} = {d}.fw, {version >> 16}.{version & 0xFFFF}, {d}"));
            return dir;
        }

        /// <summary>
        /// Writes version 0x00020003, so 2.3, into the device for one destination through the
        /// normal update path, with empty status and progress callbacks. The headstage tests use it
        /// to put a variant image, such as an opto one, onto the headstage.
        /// </summary>
        void Flash(CMeaUSBDeviceNet dev, CFirmwareDestinationNet dest)
        {
            new CBranelorUsbFactoryNet().UpdateFirmware(Path.Combine(Folder(0x00020003, dest), dest + ".fw"),
                dev.GetUsbListEntry(), dest, s => { }, p => { }, false);
        }

        /// <summary>
        /// Hides every entry whose destination code is 128 or more. In
        /// UpdateDialogFlashesOneRowThenAll the expected rows lack the W4 headstage entry, and its
        /// device version stays 2.3 afterwards.
        /// </summary>
        static void HideHeadstageParts(IUpdateHandler handler, FirmwareCodeEntry entry)
        {
            if ((int)entry.destinationcode >= 128) entry.show = false;
        }

        // Runs act on the open dialog once ready() holds (or after 10 s), then closes the dialog.
        static void When(Form dlg, Func<bool> ready, Action act)
        {
            // The deadline makes act run anyway after 10 s, so a condition that never holds shows
            // up as an assertion mismatch rather than a hang.
            DateTime end = DateTime.Now.AddSeconds(10);
            // A Windows Forms timer ticks on the UI thread, so it runs inside the modal dialog's
            // message loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (!ready() && DateTime.Now < end) return;
                // The timer is disposed before act, so no further tick can run act a second time
                // while its clicks are being processed.
                timer.Dispose();
                // Close sits in finally, so the dialog closes and the blocking call returns even
                // when act throws.
                try { act(); } finally { dlg.Close(); }
            };
            timer.Start();
        }

        /// <summary>
        /// Searches nested controls too and takes the first match; a missing name throws on the [0]
        /// index.
        /// </summary>
        static Control Find(Form dlg, string name) => dlg.Controls.Find(name, true)[0];

        // The control of an UpdateDialog row: the designer's control is row 0, copies lie 25 pixels apart.
        static Control Row(Form dlg, string name, int row)
        {
            Control t = Find(dlg, name);
            // Matches a control in the same parent with the same Left and a Top of row × 25 below;
            // row 2, for example, is 50 pixels below. FirstOrDefault gives null when there is no
            // such row, and that null ends the loop in Rows.
            return t.Parent.Controls.Cast<Control>().FirstOrDefault(c => c.Left == t.Left && c.Top == t.Top + row * 25);
        }

        /// <summary>
        /// Gives one text per row: the destination without the CFD_TARGET_ prefix, the current
        /// version, its back color name, the lbNew text, and the new version only if that label is
        /// visible. Rows are joined with "|", for example "MCU1 2.3 Yellow New: 2.4".
        /// </summary>
        static string Rows(Form dlg)
        {
            var rows = new List<string>();
            for (int i = 0; Row(dlg, "lbDestination", i) != null; i++)
            {
                Control cur = Row(dlg, "lbCurrentVersion", i), next = Row(dlg, "lbNewVersion", i);
                rows.Add($"{Row(dlg, "lbDestination", i).Text.Replace("CFD_TARGET_", "")} {cur.Text} {cur.BackColor.Name} {Row(dlg, "lbNew", i).Text}"
                    + (next.Visible ? " " + next.Text : ""));
            }
            return string.Join("|", rows);
        }

        /// <summary>
        /// The dialog counts as filled once the first destination label no longer shows "label1".
        /// </summary>
        static bool Filled(Form dlg) => Find(dlg, "lbDestination").Text != "label1";

        [Fact]
        public void UpdateDialogFlashesOneRowThenAll()
        {
            // The device reports 2.3 for each destination and the folder offers 2.4. Rows are
            // recorded three times: before any click, after the update button of row 0, and after
            // Update all. The final check shows that the hidden W4 entry was never flashed.
            var dev = Connect();
            using (var check = new CheckForFirmwareUpdate(dev))
            using (var modal = new UiHelper())
            {
                check.OverwriteFirmwareEntryEvent += HideHeadstageParts;
                check.SetFirmwarePath(Folder(0x00020004, CFD_TARGET_MCU1, CFD_TARGET_FPGA1, CFD_TARGET_PIC_HEADSTAGE_W4, CFD_TARGET_RECEIVER1));
                check.GetNewFirmwareFromIniFile();
                check.ShowAllButton = true;
                var seen = new List<string>();
                modal.OnDialog = dlg => When(dlg, () => Filled(dlg), () =>
                {
                    seen.Add(Rows(dlg));
                    ((Button)Row(dlg, "btUpdate", 0)).PerformClick();
                    seen.Add(Rows(dlg));
                    ((Button)Find(dlg, "btUpdateAll")).PerformClick();
                    seen.Add(Rows(dlg));
                });
                // The assertions below rely on this call returning only after When has closed the
                // dialog.
                check.DoFirmwareUpdate(false);
                Assert.Equal(new[]
                {
                    "MCU1 2.3 Yellow New: 2.4|FPGA1 2.3 Yellow New: 2.4|RECEIVER1 2.3 Yellow New: 2.4",
                    "MCU1 2.4 Lime Up to date!|FPGA1 2.3 Yellow New: 2.4|RECEIVER1 2.3 Yellow New: 2.4",
                    "MCU1 2.4 Lime Up to date!|FPGA1 2.4 Lime Up to date!|RECEIVER1 2.4 Lime Up to date!",
                }, seen);
                Assert.Equal(0x00020003u, dev.GetFirmwareVersion(CFD_TARGET_PIC_HEADSTAGE_W4));
            }
        }

        [Fact]
        public void AutomaticModeUpdatesEverythingOnShown()
        {
            var dev = Connect();
            using (var check = new CheckForFirmwareUpdate(dev))
            using (var modal = new UiHelper())
            {
                check.SetFirmwarePath(Folder(0x00020004, CFD_TARGET_MCU1, CFD_TARGET_FPGA1));
                check.GetNewFirmwareFromIniFile();
                string seen = null;
                // No button is clicked here: the dialog is read once lbStatus says "Upgrade
                // finished". The text passed to DoFirmwareUpdate is expected in lbText, and both
                // status labels are expected to read "OK".
                modal.OnDialog = dlg => When(dlg, () => Find(dlg, "lbStatus").Text == "Upgrade finished", () =>
                    seen = Find(dlg, "lbText").Text + "|" + Rows(dlg) + "|" + Row(dlg, "lbUpdateStatus", 0).Text + Row(dlg, "lbUpdateStatus", 1).Text);
                check.DoFirmwareUpdate(true, "Too old");
                Assert.Equal("Too old|MCU1 2.4 Lime Up to date!|FPGA1 2.4 Lime Up to date!|OKOK", seen);
                // After the automatic update the device holds the folder's 2.4, so no update is
                // needed any more.
                Assert.False(check.CheckFirmwareUpdateNeeded());
            }
        }

        [Theory]
        [InlineData(0x00020004u, true, true, true, true)]
        [InlineData(0x00020003u, true, true, true, false)]  // same version
        [InlineData(0x00020004u, false, true, true, false)] // hidden by the handler
        [InlineData(0x00020004u, true, false, true, false)] // image missing
        [InlineData(0x00020004u, true, true, false, false)] // device version unreadable
        public void UpdateIsNeededOnlyForAShownNewerImage(uint version, bool shown, bool image, bool connected, bool needed)
        {
            // An update is expected only in the first row, where all four conditions hold: an
            // image newer than the device's 2.3, an entry the handler leaves shown, an image file
            // present, and a readable device.
            var dev = Connect();
            string dir = Folder(version, CFD_TARGET_FPGA1);
            // The image is deleted after the ini is written, so the ini still lists an entry whose
            // file is gone.
            if (!image) File.Delete(Path.Combine(dir, "CFD_TARGET_FPGA1.fw"));
            // Disconnecting before the check leaves the device version unreadable.
            if (!connected) dev.Disconnect();
            using (var check = new CheckForFirmwareUpdate(dev))
            {
                check.OverwriteFirmwareEntryEvent += (h, e) => e.show = shown;
                check.SetFirmwarePath(dir);
                check.GetNewFirmwareFromIniFile("BranelorUsbUpdate.ini");
                Assert.Equal(needed, check.CheckFirmwareUpdateNeeded());
            }
        }

        [Theory]
        [InlineData(1021, None, "UpToDate up to date Window")]
        [InlineData(1187, None, "UpdateNeeded update needed Yellow")]
        [InlineData(1466, None, "ProductionFirmware production firmware Red")]
        [InlineData(745, None, "W4NeedsStimulationFirmware needs W4 stimulation firmware Red")]
        [InlineData(1021, CFD_TARGET_PIC_HEADSTAGE_W4_OPTO, "W4StimulationNeedsNormal needs normal W4 firmware Red")]
        [InlineData(1187, CFD_TARGET_FPGA_W832_OPTO, "W832NeedsNormalFPGAFirmware needs normal FPGA firmware Red")]
        [InlineData(745, CFD_TARGET_PIC_HEADSTAGE_W832, "W832NeedsOptoFpgaFirmware needs Opto FPGA firmware Red")]
        [InlineData(999, None, "Unknown unkown Window")] // not in range: the PIC type cannot be read
        public void HeadstageFirmwareStatus(int id, CFirmwareDestinationNet flash, string expected)
        {
            // Each id selects a simulated headstage, and the optional Flash writes a variant image
            // that conflicts with it. The resulting enum, its text and its color name are joined
            // and compared; for example, id 1021 gives "UpToDate up to date Window".
            var dev = Connect((ushort)id);
            if (flash != None) Flash(dev, flash);
            var needed = BranelorUsbUpdateTools.GetFirmwareHSUpdateNeeded(dev, Shipped, 0);
            string text = BranelorUsbUpdateTools.GetStringAndColorFromFirmwareHSUpdateNeededEnum(needed, out Color color);
            Assert.Equal(expected, $"{needed} {text} {color.Name}");
        }

        /// <summary>
        /// Substring(11) strips "CFD_TARGET_". The version before the slash is the one read from
        /// the device and the one after it is from the file: after flashing FPGA_W832_OPTO with 2.3
        /// the row reads "2.3/0.0". " update" is added where updateneeded is set.
        /// </summary>
        static string ShownEntries(CMeaUSBDeviceNet dev, OverwriteFirmwareEntry handler)
        {
            using (var check = new CheckForFirmwareUpdate(dev))
            {
                check.OverwriteFirmwareEntryEvent += handler;
                check.SetFirmwarePath(Shipped);
                check.GetNewFirmwareFromIniFile();
                check.UpdateDictionary();
                return string.Join("|", check.GetFirmwareListDictionary().Values.Where(e => e.show).Select(e =>
                    $"{e.destinationname.Substring(11)} {DriverVersionNet.FormatVersion(e.version)}/{DriverVersionNet.FormatVersion(e.fileversion)}"
                    + (e.updateneeded ? " update" : "")));
            }
        }

        [Theory]
        [InlineData(1466, None, "PIC_HEADSTAGE_W832 1.0/2.3 update")] // production firmware
        [InlineData(1187, None, "PIC_HEADSTAGE_W832 2.1/2.3 update|FPGA_W832_NORMAL 2.1/2.3 update")]
        [InlineData(1187, CFD_TARGET_FPGA_W832_OPTO, "PIC_HEADSTAGE_W832 2.1/2.3 update|FPGA_W832_NORMAL 0.0/2.3 update|FPGA_W832_OPTO 2.3/0.0")]
        [InlineData(1021, None, "PIC_HEADSTAGE_W4 2.3/2.3")]
        [InlineData(745, None, "PIC_HEADSTAGE_W4 2.3/0.0|PIC_HEADSTAGE_W4_OPTO 0.0/2.3 update")]
        public void HeadstageListShowsTheVariantsOfThePicAndFpgaType(int id, CFirmwareDestinationNet flash, string expected)
        {
            var dev = Connect((ushort)id);
            if (flash != None) Flash(dev, flash);
            // Uses the prep dialog's handler, which leaves shown only the PIC and FPGA variants
            // expected for the given id and any flashed image.
            Assert.Equal(expected, ShownEntries(dev, W2100HSFirmwareUpdatePrepDlg.Update_OverwriteFirmwareEntryEvent));
        }

        [Fact]
        public void HeadstageCheckHidesBaseHardware()
        {
            // With headstage 1021 this handler leaves only headstage PIC and FPGA entries shown,
            // each at 2.3 on both sides and none needing an update.
            Assert.Equal("PIC_HEADSTAGE_W832 2.3/2.3|PIC_HEADSTAGE_W4 2.3/2.3|PIC_HEADSTAGE_W4_OPTO 2.3/2.3|PIC_HEADSTAGE_W4_BRAINCOM 2.3/2.3|"
                + "FPGA_W832_NORMAL 2.3/2.3|FPGA_W832_OPTO 2.3/2.3|FPGA_W832_BRAINCOM64 2.3/2.3|FPGA_W832_COMBI16 2.3/2.3",
                ShownEntries(Connect(), BranelorUsbUpdateTools.update_OverwriteFirmwareEntryEvent));
        }

        [Fact]
        public void PrepDialogListsHeadstagesAndUpdatesTheSelectedOne()
        {
            var dev = Connect(1187);
            var func = new CW2100_FunctionNet(dev);
            var seen = new List<string>();
            using (var check = new CheckForFirmwareUpdate(dev))
            using (var modal = new UiHelper())
            {
                check.SetFirmwarePath(Shipped);
                modal.OnDialog = dlg =>
                {
                    // DoW2100HSFirmwareUpdate first shows the headstage list dialog, and an
                    // UpdateDialog opens from its update button. The callback tells the two apart
                    // by type.
                    if (dlg is UpdateDialog)
                        When(dlg, () => Filled(dlg), () => { ((Button)Find(dlg, "btUpdateAll")).PerformClick(); seen.Add(Rows(dlg)); });
                    else
                    {
                        var list = (ListBox)Find(dlg, "lbHeadstages");
                        // The private ListColors field is read by reflection to get each list
                        // row's color, so renaming that field breaks this test.
                        var colors = (List<Color>)dlg.GetType().GetField("ListColors", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                        Func<string> items = () => string.Join("|", list.Items.Cast<HeadstageIDTypeObject>().Select((o, i) => $"{o.IdType.ID} {o.AdditionalText} {colors[i].Name}"));
                        var update = (Button)Find(dlg, "btFirmwareUpdateOk");
                        When(dlg, () => list.Items.Count > 0 && update.Enabled, () =>
                        {
                            seen.Add(items() + " selected " + func.GetSelectedHeadstageState(0).IdType.ID);
                            ((Button)Find(dlg, "btSelectAll")).PerformClick();
                            seen.Add(list.SelectedIndices.Count.ToString());
                            ((Button)Find(dlg, "btDeselectAll")).PerformClick();
                            update.PerformClick();
                            seen.Add(list.SelectedIndices.Count + " " + string.Join("", modal.Messages));
                            // Index 2 is headstage 1187 in the listed order 745, 1021, 1187, 1466.
                            list.SetSelected(2, true);
                            // This click opens the nested UpdateDialog, so its rows land in seen
                            // before the list is recorded again. By then 1187 shows as up to date
                            // and nothing is selected.
                            update.PerformClick();
                            seen.Add(items() + " selected " + list.SelectedIndices.Count);
                        });
                    }
                };
                check.DoW2100HSFirmwareUpdate();
            }
            Assert.Equal(new[]
            {
                "745 (needs W4 stimulation firmware) Red|1021 (up to date) Window|1187 (update needed) Yellow|1466 (production firmware) Red selected 1187",
                "4",
                "0 : No headstage selected or headstage does not respond!",
                "Headstage PIC W832 2.3 Lime Up to date!|Headstage FPGA 2.3 Lime Up to date!",
                "745 (needs W4 stimulation firmware) Red|1021 (up to date) Window|1187 (up to date) Window|1466 (production firmware) Red selected 0",
            }, seen);
        }
    }
}
