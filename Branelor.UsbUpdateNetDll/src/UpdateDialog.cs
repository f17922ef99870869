/*
 * Shows a fixed dialog that lists firmware destinations with their current and available versions,
 * and flashes firmware to a USB device one destination at a time. Each refresh asks the
 * IUpdateHandler to rebuild its dictionary, then SetFirmwares redraws one row per shown entry and
 * resizes the form. The designer's controls form row 0, and further rows are cloned 25 pixels
 * apart. Flashing is started from a row button, from Update All, or automatically when the dialog
 * is shown. UpdateFirmware disconnects the device, runs the factory update while its callbacks
 * pump messages, and then retries the reconnect, with runningupdate blocking the form from closing
 * meanwhile.
 */
using Branelor.Usb;

using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;

namespace Branelor
{
    namespace UsbUpdateNetDll
    {
        // Eventhandler for UpdateEvent Event
        public delegate void Update();
        public delegate void PrepareForFirmwareUpdate( bool prepare);
        public delegate void PrepareDialog(Form dlg);
        public delegate void OverwriteFirmwareEntry(IUpdateHandler handler, FirmwareCodeEntry entry);

        /// <summary>
        /// Contract the dialog relies on: GetPath is joined with the entry's filename, GetDevice
        /// supplies the connection to drop and restore, UpdateDictionary runs before every redraw,
        /// and UpdateNewFirmwareFromIniFile runs after each automatic update. Of the four events,
        /// the dialog itself subscribes only to UpdateEvent.
        /// </summary>
        public interface IUpdateHandler
        {
            // events to add/remove event handlers
            event PrepareForFirmwareUpdate PrepareForFirmwareUpdateEvent;
            event Update UpdateEvent;
            event PrepareDialog PrepareDialogEvent;
            event OverwriteFirmwareEntry OverwriteFirmwareEntryEvent;

            String GetPath();
            CBranelorUsbNet GetDevice();
            FirmwareCodeListDictionary GetFirmwareListDictionary();
            void PrepareForFirmwareUpdateEventHandler(bool prepare);
            void PrepareDialogEventHandler(Form dlg);
            void UpdateDictionary();
            void UpdateNewFirmwareFromIniFile();

        };

        // class UpdateDialog is a dialog that manages the firmware update thru the
        // service mode without program restart
        // it shows all firmware versions that are supported by this program version and
        // the available firmware versions
        public class UpdateDialog : System.Windows.Forms.Form
        {
            /// <summary>
            /// Designer geometry for a single row, captured once so that each layout pass adds an
            /// offset to these values instead of adding to an already grown size.
            /// </summary>
            int gbFirmwareVersions_Size_Height_orig;
            int panelBottom_Location_Y_orig;
            int panelUpdateAll_Location_Y_orig;
            int ClientSize_Height_orig;

            Color btUpdate_BackColor;
            /// <summary>
            /// Maps a destination code to its row index in firmwareLines. It is rebuilt on every
            /// SetFirmwares, and DoAllUpdates uses it to find the row to blink.
            /// </summary>
            Dictionary<CFirmwareDestinationNet, int> EntryToLine = new Dictionary<CFirmwareDestinationNet, int>();
            System.Windows.Forms.Timer blinkTimer = new System.Windows.Forms.Timer();
            /// <summary>
            /// True only while UpdateFirmware is flashing or reconnecting. FormClosing checks it
            /// because DoEvents in the callbacks lets close requests through.
            /// </summary>
            bool runningupdate;
            bool automatic;
            /// <summary>
            /// True for the duration of an Update All click, so every SetFirmwares run inside
            /// DoAllUpdates keeps the row buttons and OK disabled.
            /// </summary>
            bool allupdates;
            /// <summary>
            /// Index 0 holds the designer's own controls and higher indices hold clones. The array
            /// stays null until the first SetFirmwares with ShowCount &gt; 0.
            /// </summary>
            FirmwareEntryLine[] firmwareLines;
            IUpdateHandler updateHandler;
            Label blinkLabel;
            /// <summary>
            /// Read only by SetFirmwares, so it must be set before the dialog is shown to affect
            /// the first layout.
            /// </summary>
            public bool ShowAllButton;

