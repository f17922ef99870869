using Branelor.Usb;

namespace Branelor.UsbUpdateNetDll
{
    /// <summary>
    /// One firmware destination of the firmware list: the image from the ini file and the
    /// version the device reports. OverwriteFirmwareEntry handlers may change any field.
    /// </summary>
    public class FirmwareCodeEntry
    {
        public CFirmwareDestinationNet destinationcode;
        public string destinationname;
        public string nice_destinationname;
        // image file name, relative to the firmware path
        public string filename;
        public bool filevalid;
        // version of the image (0 = no version information)
        public uint fileversion;
        // version on the device, valid when versionstatus is 0 (else the USB status)
        public uint version;
        public uint versionstatus;
        public bool show;
        public bool updateneeded;
        // set by a handler to keep its own updateneeded value
        public bool overwrite_updateneeded;
    }
}
