// Stand-in for the device and its USB library (Branelor.Usb): the board list, connections, registers,
// errors and firmware flashing. All connections share the simulated system (Simulation.cs).
using System;
using System.Collections.Generic;
using System.IO;

namespace Branelor.Usb
{
    public class CUsbExceptionNet : Exception
    {
        public CUsbExceptionNet(uint status, string message) : base(message)
        {
            Status = status;
        }

        public uint Status { get; private set; }
    }

    public class CBranelorUsbListEntryNet
    {
        internal CBranelorUsbListEntryNet(string name, string serial)
        {
            DeviceName = name;
            SerialNumber = serial;
        }

        internal string DeviceName { get; private set; }
        internal string SerialNumber { get; private set; }

        public override string ToString()
        {
            return DeviceName + " (" + SerialNumber + ")";
        }
    }

    // The boards on USB: the simulated board only.
    public class CBranelorUsbListNet
    {
        public int Count { get { return 1; } }

        public CBranelorUsbListEntryNet GetUsbListEntry(int index)
        {
            if (index != 0) throw new ArgumentOutOfRangeException("index");
            return new CBranelorUsbListEntryNet(Simulation.BoardName, Simulation.BoardSerial);
        }
    }

    public class CUsbDeviceIdNet
    {
        internal CUsbDeviceIdNet(ushort bcdDevice)
        {
            BcdDevice = bcdDevice;
        }

        public ushort BcdDevice { get; private set; }
    }

    public class CBranelorUsbNet
    {
        public const uint Status_DeviceLocked = 0x0A;
        internal const uint Status_DeviceNotFound = 0x01, Status_NotConnected = 0x02, Status_InvalidTimeSlot = 0x10,
            Status_NoHeadstage = 0x11, Status_NotResponding = 0x12, Status_Busy = 0x13, Status_NoReceiver = 0x14,
            Status_InvalidArgument = 0x15, Status_FirmwareFile = 0x20;

        static readonly Dictionary<uint, string> ErrorTexts = new Dictionary<uint, string>
        {
            { Status_DeviceNotFound, "Device not found" },
            { Status_NotConnected, "Device not connected" },
            { Status_DeviceLocked, "Device is locked by another instance" },
            { Status_InvalidTimeSlot, "Time slot not available" },
            { Status_NoHeadstage, "No headstage assigned to the time slot" },
            { Status_NotResponding, "Headstage does not respond" },
            { Status_Busy, "Not possible while data acquisition is running" },
            { Status_NoReceiver, "No receiver on this USB port" },
            { Status_InvalidArgument, "Invalid argument" },
            { Status_FirmwareFile, "Invalid firmware file" }
        };

        CBranelorUsbListEntryNet entry;

        internal CBranelorUsbNet()
        {
        }

        public static string GetErrorText(uint status)
        {
            string text;
            return ErrorTexts.TryGetValue(status, out text) ? text : "Unknown error 0x" + status.ToString("X");
        }

        public uint Connect(CBranelorUsbListEntryNet entry, uint lockMask = 0)
        {
            if (entry == null || entry.SerialNumber != Simulation.BoardSerial) return Status_DeviceNotFound;
            this.entry = entry;
            return 0;
        }

        public void Disconnect()
        {
            entry = null;
        }

        internal void CheckConnected()
        {
            if (entry == null) throw Simulation.Error(Status_NotConnected);
        }

        public CBranelorUsbListEntryNet GetUsbListEntry()
        {
            CheckConnected();
            return entry;
        }

        public uint GetMea21UsbPort()
        {
            CheckConnected();
            return 0;
        }

        public UsbDeviceSpeedNet GetDeviceSpeed()
        {
            CheckConnected();
            return UsbDeviceSpeedNet.SuperSpeed;
        }

        public CUsbDeviceIdNet GetDeviceId()
        {
            CheckConnected();
            return new CUsbDeviceIdNet(0x300);
        }

        // The receiver on port 0 is an analog-out receiver; port 1 has none.
        public HeadstageIdEnumNet GetHeadstageID(uint usbPort)
        {
            CheckConnected();
            return (Simulation.Read(Simulation.RegReceivers) & (1u << (int)usbPort)) != 0 ? HeadstageIdEnumNet.E_HSID_ANALOGOUT : 0;
        }

        public uint GetFirmwareVersion(CFirmwareDestinationNet destination)
        {
            CheckConnected();
            lock (Simulation.Sync) return Simulation.FirmwareVersion(destination);
        }

        public uint ReadRegister(uint address)
        {
            CheckConnected();
            return Simulation.Read(address);
        }

        public void WriteRegister(uint address, uint value)
        {
            CheckConnected();
            Simulation.Write(address, value);
        }

