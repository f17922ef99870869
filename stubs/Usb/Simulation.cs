// Stand-in for the device and its USB library (Branelor.Usb): the simulated system all connections share
// (one interface board, an analog-out receiver on USB port 0, headstages in range, four timeslots).
using System;
using System.Collections.Generic;

namespace Branelor.Usb
{
    internal sealed class SimHeadstage
    {
        internal ushort Id;
        internal ushort TypeValue;
        internal string Serial;
        internal string Name = "";
        internal bool Responding = true;
        internal uint PicType, FpgaType, PicVersion, FpgaVersion;
        internal readonly Dictionary<uint, uint> Regs = new Dictionary<uint, uint>();
        internal readonly Dictionary<uint, uint> FpgaRegs = new Dictionary<uint, uint>();
        internal uint FpgaSelect, BlockAddress;
        internal bool[] SelectedChannels;
        internal bool AccelGyroEnabled;
        internal int AccelGyroDesiredRate;
        internal ushort LedOnOff = 1;
        internal int AudioOutChannel = -1;
        internal uint[] CurrentRange = new uint[0];
        internal uint BoostPreTime;
        internal readonly Dictionary<int, CStimulusFunctionNet.StimulusDeviceDataAndUnrolledData> StimData =
            new Dictionary<int, CStimulusFunctionNet.StimulusDeviceDataAndUnrolledData>();

        internal SimHeadstage(ushort id, ushort type)
        {
            Id = id;
            TypeValue = type;
            Serial = id.ToString();
            SelectedChannels = new bool[ChannelCount];
            for (int i = 0; i < SelectedChannels.Length; i++) SelectedChannels[i] = true;
        }

        // Acquisition code in bits 0-3: 2 = W4, 3 = W8, 4 = W16, 5 = W32.
        internal int ChannelCount
        {
            get
            {
                int code = TypeValue & 0x0F;
                return code >= 2 && code <= 5 ? 1 << code : 0;
            }
        }

        internal bool MotionSensor { get { return (TypeValue & 0x1000) != 0; } }

        // Types 4, 5, 8 and 9 stimulate; bits 4-5 code 0 means one channel, 1 two.
        internal int StimChannels
        {
            get
            {
                int type = (TypeValue >> 8) & 0xEF;
                if (type != 4 && type != 5 && type != 8 && type != 9) return 0;
                return ((TypeValue >> 4) & 3) == 0 ? 1 : 2;
            }
        }

        internal uint Read(uint addr)
        {
            uint value;
            if (addr == 0x93B6) FpgaRegs.TryGetValue(FpgaSelect, out value);
            else if (addr == 0x9384) Regs.TryGetValue(BlockAddress++, out value);
            else Regs.TryGetValue(addr, out value);
            return value;
        }

        internal void Write(uint addr, uint value)
        {
            switch (addr)
            {
                case 0x93A4:
                    // A write carries pair index k in the upper 16 bits: the name is cut to 2k characters and
                    // its non-zero low and high byte appended, so the last write (pair count, odd last
                    // character or none) leaves the whole name.
                    int k = (int)(value >> 16);
                    string name = Name.Length > 2 * k ? Name.Substring(0, 2 * k) : Name;
                    if ((value & 0xFF) != 0) name += (char)(value & 0xFF);
                    if ((value & 0xFF00) != 0) name += (char)((value >> 8) & 0xFF);
                    Name = name;
                    break;
                case 0x93F6:
                case 0x93F7:
                    uint old;
                    Regs.TryGetValue(addr, out old);
                    value = (value & (1 << 24)) != 0 ? (old & 0xFFFF) | ((value & 0xFFFF) << 16) : (old & 0xFFFF0000) | (value & 0xFFFF);
                    break;
                case 0x93B5:
                    FpgaSelect = value;
                    break;
                case 0x93B6:
                    FpgaRegs[FpgaSelect] = value;
                    break;
                case 0x9383:
                    BlockAddress = value;
                    break;
            }
            Regs[addr] = value;
        }
    }

    internal static class Simulation
    {
        internal const string BoardName = "W2100 Interface Board";
        internal const string BoardSerial = "IFB-00417";
        internal const uint RegReceivers = 0x0010, RegSampling = 0x0110, RegTriggerState = 37504, RegBattery = 0x93D0;
        internal const int TimeSlots = 4;

