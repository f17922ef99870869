// Stand-in for the device and its USB library (Branelor.Usb): headstage selection and the W2100 functions,
// working on the simulated system (Simulation.cs).
using System;
using System.Collections.Generic;

namespace Branelor.Usb
{
    public class HeadStageIDType : IComparable<HeadStageIDType>
    {
        public enum HeadstageTypeEnum
        {
            MEAHSType_5Pin = 1
        }

        // entry: type value in the upper 16 bits, ID in the lower.
        public HeadStageIDType(uint entry, CW2100_FunctionNet func)
        {
            ID = (ushort)(entry & 0xFFFF);
            TypeValue = (ushort)(entry >> 16);
            SimHeadstage hs = Simulation.InRange(ID);
            SN = hs != null ? hs.Serial : ID == 0xFFFF ? "" : ID.ToString();
            UserDefinedName = ID == 0xFFFF ? "" : func.GetUserDefinedNameCache(ID);
        }

        public ushort ID { get; private set; }
        public ushort TypeValue { get; private set; }
        public string SN { get; private set; }
        public string UserDefinedName { get; private set; }
        public uint Entry { get { return ((uint)TypeValue << 16) | ID; } }

        // Electrical stimulation headstages (types 8 and 9) have the 5-pin stimulator connector.
        public HeadstageTypeEnum HeadstageType
        {
            get
            {
                int type = (TypeValue >> 8) & 0xEF;
                return type == 8 || type == 9 ? HeadstageTypeEnum.MEAHSType_5Pin : 0;
            }
        }

        // The type code as HSTypeDlg codes it, in its names.
        public string Type
        {
            get
            {
                int type = (TypeValue >> 8) & 0xEF;
                string text;
                switch (type)
                {
                    case 64: text = "Custom Layout (Sollevo)"; break;
                    case 96: text = "Lanrivel 64 Top"; break;
                    case 97: text = "Lanrivel 64 Bottom"; break;
                    case 98: text = "W16 Combi"; break;
                    default:
                        string[] channels = { "W?", "W?", "W4", "W8", (TypeValue & 0xC0) == 0x40 ? "W16 EXT" : "W16", "W32" };
                        int code = TypeValue & 0x0F;
                        text = (code < channels.Length ? channels[code] : "W?") + " ";
                        switch (type)
                        {
                            case 0: text += "Aquisition Only"; break;
                            case 4: text += "Optic Stimulation"; break;
                            case 5: text += "Optic Stimulation with ADCs"; break;
                            case 8: text += "Electrical Stimulation"; break;
                            case 9: text += "Electrical Stimulation (new Boost Control)"; break;
                            default: text += "Unknown Type"; break;
                        }
                        if (type >= 4 && type <= 9) text += ", " + (((TypeValue >> 4) & 3) + 1) + " Stimulation Channel(s)";
                        break;
                }
                if ((TypeValue & 0x1000) != 0) text += ", Acceleration Detector";
                return text;
            }
        }

        public override string ToString()
        {
            return ID + ": " + Type;
        }

        public int CompareTo(HeadStageIDType other)
        {
            return other == null ? 1 : ID.CompareTo(other.ID);
        }

        public override bool Equals(object obj)
        {
            HeadStageIDType other = obj as HeadStageIDType;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID;
        }

        public static bool operator ==(HeadStageIDType a, HeadStageIDType b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        }

        public static bool operator !=(HeadStageIDType a, HeadStageIDType b)
        {
            return !(a == b);
        }
    }

    public class HeadStageIDTypeState
    {
        internal HeadStageIDTypeState(HeadStageIDType idType, bool controlState, bool dataState)
        {
            IdType = idType;
            ControlState = controlState;
            DataState = dataState;
        }

        public HeadStageIDType IdType { get; private set; }
        public bool ControlState { get; private set; }
        public bool DataState { get; private set; }
    }

    public class HeadstageIDTypeObject
    {
        public HeadstageIDTypeObject(HeadStageIDType idType)
        {
            IdType = idType;
        }

