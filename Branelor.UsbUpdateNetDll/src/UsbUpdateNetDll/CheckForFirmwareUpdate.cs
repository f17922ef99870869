using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Branelor.Usb;

namespace Branelor.UsbUpdateNetDll
{
    /// <summary>
    /// Compares the firmware list of a firmware folder (ini file) with the versions on the device
    /// and shows the update dialogs for it.
    /// </summary>
    public class CheckForFirmwareUpdate : IUpdateHandler, IDisposable
    {
        public event PrepareForFirmwareUpdate PrepareForFirmwareUpdateEvent;
        public event Update UpdateEvent;
        public event PrepareDialog PrepareDialogEvent;
        public event OverwriteFirmwareEntry OverwriteFirmwareEntryEvent;

        public bool ShowAllButton;

        CBranelorUsbNet device;
        string path;
        string iniFile;
        // the entries as read from the ini file; UpdateDictionary builds fresh copies of them
        List<FirmwareCodeEntry> firmwareFiles = new List<FirmwareCodeEntry>();
        FirmwareCodeListDictionary firmwareList = new FirmwareCodeListDictionary();

        public CheckForFirmwareUpdate(CBranelorUsbNet device)
        {
            this.device = device;
        }

        public void SetFirmwarePath(string dir)
        {
            path = dir;
        }

        public string GetPath()
        {
            return path;
        }

        public CBranelorUsbNet GetDevice()
        {
            return device;
        }

        public FirmwareCodeListDictionary GetFirmwareListDictionary()
        {
            return firmwareList;
        }

        /// <summary>
        /// Reads the firmware list from the firmware path. One line per destination:
        /// "destination = image file, version (major.minor), display name"; lines starting with
        /// ';' or '[' are skipped.
        /// </summary>
        public void GetNewFirmwareFromIniFile(string ini = "BranelorUsbUpdate.ini")
        {
            iniFile = ini;
            List<FirmwareCodeEntry> files = new List<FirmwareCodeEntry>();
            foreach (string line in File.ReadAllLines(Path.Combine(path, ini)))
            {
                string l = line.Trim();
                if (l == "" || l.StartsWith(";") || l.StartsWith("["))
                    continue;
                int eq = l.IndexOf('=');
                string[] values = l.Substring(eq + 1).Split(new char[] { ',' }, 3);
                string[] version = values[1].Trim().Split('.');
                FirmwareCodeEntry e = new FirmwareCodeEntry();
                e.destinationname = l.Substring(0, eq).Trim();
                e.destinationcode = (CFirmwareDestinationNet)Enum.Parse(typeof(CFirmwareDestinationNet), e.destinationname);
                e.filename = values[0].Trim();
                e.fileversion = (uint.Parse(version[0]) << 16) | uint.Parse(version[1]);
                e.nice_destinationname = values[2].Trim();
                files.Add(e);
            }
            firmwareFiles = files;
        }

        // reloads the ini file last read
        public void UpdateNewFirmwareFromIniFile()
        {
            GetNewFirmwareFromIniFile(iniFile);
        }

        public void UpdateDictionary()
        {
            FirmwareCodeListDictionary list = new FirmwareCodeListDictionary();
            foreach (FirmwareCodeEntry f in firmwareFiles)
            {
                FirmwareCodeEntry e = new FirmwareCodeEntry();
                e.destinationcode = f.destinationcode;
                e.destinationname = f.destinationname;
                e.nice_destinationname = f.nice_destinationname;
                e.filename = f.filename;
                e.fileversion = f.fileversion;
                e.filevalid = File.Exists(Path.Combine(path, f.filename));
                e.show = true;
                try
                {
                    e.version = device.GetFirmwareVersion(e.destinationcode);
                }
                catch (CUsbExceptionNet exc)
                {
                    e.versionstatus = exc.Status;
                }
                // the handlers may hide the entry or rewrite it
                if (OverwriteFirmwareEntryEvent != null)
                    OverwriteFirmwareEntryEvent(this, e);
                // Hidden entries need no update: UpdateDialog.DoAllUpdates has rows only for shown ones.
                if (!e.overwrite_updateneeded)
                    e.updateneeded = e.show && e.filevalid && e.versionstatus == 0 && e.version < e.fileversion;
                list.Add(e.destinationcode, e);
            }
            firmwareList = list;
        }

        public bool CheckFirmwareUpdateNeeded()
        {
            UpdateDictionary();
            foreach (FirmwareCodeEntry e in firmwareList.Values)
                if (e.show && e.updateneeded)
                    return true;
            return false;
        }

        // automatic: the dialog updates every part on its own; text: shown above the list
        public void DoFirmwareUpdate(bool automatic, string text = null)
        {
            using (UpdateDialog dlg = new UpdateDialog(this))
            {
                dlg.ShowAllButton = ShowAllButton;
                if (automatic)
                    dlg.SetAutomatic();
                if (text != null)
                    dlg.SetText(text);
                dlg.ShowDialog();
            }
        }

        public void DoW2100HSFirmwareUpdate()
        {
            using (W2100HSFirmwareUpdatePrepDlg dlg = new W2100HSFirmwareUpdatePrepDlg(this))
            {
                dlg.ShowDialog();
            }
        }

        public void PrepareForFirmwareUpdateEventHandler(bool prepare)
        {
            if (PrepareForFirmwareUpdateEvent != null)
                PrepareForFirmwareUpdateEvent(prepare);
        }

        public void PrepareDialogEventHandler(Form dlg)
        {
            if (PrepareDialogEvent != null)
                PrepareDialogEvent(dlg);
        }

        // Nothing to release: the device belongs to the caller, which disconnects it.
        public void Dispose()
        {
        }
    }
}
