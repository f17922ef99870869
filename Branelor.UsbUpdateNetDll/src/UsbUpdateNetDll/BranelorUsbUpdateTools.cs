/*
 * Works out the firmware state of the headstage selected on a device and turns that state into a
 * display text and a row colour. GetFirmwareHSUpdateNeeded first compares the PIC and FPGA
 * firmware types read from the device with the type that the headstage's ID type value requires.
 * Only when that comparison leaves the result Unknown, and the PIC type could be read, does it
 * load the firmware list through CheckForFirmwareUpdate and use the version results.
 * update_OverwriteFirmwareEntryEvent is attached to that check to hide entries that are not for
 * headstages. SetToolTipParameters is the shared tooltip setup that the dialog uses.
 */
using System.Windows.Forms;
using System.Drawing;

using Branelor.Usb;

namespace Branelor.UsbUpdateNetDll
{
    public class  BranelorUsbUpdateTools
    {
        /// <summary>
        /// Tips stay up for 20 s, appear after 1 s and take 200 ms to switch between controls, and
        /// ShowAlways lets them show even when the form is not active.
        /// </summary>
        public static void SetToolTipParameters(ToolTip tool)
        {
            tool.AutoPopDelay = 20000;
            tool.InitialDelay = 1000;
            tool.ReshowDelay = 200;
            tool.ShowAlways = true;
            tool.BackColor = System.Drawing.Color.LightYellow;
            tool.ForeColor = System.Drawing.Color.Black;
            tool.IsBalloon = true;
        }

        /// <summary>
        /// The result of GetFirmwareHSUpdateNeeded. The values after UpdateNeeded name a type
        /// mismatch, which is decided before any version check runs.
        /// </summary>
        public enum FirmwareHSUpdateNeededEnum
        {
            Unknown,
            UpToDate,
            UpdateNeeded,
            ProductionFirmware,
            W4StimulationNeedsNormal,
            W4NeedsStimulationFirmware,
            W4NeedsBraincomFirmware,
            W832NeedsNormalFPGAFirmware,
            W832NeedsOptoFpgaFirmware,
            W832NeedsBraincom64FPGAFirmware,
            W832NeedsW16CombiFPGAFirmware
        };

        /// <summary>
        /// Unknown and UpToDate map to the Window colour, UpdateNeeded maps to yellow, and every
        /// mismatch or production value maps to red. A value outside the enum falls through the
        /// switch and returns an empty string with the Window colour.
        /// </summary>
        public static string GetStringAndColorFromFirmwareHSUpdateNeededEnum(FirmwareHSUpdateNeededEnum needed, out Color markcolor)
        {
            markcolor = SystemColors.Window;

            string update_needed = string.Empty;
            switch (needed)
            {
                case FirmwareHSUpdateNeededEnum.Unknown:
                    {
                        update_needed = "unkown";
                        markcolor = SystemColors.Window;
                    }
                    break;
                case FirmwareHSUpdateNeededEnum.UpToDate:
                    update_needed = "up to date";
                    markcolor = SystemColors.Window;
                    break;
                case FirmwareHSUpdateNeededEnum.UpdateNeeded:
                    update_needed = "update needed";
                    markcolor = Color.Yellow;
                    break;
                case FirmwareHSUpdateNeededEnum.ProductionFirmware:
                    update_needed = "production firmware";
                    markcolor = Color.Red;
                    break;
                case FirmwareHSUpdateNeededEnum.W4StimulationNeedsNormal:
                    update_needed = "needs normal W4 firmware";
                    markcolor = Color.Red;
                    break;
                case FirmwareHSUpdateNeededEnum.W4NeedsStimulationFirmware:
                    update_needed = "needs W4 stimulation firmware";
                    markcolor = Color.Red;
                    break;
                case FirmwareHSUpdateNeededEnum.W4NeedsBraincomFirmware:
                    update_needed = "needs W4 Braincom firmware";
                    markcolor = Color.Red;
                    break;
                case FirmwareHSUpdateNeededEnum.W832NeedsNormalFPGAFirmware:
                    update_needed = "needs normal FPGA firmware";
                    markcolor = Color.Red;
                    break;
                case FirmwareHSUpdateNeededEnum.W832NeedsOptoFpgaFirmware:
                    update_needed = "needs Opto FPGA firmware";
                    markcolor = Color.Red;
                    break;
                case FirmwareHSUpdateNeededEnum.W832NeedsBraincom64FPGAFirmware:
                    update_needed = "needs Braincom64 FPGA firmware";
                    markcolor = Color.Red;
                    break;
                case FirmwareHSUpdateNeededEnum.W832NeedsW16CombiFPGAFirmware:
                    update_needed = "needs W16Combi FPGA firmware";
                    markcolor = Color.Red;
                    break;
            }

            return update_needed;
        }

        /// <summary>
        /// Hides every entry whose destination code is numerically below CFD_TARGET_HEADSTAGES, so
        /// the later loop only counts shown headstage targets when it suggests an update.
        /// </summary>
        public static void update_OverwriteFirmwareEntryEvent(IUpdateHandler handler, FirmwareCodeEntry entry)
        {
            if (entry.destinationcode < CFirmwareDestinationNet.CFD_TARGET_HEADSTAGES) entry.show = false;    //not for headstage
        }