            /// <summary>
            /// Vertical pixel step between rows. It also sets how much the group box, panels and
            /// client area grow per extra row.
            /// </summary>
            const int LineDistance = 25;
            int blink_counter;

            #region Windows Control Elements
            private System.Windows.Forms.GroupBox gbFirmwareVersions;
            private System.Windows.Forms.Button btUpdate;
            private System.Windows.Forms.Label lbNewVersion;
            private System.Windows.Forms.Label lbNew;
            private System.Windows.Forms.Label lbCurrentVersion;
            private System.Windows.Forms.Label lbDestination;
            /// <summary>
            /// Groups the six controls of one row so they can be filled, hidden or disposed
            /// together.
            /// </summary>
            internal class FirmwareEntryLine {
                internal System.Windows.Forms.Label lbDestination;
                internal System.Windows.Forms.Label lbCurrentVersion;
                internal System.Windows.Forms.Label lbNew;
                internal System.Windows.Forms.Label lbNewVersion;
                internal System.Windows.Forms.Button btUpdate;
                internal System.Windows.Forms.Label lbUpdateStatus;
            }

            // Required designer variable.
            private System.ComponentModel.IContainer components;
            private System.Windows.Forms.ProgressBar progressBar;
            private System.Windows.Forms.Label lbStatus;
            #endregion
            private System.Windows.Forms.Label lbUpdateStatus;
            private System.Windows.Forms.Panel panelBottom;
            private System.Windows.Forms.Button btOk;
            private System.Windows.Forms.Label lbText;
            private System.Windows.Forms.Panel panelUpdateAll;
            private System.Windows.Forms.Button btUpdateAll;

            public UpdateDialog(IUpdateHandler updateHandler)
            {
                this.updateHandler = updateHandler;
                // Lets the handler force a refresh, which redraws the rows through
                // UpdateDictionary and SetFirmwares.
                updateHandler.UpdateEvent += new Update( updateHandler_UpdateEvent);
                InitializeComponent();
                this.lbText.Text = "";
                this.lbStatus.Text = "";
                // save original values
                gbFirmwareVersions_Size_Height_orig = gbFirmwareVersions.Size.Height;
                panelBottom_Location_Y_orig = panelBottom.Location.Y;
                panelUpdateAll_Location_Y_orig = panelUpdateAll.Location.Y;
                ClientSize_Height_orig = ClientSize.Height;
                // Default background for the version labels when no yellow or lime marker applies.
                btUpdate_BackColor = btUpdate.BackColor;

                // prepare a Timer that toggles the visibility of the blinkLabel
                blinkTimer.Tick += new System.EventHandler(blinkTimer_Tick);
                // this sets the interval between toogles to 200 ms
                blinkTimer.Interval=200;
            }

            // do update handling
            void updateHandler_UpdateEvent()
            {
                // The dictionary is refreshed first so SetFirmwares draws current data.
                updateHandler.UpdateDictionary();
                SetFirmwares();
            }
            // set automatic, i.e. updates will be done automatically and
            // the update button is not accessable
            public void SetAutomatic()
            {
                // Must be called before the dialog is shown, because the Shown handler reads this
                // flag to start DoAllUpdates. SetFirmwares then hides the row buttons and keeps OK
                // disabled.
                automatic = true;
            }
            // set dialog caption
            public void SetCaption(string caption)
            {
                this.Text = caption;
            }
            // set additional text, e.g. why update is necessary
            public void SetText(string text)
            {
                this.lbText.Text = text;
            }

            // disable all buttons to prevent user interaction during updates
            void DisableUpdate()
            {
                // Relies on firmwareLines having been built by an earlier SetFirmwares. The later
                // refresh re-enables controls from the new state.
                btOk.Enabled = false;
                foreach (FirmwareEntryLine l in firmwareLines)
                    l.btUpdate.Enabled = false;
                btUpdateAll.Enabled = false;
            }

