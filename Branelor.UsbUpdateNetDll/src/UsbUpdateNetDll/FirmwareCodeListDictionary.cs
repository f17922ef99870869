using System.Collections.Generic;

using Branelor.Usb;

namespace Branelor.UsbUpdateNetDll
{
    public class FirmwareCodeListDictionary : Dictionary<CFirmwareDestinationNet, FirmwareCodeEntry>
    {
        // number of entries with show set, i.e. the rows of the update dialog
        public int ShowCount
        {
            get
            {
                int count = 0;
                foreach (FirmwareCodeEntry e in Values)
                    if (e.show) count++;
                return count;
            }
        }
    }
}