        public static FirmwareHSUpdateNeededEnum GetFirmwareHSUpdateNeeded(CMeaUSBDeviceNet device, string firmwarePath, int TimeSlotNr)
        {
            FirmwareHSUpdateNeededEnum update_needed = FirmwareHSUpdateNeededEnum.Unknown;

            CW2100_FunctionNet func = new CW2100_FunctionNet(device);
            HeadStageIDTypeState hs_state = func.GetSelectedHeadstageState(TimeSlotNr);
            // uint.MaxValue marks a failed PIC type read, because the exception is swallowed. The
            // gate before the version check then skips that check and the result stays Unknown.
            uint pic_type = uint.MaxValue;
            try { pic_type = func.GetPicFirmwareType(TimeSlotNr); } catch { }

            // A failed FPGA read leaves 0, which never equals a required type of 1 to 4, so in the
            // PIC type 1 branch a failed read ends as a "needs FPGA firmware" result.
            uint fpga_type = 0;
            try { fpga_type = func.GetFPGAFirmwareType(TimeSlotNr); } catch { }

            //we do not interpret the firmware version in production environment

            if (pic_type == 0) update_needed = FirmwareHSUpdateNeededEnum.ProductionFirmware;
            else if (pic_type == 1) //W832/64/W16combi mode -> update needs matching 832 FPGA fw
            {
                uint req_pic_type = 1; //normal
                // The tests run in order and the last match wins. Example: 0x1500 & 0xEF00 =
                // 0x0500 gives 2; 0x7000 & 0xEE00 = 0x6000 gives 3; 0x6200 fails the 0xEE00 test
                // (giving 0x6200) but matches 0x6200 under 0xEF00, giving 4.
                if ((hs_state.IdType.TypeValue & 0xEF00) == 0x0500) req_pic_type = 2;
                if ((hs_state.IdType.TypeValue & 0xEE00) == 0x6000) req_pic_type = 3;
                if ((hs_state.IdType.TypeValue & 0xEF00) == 0x6200) req_pic_type = 4;

                // A matching FPGA type leaves the result Unknown, so the version check below
                // decides it.
                if (fpga_type != req_pic_type)
                {
                    if (req_pic_type == 1) update_needed = FirmwareHSUpdateNeededEnum.W832NeedsNormalFPGAFirmware;
                    else if (req_pic_type == 2) update_needed = FirmwareHSUpdateNeededEnum.W832NeedsOptoFpgaFirmware;
                    else if (req_pic_type == 3) update_needed = FirmwareHSUpdateNeededEnum.W832NeedsBraincom64FPGAFirmware;
                    else if (req_pic_type == 4) update_needed = FirmwareHSUpdateNeededEnum.W832NeedsW16CombiFPGAFirmware;
                }
            }
            else if (pic_type >= 2 && pic_type < 20) //W4 mode -> update needs correct W4 fw
            {
                // Example: 0x0412 & 0xFF0F = 0x0402 gives 3, and 0x6100 & 0xFE00 = 0x6000 gives 4.
                uint req_pic_type = 2; //normal
                if ((hs_state.IdType.TypeValue & 0xFF0F) == 0x0402 ||
					(hs_state.IdType.TypeValue & 0xFF0F) == 0x0502)
                {
					req_pic_type = 3;
                }
				if ((hs_state.IdType.TypeValue & 0xFE00) == 0x6000) req_pic_type = 4;

                // Here the required type is compared with the PIC type itself, not with the FPGA
                // type. A PIC type from 5 to 19 never equals 2, 3 or 4, so it always ends as a
                // mismatch.
                if (req_pic_type != pic_type)
                {
                    if (req_pic_type == 2) update_needed = FirmwareHSUpdateNeededEnum.W4StimulationNeedsNormal;
                    else if (req_pic_type == 3) update_needed = FirmwareHSUpdateNeededEnum.W4NeedsStimulationFirmware;
                    else if (req_pic_type == 4) update_needed = FirmwareHSUpdateNeededEnum.W4NeedsBraincomFirmware;
                }
            }

            // Reached for production or mismatch results only to skip them. PIC types of 20 and
            // above also land here directly from the type checks.
            if (pic_type != uint.MaxValue && update_needed == FirmwareHSUpdateNeededEnum.Unknown)
            {

                using (CheckForFirmwareUpdate check = new CheckForFirmwareUpdate(device))
                {
                    // The headstage filter is attached before the path, the ini file and the
                    // dictionary update are set up.
                    check.OverwriteFirmwareEntryEvent += update_OverwriteFirmwareEntryEvent;
                    check.SetFirmwarePath(firmwarePath);
                    check.GetNewFirmwareFromIniFile("BranelorUsbUpdate.ini");
                    check.UpdateDictionary();

                    FirmwareCodeListDictionary fw_list = check.GetFirmwareListDictionary();

                    // fw_check becomes true if any entry, shown or hidden, reports RES_OK. Only
                    // shown entries can set the update suggestion.
                    bool sug_fw_update = false;   //suggest fw update needed
                    bool fw_check = false;    //true, when the fw version could be checked
                    foreach (var elem in fw_list)
                    {
                        if (elem.Value.versionstatus == (uint)eUSB_Result.RES_OK) fw_check = true;
                        if (elem.Value.updateneeded == true && elem.Value.show == true)
                        {
                            sug_fw_update = true;
                        }
                    }
                    //When the firmware could be checked, use the result
                    if (fw_check) update_needed = sug_fw_update ? FirmwareHSUpdateNeededEnum.UpdateNeeded : FirmwareHSUpdateNeededEnum.UpToDate;
                }
            }
            // If no entry's version could be checked, Unknown is returned even though the PIC type
            // was read.
            return update_needed;

        }
    }
    
}