            // set all firmware entries
            void SetFirmwares()
            {
                // Rows are filled in the dictionary's enumeration order, and only entries with
                // show set get one. uncount counts the rows whose update button ends up enabled.
                // With ShowCount 0 no row is touched and the layout shrinks by one LineDistance,
                // because (0 - 1) * 25 = -25.
                FirmwareCodeListDictionary list = updateHandler.GetFirmwareListDictionary();
                int uncount = 0; // unchecked count
                if (list.ShowCount > 0)
                {
                    // remove old lines that are no longer needed
                    if (firmwareLines != null && firmwareLines.Length != list.ShowCount)
                    {
                        // Starts at 1 because row 0 is the designer's controls, which stay on the
                        // form and are reused.
                        for (int i = 1; i < firmwareLines.Length; i++)
                        {
                            FirmwareEntryLine l = firmwareLines[i];
                            gbFirmwareVersions.Controls.Remove(l.lbDestination);
                            gbFirmwareVersions.Controls.Remove(l.lbCurrentVersion);
                            gbFirmwareVersions.Controls.Remove(l.lbNew);
                            gbFirmwareVersions.Controls.Remove(l.lbNewVersion);
                            gbFirmwareVersions.Controls.Remove(l.btUpdate);
                            gbFirmwareVersions.Controls.Remove(l.lbUpdateStatus);
                            l.lbDestination.Dispose();
                            l.lbCurrentVersion.Dispose();
                            l.lbNew.Dispose();
                            l.lbNewVersion.Dispose();
                            l.btUpdate.Dispose();
                            l.lbUpdateStatus.Dispose();
                        }
                        // Setting the array to null makes the block below rebuild it at the new
                        // size.
                        firmwareLines = null;
                    }

                    if (firmwareLines == null)
                    {
                        // Sized by ShowCount while the loop below writes one row per entry with
                        // show set, so the two counts must agree.
                        firmwareLines = new FirmwareEntryLine[list.ShowCount];
                        FirmwareEntryLine l = new FirmwareEntryLine();
                        l.lbDestination = this.lbDestination;
                        l.lbCurrentVersion = this.lbCurrentVersion;
                        l.lbNew = this.lbNew;
                        l.lbNewVersion = this.lbNewVersion;
                        l.btUpdate = this.btUpdate;
                        l.lbUpdateStatus = this.lbUpdateStatus;
                        firmwareLines[0] = l;
                        for (int i = 1; i < list.ShowCount; i++)
                        {
                            l= new FirmwareEntryLine();
                            // Row i is the template shifted down by i * LineDistance. For example,
                            // row 2's destination label lands at Y 27 + 50 = 77.
                            l.lbDestination = CopyLabel(lbDestination, i);
                            l.lbCurrentVersion = CopyLabel(lbCurrentVersion, i);
                            l.lbNew = CopyLabel(lbNew, i);
                            l.lbNewVersion = CopyLabel(lbNewVersion, i);
                            l.btUpdate = CopyButton(btUpdate, i);
                            l.lbUpdateStatus = CopyLabel(lbUpdateStatus, i);
                            firmwareLines[i] = l;
                        }
                    }
                    EntryToLine.Clear();
                    int pos = 0;
                    foreach (KeyValuePair<CFirmwareDestinationNet, FirmwareCodeEntry> c in list)
                        if (c.Value.show)
                        {
                            FirmwareEntryLine l = firmwareLines[pos];
                            FirmwareCodeEntry e = c.Value;
                            // Records which row each destination was drawn in, for the blinking in
                            // DoAllUpdates.
                            EntryToLine.Add(e.destinationcode, pos);
                            Color markercolor = btUpdate_BackColor;
                            // A marker is applied only when the file is valid, version status is 0
                            // and a file version exists. For example, device 5 with file 7 gives
                            // Yellow (newer file available), while device 7 with file 7 gives
                            // Lime.
                            if (e.filevalid && e.versionstatus == 0 && e.fileversion != 0)
                            {
                                if (e.version < e.fileversion)
                                    markercolor = Color.Yellow;
                                else
                                    markercolor = Color.Lime;
                            }
                            // The shared click handler reads the entry back from Tag, because
                            // cloned buttons all use the same handler.
                            l.btUpdate.Tag = e;

                            // Prefers the display name and falls back to destinationname when it
                            // is null or empty.
                            if (e.nice_destinationname != null && e.nice_destinationname != "")
                                l.lbDestination.Text = e.nice_destinationname;
                            else
                                l.lbDestination.Text = e.destinationname;
                            if (e.versionstatus == 0)
                                l.lbCurrentVersion.Text = DriverVersionNet.FormatVersion(e.version);
                            else
                                l.lbCurrentVersion.Text = "N/A";
                            l.lbCurrentVersion.BackColor = markercolor;
                            // Three cases follow: no usable version information (blank "New"
                            // column), up to date, or newer file shown with its version.
                            if (e.versionstatus != 0 || e.fileversion == 0)
                            {
                                // Writes into the entry object taken from the handler's
                                // dictionary, so code that reads this entry later also sees status
                                // 1.
                                e.versionstatus = 1; // assume that version status is not supported if file version is 0
                                // because then there is no version information in the file
                                if (e.version == 0)
                                    l.lbCurrentVersion.Text = "N/A";
                                l.lbNew.Text = "";
                                l.lbNewVersion.Visible = false;

                            }
                            else if (e.version >= e.fileversion)
                            {
                                l.lbNew.Text = "Up to date!";
                                l.lbNewVersion.Visible = false;
                            }
                            else
                            {
                                l.lbNew.Text = "New:";
                                l.lbNewVersion.Visible = true;
                                l.lbNewVersion.Text = DriverVersionNet.FormatVersion(e.fileversion);
                                l.lbNewVersion.BackColor = markercolor;
                            }
                            // A row button is enabled only for entries that need an update and
                            // only outside an Update All run. Each enabled button counts toward
                            // enabling Update All.
                            if (!e.updateneeded || allupdates)
                                l.btUpdate.Enabled = false;
                            else
                            {
                                l.btUpdate.Enabled = true;
                                uncount++;
                            }
                            // In automatic mode buttons are hidden. "OK" appears only for entries
                            // that need no update, have version status 0 and a valid file, and
                            // every other entry gets blank text.
                            if (automatic)
                            { // we are automatic; not user interaction with button possible
                                l.btUpdate.Visible = false;
                                if (e.updateneeded || e.versionstatus != 0 || !e.filevalid)
                                    l.lbUpdateStatus.Text = "";
                                else l.lbUpdateStatus.Text = "OK";
                            }
                            else
                            {
                                l.btUpdate.Visible = true;
                                l.lbUpdateStatus.Text = "";
                            }
                            pos++;
                        }
                }
                // Only enable updateAll Button if there are any updates in the list
                if (uncount > 0)
                    btUpdateAll.Enabled = true;
                else
                    btUpdateAll.Enabled = false;
                
                // adjust the layout depending on number of entries in firmware list
                gbFirmwareVersions.Size = new Size(gbFirmwareVersions.Size.Width, gbFirmwareVersions_Size_Height_orig + (list.ShowCount - 1) * LineDistance);
                // With the designer values, ShowCount 3 adds 2 * 25 = 50 pixels: the group box
                // grows to 114 and the client height to 322, and both panels move down by 50.
                panelUpdateAll.Location = new Point(panelUpdateAll.Location.X, panelUpdateAll_Location_Y_orig + (list.ShowCount - 1) * LineDistance);
                panelBottom.Location = new Point(panelBottom.Location.X, panelBottom_Location_Y_orig + (list.ShowCount - 1) * LineDistance);
                ClientSize = new Size(ClientSize.Width, ClientSize_Height_orig + (list.ShowCount - 1) * LineDistance);
                if (ShowAllButton)
                    panelUpdateAll.Visible = true;
                else
                    panelUpdateAll.Visible = false;
                // Update All keeps OK disabled. Automatic mode also hides Update All whatever
                // ShowAllButton says, and only DoAllUpdates re-enables OK.
                if (allupdates)
                    btOk.Enabled = false;
                else if (automatic)
                {
                    btOk.Enabled = false;
                    panelUpdateAll.Visible = false;
                }
                else
                    btOk.Enabled = true;
                // the callback may be used to adjust the text entries in the dialog
                updateHandler.PrepareDialogEventHandler(this);
            }