        public HeadStageIDType IdType { get; private set; }
        public string AdditionalText { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(AdditionalText) ? IdType.ToString() : IdType + " " + AdditionalText;
        }

        public override bool Equals(object obj)
        {
            HeadstageIDTypeObject other = obj as HeadstageIDTypeObject;
            return other != null && other.IdType.ID == IdType.ID;
        }

        public override int GetHashCode()
        {
            return IdType.ID;
        }
    }

    public class CFilterPropertyNet
    {
        public bool FilterActive { get; internal set; }
        public string FilterFamily { get; internal set; }
        public string FilterBand { get; internal set; }
        public int Order { get; internal set; }
        public double CornerFrequency { get; internal set; }
        public string FilterType { get; internal set; }
    }

    public class CW2100_FunctionNet
    {
        const int MotionSensorMaxRate = 800;
        readonly CBranelorUsbNet device;

        public CW2100_FunctionNet(CBranelorUsbNet device)
        {
            this.device = device;
        }

        SimHeadstage Headstage(int timeSlot)
        {
            device.CheckConnected();
            return Simulation.Responding(timeSlot);
        }

        public static void ClearUserDefinedNameCache(ushort id)
        {
            lock (Simulation.Sync) Simulation.NameCache.Remove(id);
        }

        // The low 16 bits are the ID (0xFFFF empties the slot); an ID not in range is assigned but never responds.
        public void SelectHeadstage(uint idOrEntry, int timeSlot)
        {
            device.CheckConnected();
            Simulation.CheckSlot(timeSlot);
            ushort id = (ushort)(idOrEntry & 0xFFFF);
            if (id == 0xFFFF)
            {
                DeselectHeadstage(timeSlot);
                return;
            }
            SimHeadstage hs = Simulation.InRange(id) ?? new SimHeadstage(id, (ushort)(idOrEntry >> 16)) { Responding = false };
            Simulation.Select(hs, timeSlot);
        }

        public void DeselectHeadstage(int timeSlot)
        {
            device.CheckConnected();
            Simulation.CheckSlot(timeSlot);
            Simulation.Slots[timeSlot] = null;
        }

        public void DeselectAllHeadstages()
        {
            device.CheckConnected();
            Array.Clear(Simulation.Slots, 0, Simulation.Slots.Length);
        }

        public HeadStageIDTypeState GetSelectedHeadstageState(int timeSlot)
        {
            device.CheckConnected();
            Simulation.CheckSlot(timeSlot);
            SimHeadstage hs = Simulation.Slots[timeSlot];
            if (hs == null) return new HeadStageIDTypeState(new HeadStageIDType(0xFFFF, this), false, false);
            bool sampling = Simulation.Sampling;
            return new HeadStageIDTypeState(new HeadStageIDType(((uint)hs.TypeValue << 16) | hs.Id, this),
                hs.Responding && !sampling, hs.Responding && sampling);
        }

        public HeadStageIDType[] GetAvailableHeadstages(int maxCount)
        {
            device.CheckConnected();
            List<HeadStageIDType> list = new List<HeadStageIDType>();
            foreach (SimHeadstage hs in Simulation.Headstages)
                if (list.Count < maxCount) list.Add(new HeadStageIDType(((uint)hs.TypeValue << 16) | hs.Id, this));
            return list.ToArray();
        }

        public uint GetPicFirmwareType(int timeSlot)
        {
            return Headstage(timeSlot).PicType;
        }

        public uint GetFPGAFirmwareType(int timeSlot)
        {
            return Headstage(timeSlot).FpgaType;
        }