        internal static readonly object Sync = new object();
        internal static int Generation;
        internal static Dictionary<uint, uint> Board;
        internal static List<SimHeadstage> Headstages;
        internal static SimHeadstage[] Slots;
        internal static bool MultiMode;
        internal static int SampleRate;
        internal static AnalogOut_DAC_Range_EnumNet DacRange;
        internal static int[] AnalogOutChannels;
        internal static Dictionary<CFirmwareDestinationNet, uint> BoardVersions;
        internal static Dictionary<ushort, string> NameCache;
        internal static uint DigitalData;
        internal static Dictionary<string, object> StimTriggers;
        internal static int StimTimeSlot;

        static Simulation()
        {
            Reset();
        }

        internal static void Reset()
        {
            lock (Sync)
            {
                Generation++;
                Board = new Dictionary<uint, uint>
                {
                    { RegReceivers, 1 },
                    { 0x9085, 12 }, { 0x9285, 36 }, { 0x9485, 148 }, { 0x9281, 2301 }
                };
                uint hp1 = Fixed(mkfilterNet.mkfilter_highpass_k(1, 1.0));
                uint hp01 = Fixed(mkfilterNet.mkfilter_highpass_k(1, 0.1));
                double[] lin;
                mkfilterNet.mkfilter_BRANELOR_k(1, 500000, 10000, 470e-9, 1.39, out lin);
                Headstages = new List<SimHeadstage>
                {
                    Headstage(1021, 0x1004, "W2100-HS16-1021", "Rat 1", 2, 1, 0x00020003, 0x00020003, hp1, lin, 873),
                    Headstage(1187, 0x0005, "W2100-HS32-1187", "", 1, 1, 0x00020001, 0x00020001, hp01, lin, 412),
                    Headstage(745, 0x0512, "W2100-HS4-OPT-745", "Opto left", 2, 1, 0x00020003, 0x00020003, hp1, null, 158),
                    Headstage(1466, 0x1913, "W2100-HS8-ST-1466", "", 0, 1, 0x00010000, 0x00010000, 0, lin, 1000)
                };
                Headstages[1].Regs[0x93E4] = 2;
                Headstages[2].CurrentRange = new uint[] { 100000, 100000 };
                Headstages[3].CurrentRange = new uint[] { 250000, 100000 };
                Headstages[3].BoostPreTime = 80;
                Slots = new SimHeadstage[TimeSlots];
                MultiMode = false;
                Select(Headstages[0], 0);
                SampleRate = 20000;
                DacRange = AnalogOut_DAC_Range_EnumNet.ANALOGOUT_DAC_RANGE_3200MV_400UA;
                AnalogOutChannels = new int[] { 0, 1, 2, 3 };
                BoardVersions = new Dictionary<CFirmwareDestinationNet, uint>
                {
                    { CFirmwareDestinationNet.CFD_TARGET_MCU1, 0x00020003 },
                    { CFirmwareDestinationNet.CFD_TARGET_FPGA1, 0x00020003 },
                    { CFirmwareDestinationNet.CFD_TARGET_RECEIVER1, 0x00020003 }
                };
                NameCache = new Dictionary<ushort, string>();
                DigitalData = 0;
                StimTriggers = new Dictionary<string, object>();
                StimTimeSlot = 0;
            }
        }

        static uint Fixed(double value)
        {
            return (uint)Math.Round(value * 1048576.0);
        }

        static SimHeadstage Headstage(ushort id, ushort type, string serial, string name, uint pic, uint fpga,
            uint picVersion, uint fpgaVersion, uint highpass, double[] lin, uint battery)
        {
            SimHeadstage hs = new SimHeadstage(id, type)
            {
                Serial = serial, Name = name, PicType = pic, FpgaType = fpga, PicVersion = picVersion, FpgaVersion = fpgaVersion
            };
            hs.Regs[0x93C0] = highpass;
            hs.Regs[0x93C2] = lin == null ? 0 : Fixed(lin[0]);
            hs.Regs[0x93C3] = lin == null ? 0 : Fixed(lin[1]);
            hs.Regs[RegBattery] = battery;
            return hs;
        }

        internal static CUsbExceptionNet Error(uint status)
        {
            return new CUsbExceptionNet(status, CBranelorUsbNet.GetErrorText(status));
        }

        internal static bool Sampling { get { return Read(RegSampling) == 1; } }

        internal static uint Read(uint addr)
        {
            lock (Sync)
            {
                uint value;
                Board.TryGetValue(addr, out value);
                return value;
            }
        }

        internal static void Write(uint addr, uint value)
        {
            lock (Sync) Board[addr] = value;
        }