            // copy a label and insert it into a Groupbox
            Label CopyLabel(Label source, int pos)
            {
                // Copies position and style but not text, since SetFirmwares sets the text. The
                // copy is added to the group box, so the removal loop in SetFirmwares must take it
                // out again.
                Label l = new Label();
                l.Location = new Point(source.Location.X, source.Location.Y + pos * LineDistance);
                l.Size = new Size( source.Size.Width, source.Size.Height);
                l.AutoSize = source.AutoSize;
                l.BorderStyle = source.BorderStyle;
                l.TextAlign = source.TextAlign;
                gbFirmwareVersions.Controls.Add(l);
                return l;
            }

            // copy a button and insert it into a Groupbox
            Button CopyButton(Button source, int pos)
            {
                // Wired to the same btUpdate_Click as the template, so the Tag set in SetFirmwares
                // tells the handler which entry to flash.
                Button b = new Button();
                b.Text = source.Text;
                b.Location = new Point(source.Location.X, source.Location.Y + pos * LineDistance);
                b.Size = new Size(source.Size.Width, source.Size.Height);
                b.Click += new EventHandler(btUpdate_Click);
                gbFirmwareVersions.Controls.Add(b);
                return b;
            }

            // called when update button is clicked
            void btUpdate_Click(object sender, EventArgs e)
            {
                // Buttons are disabled first because the update callbacks call DoEvents, which
                // would otherwise accept further clicks mid-flash. The final refresh re-enables
                // them from the new state.
                DisableUpdate();
                FirmwareCodeEntry entry = (FirmwareCodeEntry)((Button)sender).Tag;
                UpdateFirmware(entry);
                progressBar.Value = 0;
                updateHandler.UpdateDictionary();
                SetFirmwares();
            }