        public uint ReadRegisterTimeSlot(uint address, int timeSlot)
        {
            CheckConnected();
            return Simulation.ReadTimeSlot(address, timeSlot);
        }

        public void WriteRegisterTimeSlot(uint address, uint value, int timeSlot)
        {
            CheckConnected();
            Simulation.WriteTimeSlot(address, value, timeSlot);
        }
    }

    public class CMeaDigitalDataFunctionNet
    {
        readonly CBranelorUsbNet device;

        internal CMeaDigitalDataFunctionNet(CBranelorUsbNet device)
        {
            this.device = device;
        }

        public uint GetDigitalData()
        {
            device.CheckConnected();
            return Simulation.DigitalData;
        }

        public void SetDigitalData(int bit, bool value)
        {
            device.CheckConnected();
            lock (Simulation.Sync)
                Simulation.DigitalData = value ? Simulation.DigitalData | (1u << bit) : Simulation.DigitalData & ~(1u << bit);
        }
    }

    public class CMeaUSBDeviceNet : CBranelorUsbNet
    {
        const uint MaxSamplingFrequency = 50000;

        public CMeaUSBDeviceNet()
        {
            MeaDigitalDataFunctionNet = new CMeaDigitalDataFunctionNet(this);
        }

        // Restores the initial simulated system (for tests).
        public static void ResetSimulation()
        {
            Simulation.Reset();
        }

        public CMeaDigitalDataFunctionNet MeaDigitalDataFunctionNet { get; private set; }

        public uint GetMaxSamplingFrequency(int device)
        {
            CheckConnected();
            return MaxSamplingFrequency;
        }

        public int GetSamplerate(int device)
        {
            CheckConnected();
            return Simulation.SampleRate;
        }

        public void SetSamplerate(int samplerate, int oversampling, int mode = 0)
        {
            CheckConnected();
            if (samplerate <= 0 || samplerate > MaxSamplingFrequency) throw Simulation.Error(Status_InvalidArgument);
            Simulation.SampleRate = samplerate;
        }

        public int GetChannelsInBlock(int device)
        {
            int analog, digital, motion, checksum, timestamp;
            GetChannelLayout(out analog, out digital, out motion, out checksum, out timestamp, device);
            return analog + digital + motion + checksum + timestamp;
        }

        // A block holds the selected channels of each active headstage, the motion channels of those with
        // accel/gyro enabled, one digital word, a checksum and a two-word timestamp.
        public void GetChannelLayout(out int analog, out int digital, out int motion, out int checksum, out int timestamp, int device)
        {
            CheckConnected();
            analog = 0;
            motion = 0;
            lock (Simulation.Sync)
                foreach (KeyValuePair<int, SimHeadstage> s in Simulation.Active())
                {
                    analog += Array.FindAll(s.Value.SelectedChannels, c => c).Length;
                    if (s.Value.MotionSensor && s.Value.AccelGyroEnabled) motion += 6;
                }
            digital = 1;
            checksum = 1;
            timestamp = 2;
        }
    }

    public class DriverVersionNet
    {
        // Versions are (major << 16) | minor.
        public static string FormatVersion(uint version)
        {
            return (version >> 16) + "." + (version & 0xFFFF);
        }
    }

    public class CBranelorUsbFactoryNet
    {
        // Flashes a stand-in image (a text file with a line "version=0x...") to the destination:
        // the destination then reports the image's version.
        public void UpdateFirmware(string file, CBranelorUsbListEntryNet entry, CFirmwareDestinationNet destination,
            Action<string> status, Action<int> progress, bool force)
        {
            if (entry == null || entry.SerialNumber != Simulation.BoardSerial) throw Simulation.Error(CBranelorUsbNet.Status_DeviceNotFound);
            status("Reading " + Path.GetFileName(file));
            progress(0);
            if (!File.Exists(file)) throw Simulation.Error(CBranelorUsbNet.Status_FirmwareFile);
            uint version = 0;
            bool found = false;
            foreach (string line in File.ReadAllLines(file))
            {
                string l = line.Trim();
                if (l.StartsWith("version=", StringComparison.OrdinalIgnoreCase))
                {
                    string v = l.Substring(8).Trim();
                    if (v.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) v = v.Substring(2);
                    found = uint.TryParse(v, System.Globalization.NumberStyles.HexNumber, null, out version);
                }
            }
            if (!found) throw Simulation.Error(CBranelorUsbNet.Status_FirmwareFile);
            status("Erasing");
            progress(25);
            status("Programming");
            progress(50);
            lock (Simulation.Sync) Simulation.SetFirmwareVersion(destination, version);
            status("Verifying");
            progress(75);
            status("Done");
            progress(100);
        }
    }
}
