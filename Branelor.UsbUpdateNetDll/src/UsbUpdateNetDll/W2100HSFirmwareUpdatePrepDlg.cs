/*
 * A dialog that lists the headstages of a device, colours each row by its firmware state, and
 * opens the firmware update list for the first selected headstage. On Shown and Refresh, FillList
 * reads the available headstages and the currently selected one, selects each headstage in turn to
 * classify it through BranelorUsbUpdateTools, and then selects the original headstage again.
 * lbHeadstages.Items and ListColors share indices, and DrawItem picks each row's background by
 * that index. Update selects the headstage on the device, runs CheckForFirmwareUpdate with
 * Update_OverwriteFirmwareEntryEvent filtering the entries, then classifies the row again and
 * deselects it. All device access goes through updateHandler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Branelor.Usb;

namespace Branelor.UsbUpdateNetDll
{
    public class W2100HSFirmwareUpdatePrepDlg : Form
    {

        /// <summary>
        /// Supplies the device, the firmware path and the handlers for the prepare events.
        /// </summary>
        private IUpdateHandler updateHandler;
        private IContainer components;
        private Button btFirmwareUpdateOk;
        private Button btFirmwareUpdateCancel;
        private Label label1;
        private Label lbHeadstageSelected;
        private Button btSelectAll;
        private Button btDeselectAll;
        private ListBox lbHeadstages;
        private Button btRefresh;
        private ToolTip tool = new ToolTip();  //<-- the tooltip.
        /// <summary>
        /// One background colour per list row at the same index as in lbHeadstages.Items. The error
        /// row from FillList has no entry here, and DrawItem draws it in the Window colour.
        /// </summary>
        private List<Color> ListColors = new List<Color>();

        /// <summary>
        /// The tooltip is set up after InitializeComponent because it needs the button to exist.
        /// </summary>
        public W2100HSFirmwareUpdatePrepDlg(IUpdateHandler updateHandler)
        {
            this.updateHandler = updateHandler;
            InitializeComponent();
            BranelorUsbUpdateTools.SetToolTipParameters(tool);
            tool.SetToolTip(btFirmwareUpdateOk, "Opens a window which shows for the first selected headstage if the firmware is up to date. If necessary it allows firmeware updates.");
        }

        private void btFirmwareUpdateCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// noSel means the requested ID had its low 16 bits all set, so no headstage response is
        /// awaited.
        /// </summary>
        private enum SelectionSuccess { pass, fail, noSel };

        /// <summary>
        /// Always selects on slot 0, then polls up to 20 times with 20 ms sleeps (at least 400 ms)
        /// until ControlState reports true. For an ID like 0xffff the select is still sent, but
        /// noSel is returned without polling.
        /// </summary>
        private SelectionSuccess SelectHeadstage(CMeaUSBDeviceNet device, uint IDorEntry)
        {
            CW2100_FunctionNet func = new CW2100_FunctionNet(device);
            func.SelectHeadstage(IDorEntry, 0);

			if((IDorEntry & 0x0000ffff) == 0xffff) return SelectionSuccess.noSel;

            for (int l1 = 0; l1 < 20; l1++)
            {
                System.Threading.Thread.Sleep(20);
                HeadStageIDTypeState hs_state = func.GetSelectedHeadstageState(0);
                if (hs_state.ControlState)
                {
                    return SelectionSuccess.pass;
                }
            }
            return SelectionSuccess.fail;
        }

        private void btFirmwareUpdateOk_Click(object sender, EventArgs e)
        {
            CMeaUSBDeviceNet device = (CMeaUSBDeviceNet)(updateHandler.GetDevice());
			
            SelectionSuccess success;

			// No selection, or the "No Headstage" / error string row, falls back to 0xffff. That
			// gives noSel and leads to the message at the end.
			if (lbHeadstages.SelectedItems.Count == 0 || lbHeadstages.SelectedItems[0].GetType() != typeof(HeadstageIDTypeObject))
			{
				success = SelectHeadstage(device, 0xffff);
			}
			else
			{
	            success = SelectHeadstage(device, ((HeadstageIDTypeObject)lbHeadstages.SelectedItems[0]).IdType.ID);
			}
            if (success == SelectionSuccess.pass)
            {
                string path = updateHandler.GetPath();
                using (CheckForFirmwareUpdate check = new CheckForFirmwareUpdate(device))
                {
                    // Only the first selected row is handled. Because that row is deselected
                    // afterwards, the next click takes the next selected headstage.
                    HeadstageIDTypeObject item = (HeadstageIDTypeObject)lbHeadstages.SelectedItems[0];
                    check.PrepareForFirmwareUpdateEvent += updateHandler.PrepareForFirmwareUpdateEventHandler;
                    check.OverwriteFirmwareEntryEvent += Update_OverwriteFirmwareEntryEvent;
                    check.PrepareDialogEvent += updateHandler.PrepareDialogEventHandler;
                    check.SetFirmwarePath(path);
                    try
                    {
                        check.GetNewFirmwareFromIniFile("BranelorUsbUpdate.ini");
                        check.ShowAllButton = true;
                        // The title uses the text of a fresh object built from the ID type, so it
                        // does not include the AdditionalText status appended to the row.
                        check.DoFirmwareUpdate(false, "Firmware List of the headstage " + new HeadstageIDTypeObject(item.IdType));

                        if (lbHeadstages.SelectedItems.Count > 0)
                        {                        
                            // The update has changed the device state, so the row is classified
                            // again. This selects the headstage again, and the new text and colour
                            // are stored at the row's index in both lists.
                            item.AdditionalText = CheckFirmwareUpdateNeeded(device, item.IdType.ID, out Color markcolor);
                            lbHeadstages.Items[this.lbHeadstages.SelectedIndices[0]] = item;
                            ListColors[this.lbHeadstages.SelectedIndices[0]] = markcolor;

                            // Deselecting the row moves the next selected row to index 0 for the
                            // next click.
                            this.lbHeadstages.SelectedItems.Remove(this.lbHeadstages.SelectedItems[0]);
                        }
                    }
                    catch (Exception exc)
                    {
                        // Errors from reading the ini file or from the update are shown here; the
                        // row keeps its old status.
                        MessageBox.Show(exc.ToString(), "Firmware update check failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                         
                    }
                }
            }
            else
            {
                MessageBox.Show("No headstage selected or headstage does not respond!");
            }
        }

        /// <summary>
        /// Decides for each firmware entry whether it is shown, looking at the headstage selected
        /// on slot 0. PIC type 0 is treated as production, 1 as W832 mode, and anything else as W4
        /// mode. A failed PIC read leaves 0, so it takes the production path.
        /// </summary>
        public static void Update_OverwriteFirmwareEntryEvent(IUpdateHandler handler, FirmwareCodeEntry entry)
        {
            CW2100_FunctionNet func = new CW2100_FunctionNet(handler.GetDevice());

            HeadStageIDTypeState hs_state = func.GetSelectedHeadstageState(0);
            uint pic_type = 0;
            try { pic_type = func.GetPicFirmwareType(0);  } catch { }

            uint fpga_type = 0;
            try { fpga_type = func.GetFPGAFirmwareType(0); } catch { }

            if (pic_type == 0) //production enviroment
            {
              
                // Production: only the PIC target matching the ID type stays shown. An exact value
                // of 2 means W4, a low nibble of 2 in 0x04xx/0x05xx means W4 opto, and anything
                // else means W832.
                if (hs_state.IdType.TypeValue == 2)
                {
                    if (entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W4) entry.show = false;
                }
				else if ((hs_state.IdType.TypeValue & 0xFF0F) == 0x0402 ||
					(hs_state.IdType.TypeValue & 0xFF0F) == 0x0502)
                {
					if (entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W4_OPTO) entry.show = false;
                }
                else
                {
                    if (entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W832) entry.show = false;
                }
            }
            else if (pic_type == 1)	//w832/64/w16combi mode -> update needs normal fw, to reset to factory settings
            {
                // In W832 mode, everything that is not the W832 PIC or one of the four W832 FPGA
                // targets is hidden.
                if (entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W832 &&
                    entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_NORMAL &&
                    entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_OPTO &&
                    entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_BRAINCOM64 &&
                    entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_COMBI16) entry.show = false;

                // The W832 PIC entry always stays shown; only the FPGA entries are sorted further.
                if (entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W832)
                {
                    CFirmwareDestinationNet req_pic_type = CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_NORMAL;
                    // The same masks and last-match order as in GetFirmwareHSUpdateNeeded, so the
                    // dialog and the status text agree on the required FPGA type.
                    if ((hs_state.IdType.TypeValue & 0xEF00) == 0x0500) req_pic_type = CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_OPTO;
                    if ((hs_state.IdType.TypeValue & 0xEE00) == 0x6000) req_pic_type = CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_BRAINCOM64;
                    if ((hs_state.IdType.TypeValue & 0xEF00) == 0x6200) req_pic_type = CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_COMBI16;

                    // This value is used when the FPGA type is not 1 to 4, including a failed read
                    // that leaves 0. It never equals the required type, so the mismatch path is
                    // taken.
                    CFirmwareDestinationNet fw_pic_type = (CFirmwareDestinationNet)0x40;       //undefined;
                    if (fpga_type == 1) fw_pic_type = CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_NORMAL;
                    else if (fpga_type == 2) fw_pic_type = CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_OPTO;
                    else if (fpga_type == 3) fw_pic_type = CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_BRAINCOM64;
                    else if (fpga_type == 4) fw_pic_type = CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_COMBI16;

                    if (req_pic_type == fw_pic_type)	//normal behavior
                    {
                        // When the types match, only the installed FPGA entry is shown next to the
                        // PIC entry.
                        if (entry.destinationcode != CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W832 && entry.destinationcode != fw_pic_type) entry.show = false;
                    }
                    else if (entry.destinationcode == req_pic_type)    //correct type is missing, so show, but overwrite version
                    {
                        // When the required FPGA type is not installed, its entry stays shown with
                        // version 0.
                        entry.version = 0;
                        entry.versionstatus = 0;
                    }
                    else if (entry.destinationcode == fw_pic_type) //overwrite version
                    {
                        try
                        {
                            // The installed type's entry is given the device's version for the
                            // required destination. If the USB read fails, its status code is
                            // stored instead.
                            entry.version = handler.GetDevice().GetFirmwareVersion(req_pic_type);
                            entry.versionstatus = 0;
                        }
                        catch (CUsbExceptionNet exc)
                        {
                            entry.versionstatus = exc.Status;
                        }
                        //set to update needed, so that the user is not 
                        //confused about missing update
                        entry.overwrite_updateneeded = true;
                        // The update flag is forced to false, and fileversion is set to 0.
                        entry.updateneeded = false;

                        //the file version is not available for normal and optional fw without w832
                        entry.fileversion = 0;
                    }
                    else entry.show = false;
                }
            }
            else // headstage is in W4 mode
            {
                // W4 mode covers every PIC type of 2 or more, using the same masks as the W4
                // branch in GetFirmwareHSUpdateNeeded.
                CFirmwareDestinationNet req_pic_type = CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W4;
				if ((hs_state.IdType.TypeValue & 0xFF0F) == 0x0402 ||
					(hs_state.IdType.TypeValue & 0xFF0F) == 0x0502)
				{
					req_pic_type = CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W4_OPTO;
				}
                if ((hs_state.IdType.TypeValue & 0xFE00) == 0x6000) req_pic_type = CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W4_BRAINCOM;

                // PIC types other than 2 to 4 keep this value. Only the required entry then stays
                // shown, with version 0, and all others are hidden.
                CFirmwareDestinationNet fw_pic_type = (CFirmwareDestinationNet)0x40;       //undefined;
                if (pic_type == 2) fw_pic_type = CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W4;
                else if (pic_type == 3) fw_pic_type = CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W4_OPTO;
                else if (pic_type == 4) fw_pic_type = CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W4_BRAINCOM;

                if (req_pic_type == fw_pic_type)
                {
                    // When the installed W4 firmware is the required one, every other entry is
                    // hidden.
                    if (entry.destinationcode != fw_pic_type) entry.show = false;
                }
                else if (entry.destinationcode == req_pic_type)    //correct type is missing, so show, but overwrite version
                {
                    entry.version = 0;
                    entry.versionstatus = 0;
                }
                else if (entry.destinationcode == fw_pic_type) //overwrite version
                    {
                        try
                        {
                            entry.version = handler.GetDevice().GetFirmwareVersion(req_pic_type);
                            entry.versionstatus = 0;
                        }
                        catch (CUsbExceptionNet exc)
                        {
                            entry.versionstatus = exc.Status;
                        }
                        //set to update needed, so that the user is not 
                        //confused about missing update
                        entry.overwrite_updateneeded = true;
                        entry.updateneeded = false;

                        //the file version is not available for normal and optional fw without w832
                        entry.fileversion = 0;
                    }
                else entry.show = false;
            }
        }


        /// <summary>
        /// Selects the headstage, then classifies it on slot 0 and wraps the text in parentheses. A
        /// headstage that does not respond gives "(unknown)", and noSel gives an empty text with
        /// the Window colour.
        /// </summary>
        private string CheckFirmwareUpdateNeeded(CMeaUSBDeviceNet Device, uint IDorEntry, out Color markcolor)
        {
            markcolor = SystemColors.Window;

            string update_needed = string.Empty;   //suggest fw update needed
            SelectionSuccess succes = SelectHeadstage(Device, IDorEntry);
            if (succes == SelectionSuccess.pass)
            {
                BranelorUsbUpdateTools.FirmwareHSUpdateNeededEnum needed = BranelorUsbUpdateTools.GetFirmwareHSUpdateNeeded(Device, updateHandler.GetPath(), 0);
                update_needed = "(" + BranelorUsbUpdateTools.GetStringAndColorFromFirmwareHSUpdateNeededEnum(needed, out markcolor) + ")";
            }
            else if (succes == SelectionSuccess.fail)
            {
                update_needed = "(unknown)";    //suggest fw update needed
            }
            return update_needed;
        }
        internal delegate void DeviceFunction(CMeaUSBDeviceNet device, CW2100_FunctionNet func);
	    /// <summary>
	    /// The message of the most recent failed SendDevice call. FillList shows it as the only row
	    /// when reading the headstage list fails.
	    /// </summary>
	    string last_error_message = string.Empty;
        /// <summary>
        /// Only CUsbExceptionNet is caught and turned into false, with the status shown in hex when
        /// showerror is set; any other exception reaches the caller.
        /// </summary>
        internal bool SendDevice(DeviceFunction function, bool showerror)
        {
            CMeaUSBDeviceNet device = (CMeaUSBDeviceNet)(updateHandler.GetDevice());
            CW2100_FunctionNet func = new CW2100_FunctionNet(device);
            bool success = false;
            try
            {
                function(device, func);
                success = true;
            }
            catch (CUsbExceptionNet exc)
            {
                last_error_message = exc.Message;
                if (showerror) MessageBox.Show("Error: " + String.Format("{0:X}", exc.Status) + " " + exc.Message);
            }

            return success;
        }

        private void FillList()
        {
            HeadStageIDType[] hs_list = new HeadStageIDType[0];
            HeadStageIDTypeState hs_state = null;   //<-> selected headstage
            if (this.SendDevice(delegate(CMeaUSBDeviceNet device, CW2100_FunctionNet func)
                {
                    hs_list = func.GetAvailableHeadstages(30);
                    hs_state = func.GetSelectedHeadstageState(0); //currently selected headstage
                }, false))
            {
                // The selected headstage is added when the available list does not contain it and
                // its ID is not 0xffff, so it gets a row anyway.
                bool insert = true;
                foreach (HeadStageIDType typ in hs_list)
                {
                    if (typ == hs_state.IdType) insert = false;
                }
                if (insert && hs_state.IdType.ID != 0xffff)
                {
                    Array.Resize(ref hs_list, hs_list.Length + 1);
                    hs_list[hs_list.Length - 1] = hs_state.IdType;
                }
                this.lbHeadstages.Items.Clear();
                this.ListColors.Clear();
                // Sorting happens before rows are built, so items and colours are added in the
                // same order.
                Array.Sort(hs_list);
                foreach (HeadStageIDType typ in hs_list)
                {
                    HeadstageIDTypeObject ob = new HeadstageIDTypeObject(typ);
                    // Each check selects a headstage and polls it, so message pumping keeps the
                    // window painting. Shown and Refresh disable Update and Refresh around this
                    // call.
                    Application.DoEvents();
                    Color markcolor = Color.Blue;
                    this.SendDevice(delegate(CMeaUSBDeviceNet device, CW2100_FunctionNet func)
                    {
                        // The colour is written straight into markcolor through the out parameter,
                        // and CheckFirmwareUpdateNeeded sets it to Window first.
                        ob.AdditionalText = CheckFirmwareUpdateNeeded(device, ob.IdType.ID, out markcolor);
                    }, false);
                    Application.DoEvents();
                    this.lbHeadstages.Items.Add(ob);
                    this.ListColors.Add(markcolor);
                }
                if (lbHeadstages.Items.Count == 0)
                {
                    // The placeholder row gets a colour too, so both lists keep their length. The
                    // Update button treats this row as no selection.
                    this.lbHeadstages.Items.Add("No Headstage");
                    this.ListColors.Add(SystemColors.Window);
                }
                this.SendDevice(delegate(CMeaUSBDeviceNet device, CW2100_FunctionNet func)
                {
                    // The checks left the last listed headstage selected, so the one selected
                    // before the fill is selected again.
                    func.SelectHeadstage(hs_state.IdType.ID, 0);
                }, false);
            }
            else
            {
                // Both lists are cleared, but only the error text is added; DrawItem's bounds
                // check covers the missing colour.
                this.lbHeadstages.Items.Clear();
                this.ListColors.Clear();
                this.lbHeadstages.Items.Add(last_error_message);
            }            
        }


        private void lbHeadstages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lbHeadstages.SelectedItems.Count > 0)
            {
				if (this.lbHeadstages.SelectedItems[0].GetType() != typeof(HeadstageIDTypeObject))
				{
					this.lbHeadstageSelected.Text = "No headstage selected";
				}
				else
				{ 
					// Shows the first selected headstage, including its appended status text.
					this.lbHeadstageSelected.Text = this.lbHeadstages.SelectedItems[0].ToString();
				}
            }
            else
            {
                this.lbHeadstageSelected.Text = "No headstage selected";
            }
        }

        private void btSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.lbHeadstages.Items.Count; i++)
            {
                // The list uses MultiSimple, so adding each index selects every row, including a
                // placeholder row.
                this.lbHeadstages.SelectedIndices.Add(i);
            }
        }

        private void btDeselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.lbHeadstages.Items.Count; i++)
            {
                this.lbHeadstages.SelectedIndices.Remove(i);
            }
        }

        private void FirmwareUpdatePrepDlg_Shown(object sender, EventArgs e)
		{
			// The handler gets the form before the device is queried.
			updateHandler.PrepareDialogEventHandler(this);
            // Update and Refresh stay disabled while the list is being filled, because FillList
            // can take a while and pumps messages.
            this.btFirmwareUpdateOk.Enabled = this.btRefresh.Enabled = false;
            FillList();
            this.btFirmwareUpdateOk.Enabled = this.btRefresh.Enabled = true;
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
            this.btFirmwareUpdateOk.Enabled = this.btRefresh.Enabled = false;
            FillList();
            this.btFirmwareUpdateOk.Enabled = this.btRefresh.Enabled = true;
        }

        /// <summary>
        /// Paints each row with its stored colour. Selected rows are inverted per channel, for
        /// example yellow (255,255,0) becomes (0,0,255) and white becomes black, while the text
        /// uses the colour the list box supplies.
        /// </summary>
        private void lbHeadstages_DrawItem(object sender, DrawItemEventArgs e)
        {
            Color bkColor = SystemColors.Window;
            // Rows without a colour entry, such as the error row, fall back to the Window colour.
            if (e.Index < this.ListColors.Count) bkColor = this.ListColors[e.Index];

            if ((e.State & DrawItemState.Selected) != 0) bkColor = Color.FromArgb(255, 255 - bkColor.R, 255 - bkColor.G, 255 - bkColor.B);

            Brush bkBrush = new SolidBrush(bkColor);
            e.Graphics.FillRectangle(bkBrush, e.Bounds);
            Brush txtBrush = new SolidBrush(e.ForeColor);
            e.Graphics.DrawString(this.lbHeadstages.Items[e.Index].ToString(), e.Font, txtBrush, e.Bounds, StringFormat.GenericDefault);
            bkBrush.Dispose();
            txtBrush.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The tooltip is not in components (which stays null), so it is disposed here.
            if (disposing)
            {
                tool.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OwnerDrawFixed hands all row painting to lbHeadstages_DrawItem, and MultiSimple lets a
        /// click select several rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.btFirmwareUpdateOk = new System.Windows.Forms.Button();
            this.btFirmwareUpdateCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbHeadstageSelected = new System.Windows.Forms.Label();
            this.btSelectAll = new System.Windows.Forms.Button();
            this.btDeselectAll = new System.Windows.Forms.Button();
            this.lbHeadstages = new System.Windows.Forms.ListBox();
            this.btRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btFirmwareUpdateOk
            // 
            this.btFirmwareUpdateOk.Location = new System.Drawing.Point(358, 310);
            this.btFirmwareUpdateOk.Name = "btFirmwareUpdateOk";
            this.btFirmwareUpdateOk.Size = new System.Drawing.Size(75, 23);
            this.btFirmwareUpdateOk.TabIndex = 0;
            this.btFirmwareUpdateOk.Text = "Update...";
            this.btFirmwareUpdateOk.UseVisualStyleBackColor = true;
            this.btFirmwareUpdateOk.Click += new System.EventHandler(this.btFirmwareUpdateOk_Click);
            // 
            // btFirmwareUpdateCancel
            // 
            this.btFirmwareUpdateCancel.Location = new System.Drawing.Point(277, 310);
            this.btFirmwareUpdateCancel.Name = "btFirmwareUpdateCancel";
            this.btFirmwareUpdateCancel.Size = new System.Drawing.Size(75, 23);
            this.btFirmwareUpdateCancel.TabIndex = 1;
            this.btFirmwareUpdateCancel.Text = "Close";
            this.btFirmwareUpdateCancel.UseVisualStyleBackColor = true;
            this.btFirmwareUpdateCancel.Click += new System.EventHandler(this.btFirmwareUpdateCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Select Headstages for Firmware update:";
            // 
            // lbHeadstageSelected
            // 
            this.lbHeadstageSelected.AutoSize = true;
            this.lbHeadstageSelected.Font = new System.Drawing.Font("Microsoft Tai Le", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHeadstageSelected.Location = new System.Drawing.Point(12, 279);
            this.lbHeadstageSelected.Name = "lbHeadstageSelected";
            this.lbHeadstageSelected.Size = new System.Drawing.Size(125, 14);
            this.lbHeadstageSelected.TabIndex = 11;
            this.lbHeadstageSelected.Text = "No headstage selected";
            // 
            // btSelectAll
            // 
            this.btSelectAll.Location = new System.Drawing.Point(15, 243);
            this.btSelectAll.Name = "btSelectAll";
            this.btSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btSelectAll.TabIndex = 12;
            this.btSelectAll.Text = "Select All";
            this.btSelectAll.UseVisualStyleBackColor = true;
            this.btSelectAll.Click += new System.EventHandler(this.btSelectAll_Click);
            // 
            // btDeselectAll
            // 
            this.btDeselectAll.Location = new System.Drawing.Point(96, 243);
            this.btDeselectAll.Name = "btDeselectAll";
            this.btDeselectAll.Size = new System.Drawing.Size(75, 23);
            this.btDeselectAll.TabIndex = 13;
            this.btDeselectAll.Text = "Deselect All";
            this.btDeselectAll.UseVisualStyleBackColor = true;
            this.btDeselectAll.Click += new System.EventHandler(this.btDeselectAll_Click);
            // 
            // lbHeadstages
            // 
            this.lbHeadstages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbHeadstages.FormattingEnabled = true;
            this.lbHeadstages.HorizontalScrollbar = true;
            this.lbHeadstages.Location = new System.Drawing.Point(15, 25);
            this.lbHeadstages.Name = "lbHeadstages";
            this.lbHeadstages.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbHeadstages.Size = new System.Drawing.Size(418, 212);
            this.lbHeadstages.TabIndex = 14;
            this.lbHeadstages.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbHeadstages_DrawItem);
            this.lbHeadstages.SelectedIndexChanged += new System.EventHandler(this.lbHeadstages_SelectedIndexChanged);
            // 
            // btRefresh
            // 
            this.btRefresh.Location = new System.Drawing.Point(358, 243);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(75, 23);
            this.btRefresh.TabIndex = 15;
            this.btRefresh.Text = "Refresh";
            this.btRefresh.UseVisualStyleBackColor = true;
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // FirmwareUpdatePrepDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 339);
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.lbHeadstages);
            this.Controls.Add(this.btDeselectAll);
            this.Controls.Add(this.btSelectAll);
            this.Controls.Add(this.lbHeadstageSelected);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btFirmwareUpdateCancel);
            this.Controls.Add(this.btFirmwareUpdateOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "W2100HSFirmwareUpdatePrepDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Update for Headstages";
            this.Shown += new System.EventHandler(this.FirmwareUpdatePrepDlg_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