        // Group AIn (n < 4) is the headstage in slot n, read from its live filter registers 0x9400-0x9403.
        public CFilterPropertyNet[] GetFilterProperties(W2100DacqGroupChannelEnumNet group)
        {
            device.CheckConnected();
            int slot = (int)group;
            if (slot >= Simulation.TimeSlots || (!Simulation.MultiMode && slot != 0) || Simulation.Slots[slot] == null || !Simulation.Slots[slot].Responding)
                return new CFilterPropertyNet[0];
            SimHeadstage hs = Simulation.Slots[slot];
            double k = hs.Read(0x9400) / 1048576.0;
            double pole = hs.Read(0x9403) / 1048576.0;
            return new CFilterPropertyNet[]
            {
                new CFilterPropertyNet
                {
                    FilterActive = k != 0, FilterFamily = "Butterworth", FilterBand = "HighPass", Order = 1, FilterType = "IIR",
                    CornerFrequency = k == 0 ? 0 : Math.Round(mkfilterNet.HighpassCorner(k), 3)
                },
                new CFilterPropertyNet
                {
                    FilterActive = hs.Read(0x9402) != 0 || pole != 0, FilterFamily = "Branelor", FilterBand = "Linearisation", Order = 1,
                    FilterType = "IIR", CornerFrequency = pole == 0 ? 0 : Math.Round(mkfilterNet.LinearisationCorner(pole), 1)
                }
            };
        }

        public AnalogOut_DAC_Range_EnumNet GetDacRange()
        {
            device.CheckConnected();
            return Simulation.DacRange;
        }

        public void SetDacRange(AnalogOut_DAC_Range_EnumNet range)
        {
            device.CheckConnected();
            if (!Enum.IsDefined(typeof(AnalogOut_DAC_Range_EnumNet), range)) throw Simulation.Error(CBranelorUsbNet.Status_InvalidArgument);
            Simulation.DacRange = range;
        }

        public string GetUserDefinedNameFromSelectedHS(int timeSlot)
        {
            return Headstage(timeSlot).Name;
        }

        // Answers from the cache; only ClearUserDefinedNameCache empties an entry.
        public string GetUserDefinedNameCache(ushort id)
        {
            device.CheckConnected();
            lock (Simulation.Sync)
            {
                string name;
                if (!Simulation.NameCache.TryGetValue(id, out name))
                {
                    SimHeadstage hs = Simulation.InRange(id);
                    name = hs != null ? hs.Name : "";
                    Simulation.NameCache[id] = name;
                }
                return name;
            }
        }

        public void SetAccelGyroEnabled(W2100_Accel_Gyro_Select_EnumNet select, int timeSlot)
        {
            Headstage(timeSlot).AccelGyroEnabled = true;
        }

        public void SetAccelGyroDesiredRate(int rate, int timeSlot)
        {
            Headstage(timeSlot).AccelGyroDesiredRate = rate;
        }

        public int GetAccelGyroDesiredRate(int timeSlot)
        {
            return Headstage(timeSlot).AccelGyroDesiredRate;
        }

        // The desired rate, limited to what the headstage's motion sensor can do (0 without one or when not enabled).
        public int GetAccelGyroCurrentRate(int timeSlot)
        {
            SimHeadstage hs = Headstage(timeSlot);
            return hs.MotionSensor && hs.AccelGyroEnabled ? Math.Min(hs.AccelGyroDesiredRate, MotionSensorMaxRate) : 0;
        }

        // Range in g.
        public int GetAccelRange(int timeSlot)
        {
            return Headstage(timeSlot).MotionSensor ? 16 : 0;
        }

        // Range in degrees per second.
        public int GetGyroRange(int timeSlot)
        {
            return Headstage(timeSlot).MotionSensor ? 2000 : 0;
        }

        // A non-zero byte selects the channel; entries beyond the headstage's channels are ignored.
        public void SetSelectedChannels(byte[] channels, int timeSlot)
        {
            SimHeadstage hs = Headstage(timeSlot);
            for (int i = 0; i < hs.SelectedChannels.Length; i++) hs.SelectedChannels[i] = i < channels.Length && channels[i] != 0;
        }

        public void SetMultiHeadstageMode(bool on)
        {
            device.CheckConnected();
            if (Simulation.Sampling) throw Simulation.Error(CBranelorUsbNet.Status_Busy);
            Simulation.MultiMode = on;
            if (!on) Array.Clear(Simulation.Slots, 1, Simulation.TimeSlots - 1);
        }