        internal static void CheckSlot(int slot)
        {
            if (slot < 0 || slot >= TimeSlots || (!MultiMode && slot != 0)) throw Error(CBranelorUsbNet.Status_InvalidTimeSlot);
        }

        // The headstage assigned to the slot, which must respond.
        internal static SimHeadstage Responding(int slot)
        {
            CheckSlot(slot);
            SimHeadstage hs = Slots[slot];
            if (hs == null) throw Error(CBranelorUsbNet.Status_NoHeadstage);
            if (!hs.Responding) throw Error(CBranelorUsbNet.Status_NotResponding);
            return hs;
        }

        internal static SimHeadstage InRange(ushort id)
        {
            return Headstages.Find(h => h.Id == id);
        }

        // Selecting (again) applies the stored filter values 0x93C0-0x93C3 to the live registers 0x9400-0x9403.
        internal static void Select(SimHeadstage hs, int slot)
        {
            lock (Sync)
            {
                for (int i = 0; i < TimeSlots; i++)
                    if (Slots[i] == hs) Slots[i] = null;
                Slots[slot] = hs;
                for (uint i = 0; i < 4; i++) hs.Regs[0x9400 + i] = hs.Read(0x93C0 + i);
            }
        }

        internal static uint ReadTimeSlot(uint addr, int slot)
        {
            CheckPort(addr);
            SimHeadstage hs = Responding(slot);
            lock (Sync) return hs.Read(addr);
        }

        internal static void WriteTimeSlot(uint addr, uint value, int slot)
        {
            CheckPort(addr);
            SimHeadstage hs = Responding(slot);
            lock (Sync) hs.Write(addr, value);
        }

        // Registers of USB port 1 lie 0x4000 above those of port 0; they need a receiver on port 1.
        static void CheckPort(uint addr)
        {
            if ((addr & 0x4000) != 0 && (Read(RegReceivers) & 2) == 0) throw Error(CBranelorUsbNet.Status_NoReceiver);
        }

        // Base-hardware parts from the board, headstage parts from the headstage in slot 0.
        internal static uint FirmwareVersion(CFirmwareDestinationNet dest)
        {
            uint version;
            if (dest < CFirmwareDestinationNet.CFD_TARGET_HEADSTAGES)
            {
                if (BoardVersions.TryGetValue(dest, out version)) return version;
                throw Error(CBranelorUsbNet.Status_InvalidArgument);
            }
            SimHeadstage hs = Responding(0);
            if (IsPic(dest)) return hs.PicVersion;
            if (IsFpga(dest)) return hs.FpgaVersion;
            throw Error(CBranelorUsbNet.Status_InvalidArgument);
        }

        // Flashing a headstage part also installs its variant (PIC or FPGA type).
        internal static void SetFirmwareVersion(CFirmwareDestinationNet dest, uint version)
        {
            if (dest < CFirmwareDestinationNet.CFD_TARGET_HEADSTAGES)
            {
                if (!BoardVersions.ContainsKey(dest)) throw Error(CBranelorUsbNet.Status_InvalidArgument);
                BoardVersions[dest] = version;
                return;
            }
            SimHeadstage hs = Responding(0);
            if (IsPic(dest))
            {
                hs.PicVersion = version;
                hs.PicType = (uint)dest - 128;
            }
            else if (IsFpga(dest))
            {
                hs.FpgaVersion = version;
                hs.FpgaType = (uint)dest - 132;
            }
            else throw Error(CBranelorUsbNet.Status_InvalidArgument);
        }

        static bool IsPic(CFirmwareDestinationNet dest)
        {
            return dest >= CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W832 && dest <= CFirmwareDestinationNet.CFD_TARGET_PIC_HEADSTAGE_W4_BRAINCOM;
        }

        static bool IsFpga(CFirmwareDestinationNet dest)
        {
            return dest >= CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_NORMAL && dest <= CFirmwareDestinationNet.CFD_TARGET_FPGA_W832_COMBI16;
        }

        // Assigned, responding headstages of the slots that exist in the current mode.
        internal static List<KeyValuePair<int, SimHeadstage>> Active()
        {
            List<KeyValuePair<int, SimHeadstage>> list = new List<KeyValuePair<int, SimHeadstage>>();
            for (int slot = 0; slot < (MultiMode ? TimeSlots : 1); slot++)
                if (Slots[slot] != null && Slots[slot].Responding) list.Add(new KeyValuePair<int, SimHeadstage>(slot, Slots[slot]));
            return list;
        }
    }
}
