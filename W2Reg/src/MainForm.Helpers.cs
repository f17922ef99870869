/*
 * Nested helper types and device routines for the main form. DigitalChannel and DigitalSource turn
 * a numeric signal ID into a text label chosen by ID range. RunChannelTest and
 * ShowAcquisitionGroups drive a CMeaUSBDeviceNet and its CW2100_FunctionNet: the first reads
 * cbHSSelection, and the second writes to tbDiagnostics. Because they touch form controls, they
 * must run on the UI thread. CDeviceFunctionHelp holds delegates shaped like these routines, and
 * HsSelectionItem labels entries by index and text.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Branelor.Usb;
using Branelor.WebUpdate;

namespace W2Reg
{
    public partial class MainForm : Form
    {
        #region helpers

        /// <summary>
        /// Wraps a channel ID whose ToString builds its label from 32-wide ID ranges.
        /// </summary>
        public class DigitalChannel
        {
            public uint ID;

            public DigitalChannel(uint id)
            {
                this.ID = id;
            }

            public override string ToString()
            {
                // Each 32-ID range maps to one label plus the ID's offset from that range's start,
                // so ID 40 gives "Mux1 8" and ID 130 gives "DigoutStimulatorTrigger 2". Every ID
                // of 224 or more gives "reserved".
                if (ID < 32)
                {
                    return "DigitalOut " + ID;
                }
                if (ID < 64)
                    return "Mux1 " + (ID - 32);
                if (ID < 96)
                    return "Mux2 " + (ID - 64);
                if (ID < 128)
                    return "DataTrigggerData " + (ID - 96);
                if (ID < 160)
                    return "DigoutStimulatorTrigger " + (ID - 128);
                if (ID < 192)
                    return "DigitalStreamToReceiver1 " + (ID - 160);
                if (ID < 224)
                    return "DigitalStreamToReceiver2 " + (ID - 192);
                return "reserved";
            }
        }

        public class DigitalSource
        {
            public uint ID;

            public DigitalSource(uint id)
            {
                this.ID = id;
            }

            public override string ToString()
            {
                // These ranges vary in width, and the first matching upper bound wins. For
                // example, ID 97 gives "AuxData 1", 98 and 99 are one-ID ranges with fixed labels,
                // and 245 gives "Unused 3". IDs 108 to 127 and 320 upward print the raw ID rather
                // than an offset.
                if (ID < 16)
                {
                    return "DigitalInOfOutPort " + ID;
                }
                if (ID < 32)
                    return "DigitalIn " + (ID - 16);
                if (ID < 64)
                    return "DigitalPulse " + (ID - 32);
                if (ID < 96)
                    return "Feedback " + (ID - 64);
                if (ID < 98)
                    return "AuxData " + (ID - 96);
                if (ID < 99)
                    return "Zero ";
                if (ID < 100)
                    return "One ";
                if (ID < 108)
                    return "DigitalGenerator " + (ID - 100);
                if (ID < 128)
                    return "Unused " + ID;
                if (ID < 192)
                    return "DigDataFromReceiver " + (ID - 128);
                if (ID < 208)
                    return "DigitalOutStimulator " + (ID - 192);
                if (ID < 240)
                    return "DigitalData " + (ID - 208);
                if (ID < 242)
                    return "Run_status " + (ID - 240);
                if (ID < 256)
                    return "Unused " + (ID - 242);
                if (ID < 288)
                    return "DigitalStreamFromReceiver1 " + (ID - 256);
                if (ID < 320)
                    return "DigitalStreamFromReceiver2 " + (ID - 288);
                return "Unused " + ID;
            }
        }
        #endregion
        #region functions using API



        /// <summary>
        /// Three delegate shapes: device only, device with function object, and function object
        /// only.
        /// </summary>
        internal delegate void DeviceFunction1(CMeaUSBDeviceNet device);
        internal delegate void DeviceFunction2(CMeaUSBDeviceNet device, CW2100_FunctionNet func);
        internal delegate void DeviceFunction3(CW2100_FunctionNet func);
        private delegate void CheckForUpdateContDelegate(WebUpdate update, UpdateInfo result);


        /// <summary>
        /// Runs a fixed call sequence against the head stage chosen in cbHSSelection, using its
        /// SelectedIndex for every func call.
        /// </summary>
        void RunChannelTest(CMeaUSBDeviceNet device, CW2100_FunctionNet func)
        {
            // A CUsbExceptionNet from any call stops the rest of the sequence without a message.
            // Other exception types still propagate to the caller.
            try
            {
                // Values returned by the Get calls here and below are not kept.
                func.GetAccelGyroDesiredRate(cbHSSelection.SelectedIndex);
                func.GetAccelGyroCurrentRate(cbHSSelection.SelectedIndex);
                // The array is never reset between passes, so pass i selects channels 0 through i.
                // Over 32 passes the selection grows from one channel to all 32, and each pass
                // reapplies the same settings.
                byte[] selected_channels = new byte[32];
                for (int i = 0; i < 32; i++)
                {
                    selected_channels[i] = 1;
                    func.SetSelectedChannels(selected_channels, cbHSSelection.SelectedIndex);
                    func.SetAccelGyroEnabled(W2100_Accel_Gyro_Select_EnumNet.General_acc_gyro, cbHSSelection.SelectedIndex);
                    func.SetAccelGyroDesiredRate(1600, cbHSSelection.SelectedIndex);
                    // The sample rate is set to whatever GetMaxSamplingFrequency(0) reports, cast
                    // to int.
                    uint maxsr = device.GetMaxSamplingFrequency(0);
                    device.SetSamplerate((int)maxsr, 1);
                    func.GetAccelGyroDesiredRate(cbHSSelection.SelectedIndex);
                    func.GetAccelGyroCurrentRate(cbHSSelection.SelectedIndex);
                    func.GetAccelRange(cbHSSelection.SelectedIndex);
                    func.GetGyroRange(cbHSSelection.SelectedIndex);
                }

                device.ReadRegisterTimeSlot(0x93FE, 0);
                device.ReadRegister(0x8000);
                func.GetAccelGyroCurrentRate(0);
            }
            catch (CUsbExceptionNet)
            {
            }

        }

        /// <summary>
        /// Appends one line per channel group to tbDiagnostics and never clears it, so repeated
        /// runs accumulate text.
        /// </summary>
        void ShowAcquisitionGroups(CMeaUSBDeviceNet device, CW2100_FunctionNet func)
        {
            // GetDeviceGroupChannelInfos is called before any group query is made on grouphelper.
            CW2100DacqGroupChannelSelectionNet grouphelper = new CW2100DacqGroupChannelSelectionNet(device);
            grouphelper.GetDeviceGroupChannelInfos();
            uint groups = grouphelper.GetNumberOfSupportedGroups();
            int totalsize = 0;
            for (uint i = 0; i < groups; i++)
            {
                W2100DacqGroupChannelEnumNet id = grouphelper.GetGroupID(i);
                uint channels = grouphelper.GetGroupNumberOfChannels(id);
                List<bool> enabled = grouphelper.GetEnabledChannelsInGroup(id);
                int samplesize = (int)grouphelper.GetGroupSampleSize(id);
                int size = 0;
                // size counts the enabled flags, while channels is the group's reported total.
                foreach (var e in enabled)
                {
                    if (e)
                        size++;
                }

                // Produces a line such as "0/<id>: 3 / 4 (2) X-XX", with one X or - per channel in
                // list order.
                tbDiagnostics.Text += i + "/" + id + ": " + size + " / " + channels + " (" + samplesize + ") ";
                foreach (var e in enabled)
                {
                    tbDiagnostics.Text += e ? "X" : "-";
                }

                tbDiagnostics.Text += Environment.NewLine;

                totalsize += size * samplesize;

            }
            // Integer division halves the sum of enabled channels times sample size. For example,
            // groups of 3×2 and 4×4 give 22, which prints as 11.
            tbDiagnostics.Text += "Totalsize: " + (totalsize / 2) + Environment.NewLine;

            int cib = device.GetChannelsInBlock(0);
            tbDiagnostics.Text += "Channels in Block: " + cib + Environment.NewLine;

            int nai, ndi, nfi, nci, nri;

            device.GetChannelLayout(out nai, out ndi, out nfi, out nci, out nri, 0);
            // Only the digital count is shown from the layout, and no newline follows it, so the
            // next run's first line continues on this line.
            tbDiagnostics.Text += "Digital: " + ndi;

        }

        #endregion

        /// <summary>
        /// Holds one slot for each delegate shape, and all three start null.
        /// </summary>
        internal class CDeviceFunctionHelp
        {
            public DeviceFunction1 function1;
            public DeviceFunction2 function2;
            public DeviceFunction3 function3;

            public CDeviceFunctionHelp()
            {

            }
        }
        public class HsSelectionItem
        {
            public HsSelectionItem(int i)
            {
                Index = i;
            }

            public HsSelectionItem(int i, string t)
            {
                Index = i;
                TimeSlotText = t;
            }

            public int Index { get; set; }
            public string TimeSlotText { get; set; }

            /// <summary>
            /// For example, Index 2 with text "A" gives "2: A". The one-argument constructor leaves
            /// TimeSlotText null, which formats as "2: ".
            /// </summary>
            public override string ToString()
            {
                return String.Format("{0}: {1}", Index, TimeSlotText);
            }
        }

    }
}