        public bool GetMultiHeadstageMode()
        {
            device.CheckConnected();
            return Simulation.MultiMode;
        }

        public void SetHeadstageOnOff(ushort bits, int timeSlot)
        {
            Headstage(timeSlot).LedOnOff = bits;
        }

        public ushort GetHeadstageOnOff(int timeSlot)
        {
            return Headstage(timeSlot).LedOnOff;
        }

        // Channel of the headstage in the slot that goes to the audio output; -1 = none.
        public int GetAudioOutChannel(int timeSlot)
        {
            return Headstage(timeSlot).AudioOutChannel;
        }

        public void SetAudioOutChannel(int channel, int timeSlot)
        {
            SimHeadstage hs = Headstage(timeSlot);
            if (channel < -1 || channel >= hs.ChannelCount) throw Simulation.Error(CBranelorUsbNet.Status_InvalidArgument);
            hs.AudioOutChannel = channel;
        }

        public int GetNumberOfAnalogOutputs()
        {
            device.CheckConnected();
            return Simulation.AnalogOutChannels.Length;
        }

        // Headstage channel the analog-out receiver's output puts out; -1 = none.
        public int GetAnalogOutChannel(int output)
        {
            device.CheckConnected();
            if (output < 0 || output >= Simulation.AnalogOutChannels.Length) throw Simulation.Error(CBranelorUsbNet.Status_InvalidArgument);
            return Simulation.AnalogOutChannels[output];
        }

        public void SetAnalogOutChannel(int output, int channel)
        {
            device.CheckConnected();
            if (output < 0 || output >= Simulation.AnalogOutChannels.Length || channel < -1) throw Simulation.Error(CBranelorUsbNet.Status_InvalidArgument);
            Simulation.AnalogOutChannels[output] = channel;
        }
    }

    // Groups AI0-AI3: the selected channels of the headstages in slots 0-3; AI4-AI7: their motion channels
    // when accel/gyro is enabled.
    public class CW2100DacqGroupChannelSelectionNet
    {
        readonly CBranelorUsbNet device;
        readonly List<W2100DacqGroupChannelEnumNet> groups = new List<W2100DacqGroupChannelEnumNet>();
        readonly Dictionary<W2100DacqGroupChannelEnumNet, List<bool>> enabled = new Dictionary<W2100DacqGroupChannelEnumNet, List<bool>>();

        public CW2100DacqGroupChannelSelectionNet(CBranelorUsbNet device)
        {
            this.device = device;
        }

        public void GetDeviceGroupChannelInfos()
        {
            device.CheckConnected();
            groups.Clear();
            enabled.Clear();
            List<KeyValuePair<int, SimHeadstage>> active;
            lock (Simulation.Sync) active = Simulation.Active();
            foreach (KeyValuePair<int, SimHeadstage> s in active)
            {
                Add((W2100DacqGroupChannelEnumNet)s.Key, new List<bool>(s.Value.SelectedChannels));
                if (s.Value.MotionSensor && s.Value.AccelGyroEnabled)
                    Add((W2100DacqGroupChannelEnumNet)(s.Key + 4), new List<bool> { true, true, true, true, true, true });
            }
            groups.Sort();
        }

        void Add(W2100DacqGroupChannelEnumNet id, List<bool> channels)
        {
            groups.Add(id);
            enabled[id] = channels;
        }

        public uint GetNumberOfSupportedGroups()
        {
            return (uint)groups.Count;
        }

        public W2100DacqGroupChannelEnumNet GetGroupID(uint index)
        {
            return groups[(int)index];
        }

        public uint GetGroupNumberOfChannels(W2100DacqGroupChannelEnumNet id)
        {
            return (uint)enabled[id].Count;
        }

        public List<bool> GetEnabledChannelsInGroup(W2100DacqGroupChannelEnumNet id)
        {
            return new List<bool>(enabled[id]);
        }

        // Bytes per sample.
        public uint GetGroupSampleSize(W2100DacqGroupChannelEnumNet id)
        {
            return 2;
        }
    }
}