            // actually do update
            void UpdateFirmware( FirmwareCodeEntry entry)
            {
                // A new factory is created for each update, and the device's list entry is
                // captured before disconnecting so it can be used to flash and reconnect.
                CBranelorUsbFactoryNet factory = new CBranelorUsbFactoryNet();
                CBranelorUsbNet dev = updateHandler.GetDevice();
                CBranelorUsbListEntryNet l = dev.GetUsbListEntry();
                // do ignore changed firmware codes and versions
                // the callback may be used to move the firmware file to a different location temporarily (internal use)
                updateHandler.PrepareForFirmwareUpdateEventHandler(true);

                // Set before Disconnect so that any close request raised while the callbacks pump
                // messages is refused.
                runningupdate = true;
                dev.Disconnect();
                // The firmware path is the handler's directory joined with the entry's filename.
                // The status and progress callbacks update lbStatus and progressBar.
                factory.UpdateFirmware(Path.Combine(updateHandler.GetPath(), entry.filename),l, entry.destinationcode, OnMyUpdateFirmwareStatusChange, OnMyUpdateFirmwareProgress, false);
                Thread.Sleep(100);
                // Connect returns 0 on success. Trace with failures throughout: passes i = 0 to 2
                // retry silently after 100 ms, and passes 3 to 5 first show a message. At i = 6
                // the application exits, so there are seven connect attempts in all. A locked
                // status from pass 3 on leaves the loop with the device still unconnected.
                uint r = dev.Connect(l);
                int i = 0;
                while (r != 0)
                {
                    if (i == 6)
                    {
                        MessageBox.Show("Upgrade Failed: Terminating the Application!", "Upgrade Failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // Cleared before Application.Exit so that the FormClosing raised by the
                        // exit is not cancelled by the running-update check.
                        runningupdate = false;
                        Application.Exit();
                        break;
                    }

                    if (i >= 3)
                    {
                        if (r == CBranelorUsbNet.Status_DeviceLocked)
                        {
                            MessageBox.Show("The device is permanently locked by another instance");
                            break;
                        }
                        else
                        {
                            MessageBox.Show("Please Power-cycle the device and wait until the device has rebooted", "Power-cycle",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    dev.Disconnect();
                    Thread.Sleep(100);
                    r = dev.Connect(l);
                    i++;
                }
                runningupdate = false;

                // Also reached after the locked-device break, so the handler is always told the
                // update phase ended unless the application is exiting.
                updateHandler.PrepareForFirmwareUpdateEventHandler(false);
            }

            // update action callbacks from firmware update process
            void OnMyUpdateFirmwareStatusChange(String text)
            {
                lbStatus.Text = text;
                Application.DoEvents();
            }

            void OnMyUpdateFirmwareProgress(int p)
            {
                // With the default range, p must lie within 0 to 100 or setting Value throws.
                progressBar.Value = p;
                Application.DoEvents();
            }

            // Shown event is used to initially update the list content (we could do this without this event)
            // and to run the automatic firmware update until there is no update needed anymore
            void UpdateDialog_Shown(object sender, EventArgs e)
            {
                // Fills the list when the dialog first appears. In automatic mode it then flashes
                // until nothing needs an update, blocking this handler until done.
                updateHandler.UpdateDictionary();
                SetFirmwares();
                if (automatic)
                {
                    DoAllUpdates();
                }
            }

            void DoAllUpdates()
            {
                // Sentinel code, so the first pass does not count as a repeat unless an entry
                // actually carries this code.
                CFirmwareDestinationNet previouscode = unchecked((CFirmwareDestinationNet)0xFFFFFFFF);
                for(; ;)
                {
                    // find entry with updateneeded
                    FirmwareCodeListDictionary list = updateHandler.GetFirmwareListDictionary();
                    FirmwareCodeEntry e =null;
                    // Scans every dictionary entry, shown or not, and takes the first one with
                    // updateneeded set.
                    foreach (KeyValuePair<CFirmwareDestinationNet, FirmwareCodeEntry> c in list)
                    if (c.Value.updateneeded)
                    {
                        e = c.Value;
                        break;
                    }
                    if (e == null)
                    {	// success, no more updates
                        break;
                    }

                    // Picking the same destination twice in a row means the last flash did not
                    // clear updateneeded. OK is re-enabled but now closes with Cancel.
                    if (previouscode == e.destinationcode)
                    {
                        MessageBox.Show("Upgrade Failed", "Upgrade Failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        progressBar.Value = 0;
                        btOk.Enabled = true;
                        // Return DialogResult::Cancel to abort anything
                        btOk.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    previouscode=e.destinationcode;
                    uint version_before = e.version;

                    // Looks up the entry's row through EntryToLine, hides its button and blinks
                    // its status label instead.
                    firmwareLines[EntryToLine[e.destinationcode]].btUpdate.Visible = false;
                    blinkLabel = firmwareLines[EntryToLine[e.destinationcode]].lbUpdateStatus;
                    blinkLabel.Text = "In Progress";
                    blink_counter = 0;
                    // This is a WinForms timer, so its ticks only run when the UI thread processes
                    // messages, which happens in the DoEvents calls of the update callbacks.
                    blinkTimer.Enabled = true;

                    UpdateFirmware(e);
                    blinkTimer.Enabled = false;
                    blinkLabel.Text = "";

                    // Reloads the available firmware, rebuilds the dictionary and redraws, in that
                    // order, before the new version is read back.
                    updateHandler.UpdateNewFirmwareFromIniFile();
                    updateHandler.UpdateDictionary();
                    SetFirmwares();

                    uint version_after = updateHandler.GetFirmwareListDictionary()[previouscode].version;

                    // Success needs the version to have changed and to equal the file version. For
                    // example, before 5 and file 7: after 7 continues, but after 5 or after 6
                    // fails.
                    if (version_before == version_after || (updateHandler.GetFirmwareListDictionary()[previouscode].fileversion != version_after))
                    {
                        MessageBox.Show("Upgrade Failed", "Upgrade Failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        progressBar.Value = 0;
                        btOk.Enabled = true;
                        // Return DialogResult::Cancel to abort anything
                        btOk.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
                // Reached only through the break, when no entry needs an update any more.
                lbStatus.Text = "Upgrade finished";
                progressBar.Value = 0;
                btOk.Enabled = true;
            }
            void blinkTimer_Tick(object sender, EventArgs e)
            {
                // The text is toggled rather than Visible. Counter 0 shows it, counter 4 blanks
                // it, and counter 5 wraps back to 0.
                if(blink_counter == 0)
                    blinkLabel.Text = "In Progress";
                if(blink_counter == 4)
                    blinkLabel.Text = "";
                blink_counter++;
                if(blink_counter == 5)
                    blink_counter = 0;
            }

            void UpdateDialog_FormClosing(object sender, FormClosingEventArgs e)
            {
                // Also cancels closing through the title bar or Alt+F4 while flashing, because
                // DoEvents lets those requests through.
                if (runningupdate)
                {
                    MessageBox.Show("Form could not be closed during running update");
                    e.Cancel = true;
                }
            }

            void btUpdateAll_Click(object sender, EventArgs e)
            {
                DisableUpdate();
                // Keeps row buttons and OK disabled through every refresh inside DoAllUpdates. It
                // is cleared afterwards so the final refresh restores normal enabling. A failure
                // inside DoAllUpdates leaves OK set to return Cancel.
                allupdates = true;
                DoAllUpdates();
                allupdates = false;
                progressBar.Value = 0;
                updateHandler.UpdateDictionary();
                SetFirmwares();
            }

            protected override void Dispose(bool disposing)
            {
                // Disposes the designer container. Cloned row controls are children of the group
                // box and are disposed with it.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region Windows Form Designer generated code
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.gbFirmwareVersions = new System.Windows.Forms.GroupBox();
                this.lbUpdateStatus = new System.Windows.Forms.Label();
                this.btUpdate = new System.Windows.Forms.Button();
                this.lbNewVersion = new System.Windows.Forms.Label();
                this.lbNew = new System.Windows.Forms.Label();
                this.lbCurrentVersion = new System.Windows.Forms.Label();
                this.lbDestination = new System.Windows.Forms.Label();
                this.progressBar = new System.Windows.Forms.ProgressBar();
                this.lbStatus = new System.Windows.Forms.Label();
                this.panelBottom = new System.Windows.Forms.Panel();
                this.btOk = new System.Windows.Forms.Button();
                this.lbText = new System.Windows.Forms.Label();
                this.panelUpdateAll = new System.Windows.Forms.Panel();
                this.btUpdateAll = new System.Windows.Forms.Button();
                this.gbFirmwareVersions.SuspendLayout();
                this.panelBottom.SuspendLayout();
                this.panelUpdateAll.SuspendLayout();
                this.SuspendLayout();
                // 
                // gbFirmwareVersions
                // 
                this.gbFirmwareVersions.Controls.Add(this.lbUpdateStatus);
                this.gbFirmwareVersions.Controls.Add(this.btUpdate);
                this.gbFirmwareVersions.Controls.Add(this.lbNewVersion);
                this.gbFirmwareVersions.Controls.Add(this.lbNew);
                this.gbFirmwareVersions.Controls.Add(this.lbCurrentVersion);
                this.gbFirmwareVersions.Controls.Add(this.lbDestination);
                this.gbFirmwareVersions.Location = new System.Drawing.Point(12, 79);
                this.gbFirmwareVersions.Name = "gbFirmwareVersions";
                this.gbFirmwareVersions.Size = new System.Drawing.Size(401, 64);
                this.gbFirmwareVersions.TabIndex = 0;
                this.gbFirmwareVersions.TabStop = false;
                this.gbFirmwareVersions.Text = "Firmware";
                // 
                // lbUpdateStatus
                // 
                this.lbUpdateStatus.AutoSize = true;
                this.lbUpdateStatus.Location = new System.Drawing.Point(337, 28);
                this.lbUpdateStatus.Name = "lbUpdateStatus";
                this.lbUpdateStatus.Size = new System.Drawing.Size(35, 13);
                this.lbUpdateStatus.TabIndex = 5;
                this.lbUpdateStatus.Text = "label1";
                // 
                // btUpdate
                // 
                this.btUpdate.Location = new System.Drawing.Point(340, 23);
                this.btUpdate.Name = "btUpdate";
                this.btUpdate.Size = new System.Drawing.Size(55, 21);
                this.btUpdate.TabIndex = 4;
                this.btUpdate.Text = "Update";
                this.btUpdate.Click += new System.EventHandler( this.btUpdate_Click);
                // 
                // lbNewVersion
                // 
                this.lbNewVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lbNewVersion.Location = new System.Drawing.Point(280, 25);
                this.lbNewVersion.Name = "lbNewVersion";
                this.lbNewVersion.Size = new System.Drawing.Size(39, 19);
                this.lbNewVersion.TabIndex = 3;
                this.lbNewVersion.Text = "label4";
                this.lbNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // lbNew
                // 
                this.lbNew.AutoSize = true;
                this.lbNew.Location = new System.Drawing.Point(225, 28);
                this.lbNew.Name = "lbNew";
                this.lbNew.Size = new System.Drawing.Size(32, 13);
                this.lbNew.TabIndex = 2;
                this.lbNew.Text = "New:";
                // 
                // lbCurrentVersion
                // 
                this.lbCurrentVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lbCurrentVersion.Location = new System.Drawing.Point(170, 25);
                this.lbCurrentVersion.Name = "lbCurrentVersion";
                this.lbCurrentVersion.Size = new System.Drawing.Size(39, 19);
                this.lbCurrentVersion.TabIndex = 1;
                this.lbCurrentVersion.Text = "label2";
                this.lbCurrentVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // lbDestination
                // 
                this.lbDestination.AutoSize = true;
                this.lbDestination.Location = new System.Drawing.Point(6, 27);
                this.lbDestination.Name = "lbDestination";
                this.lbDestination.Size = new System.Drawing.Size(35, 13);
                this.lbDestination.TabIndex = 0;
                this.lbDestination.Text = "label1";
                // 
                // progressBar
                // 
                this.progressBar.Location = new System.Drawing.Point(12, 32);
                this.progressBar.Name = "progressBar";
                this.progressBar.Size = new System.Drawing.Size(398, 19);
                this.progressBar.TabIndex = 1;
                // 
                // lbStatus
                // 
                this.lbStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lbStatus.Location = new System.Drawing.Point(12, 12);
                this.lbStatus.Name = "lbStatus";
                this.lbStatus.Size = new System.Drawing.Size(398, 17);
                this.lbStatus.TabIndex = 2;
                this.lbStatus.Text = "label1";
                // 
                // panelBottom
                // 
                this.panelBottom.Controls.Add( this.btOk);
                this.panelBottom.Controls.Add( this.progressBar);
                this.panelBottom.Controls.Add( this.lbStatus);
                this.panelBottom.Location = new System.Drawing.Point(0, 181);
                this.panelBottom.Name = "panelBottom";
                this.panelBottom.Size = new System.Drawing.Size(413, 89);
                this.panelBottom.TabIndex = 3;
                // 
                // btOk
                // 
                this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.btOk.Location = new System.Drawing.Point(335, 57);
                this.btOk.Name = "btOk";
                this.btOk.Size = new System.Drawing.Size(75, 23);
                this.btOk.TabIndex = 3;
                this.btOk.Text = "OK";
                this.btOk.UseVisualStyleBackColor = true;
                // 
                // lbText
                // 
                this.lbText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.lbText.Location = new System.Drawing.Point(9, 9);
                this.lbText.Name = "lbText";
                this.lbText.Size = new System.Drawing.Size(404, 63);
                this.lbText.TabIndex = 4;
                this.lbText.Text = "label1";
                // 
                // panelUpdateAll
                // 
                this.panelUpdateAll.Controls.Add(this.btUpdateAll);
                this.panelUpdateAll.Location = new System.Drawing.Point(0, 149);
                this.panelUpdateAll.Name = "panelUpdateAll";
                this.panelUpdateAll.Size = new System.Drawing.Size(413, 30);
                this.panelUpdateAll.TabIndex = 5;
                // 
                // btUpdateAll
                // 
                this.btUpdateAll.Location = new System.Drawing.Point(335, 3);
                this.btUpdateAll.Name = "btUpdateAll";
                this.btUpdateAll.Size = new System.Drawing.Size(75, 23);
                this.btUpdateAll.TabIndex = 4;
                this.btUpdateAll.Text = "Update All";
                this.btUpdateAll.UseVisualStyleBackColor = true;
                this.btUpdateAll.Click += new System.EventHandler(this.btUpdateAll_Click);
                // 
                // UpdateDialog
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(425, 272);
                this.Controls.Add(this.panelUpdateAll);
                this.Controls.Add(this.lbText);
                this.Controls.Add(this.panelBottom);
                this.Controls.Add(this.gbFirmwareVersions);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "UpdateDialog";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "Firmware Update";
                this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateDialog_FormClosing);
                this.Shown += new System.EventHandler(this.UpdateDialog_Shown);
                this.gbFirmwareVersions.ResumeLayout(false);
                this.gbFirmwareVersions.PerformLayout();
                this.panelBottom.ResumeLayout(false);
                this.panelUpdateAll.ResumeLayout(false);
                this.ResumeLayout(false);

            }
            #endregion
        }
    }
}
