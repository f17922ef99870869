/*
 * Shows and sets which digital source drives each destination channel, through 32-bit device
 * registers starting at 0x500. The constructor builds destination bands and a flat list with one
 * entry per source bit. Picking a destination fills the channel list. Picking a channel reads its
 * register and selects the matching source. Picking a source writes it back, and the inRead flag
 * stops that read-back selection from causing a write.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Branelor.Usb;

namespace W2Reg
{
    public partial class DigitalMultiplexerDlg : Form
    {
        MainForm mainForm;
        /// <summary>
        /// Kept in the same order as cbDestination.Items, so cbDestination.SelectedIndex indexes
        /// this list directly.
        /// </summary>
        List<DigitalDestination> destinations = new List<DigitalDestination>();
        /// <summary>
        /// Set only while a register value is being shown in cbSource, so
        /// cbSource_SelectedIndexChanged does not write it back.
        /// </summary>
        bool inRead = false;

        public DigitalMultiplexerDlg(MainForm mainForm)
        {
            InitializeComponent();
            MainForm.ColorChange(this);
            this.mainForm = mainForm;

            // The bands of MainForm.DigitalChannel and MainForm.DigitalSource.
            AddDestination("DigitalOut", DigitalTargetEnumNet.D_DigitalOut0, 32);
            AddDestination("Mux1", DigitalTargetEnumNet.D_Mux1_32, 32);
            AddDestination("Mux2", DigitalTargetEnumNet.D_Mux2_64, 32);
            AddDestination("DataTriggerData", DigitalTargetEnumNet.D_DataTriggerData96, 32);
            AddDestination("DigoutStimulatorTrigger", DigitalTargetEnumNet.D_DigoutStimulatorTrigger128, 32);
            AddDestination("DigitalStreamToReceiver1", DigitalTargetEnumNet.D_DigitalStreamToReceiver1_160, 32);
            AddDestination("DigitalStreamToReceiver2", DigitalTargetEnumNet.D_DigitalStreamToReceiver2_192, 32);

            AddSources("DigitalInOfOutPort", W2100DigitalSourceEnumNet.D_InOfOutPort0, 16);
            AddSources("DigitalIn", W2100DigitalSourceEnumNet.D_InChannel16, 16);
            AddSources("DigitalPulse", W2100DigitalSourceEnumNet.D_DigitalPulse32, 32);
            AddSources("Feedback", W2100DigitalSourceEnumNet.D_Feedback64, 32);
            AddSources("AuxData", W2100DigitalSourceEnumNet.D_AuxData96, 2);
            AddSources("Zero", W2100DigitalSourceEnumNet.D_Zero98, 1);
            AddSources("One", W2100DigitalSourceEnumNet.D_One99, 1);
            AddSources("DigitalGenerator", W2100DigitalSourceEnumNet.D_DigitalGenerator100, 8);
            AddSources("DigDataFromReceiver", W2100DigitalSourceEnumNet.D_DigDataFromReceiver128, 64);
            AddSources("DigitalOutStimulator", W2100DigitalSourceEnumNet.D_DigitalOutStimulator192, 16);
            AddSources("DigitalData", W2100DigitalSourceEnumNet.D_DigitalData208, 32);
            AddSources("Run_status", W2100DigitalSourceEnumNet.D_RunStatus240, 2);
            AddSources("DigitalStreamFromReceiver1", W2100DigitalSourceEnumNet.D_DigitalStreamFromReceiver1_256, 32);
            AddSources("DigitalStreamFromReceiver2", W2100DigitalSourceEnumNet.D_DigitalStreamFromReceiver2_288, 32);
            // This raises cbDestination_SelectedIndexChanged and fills the channel list, so it
            // must follow every AddDestination call.
            cbDestination.SelectedIndex = 0;
        }

        private void AddDestination(string name, DigitalTargetEnumNet target, int n)
        {
            DestinationItem[] channels = new DestinationItem[n];
            for (int i = 0; i < n; i++)
            {
                channels[i] = new DestinationItem(i, name + " " + i);
            }
            // Adding to both lists in one place keeps their indices aligned.
            destinations.Add(new DigitalDestination(name, target, n, channels));
            cbDestination.Items.Add(name);
        }

        private void AddSources(string name, W2100DigitalSourceEnumNet source, int n)
        {
            for (int i = 0; i < n; i++)
            {
                // One combo entry per bit of the band; the entry's source ID is Source + N.
                cbSource.Items.Add(new DigitalSource(name, source, i));
            }
        }

        private uint SelectedChannelID()
        {
            DigitalDestination destination = destinations[cbDestination.SelectedIndex];
            // The channel ID is the destination's target enum value plus the index of the channel
            // within its band.
            return (uint)destination.Target + (uint)destination.Channels[lbDestinationChannel.SelectedIndex].Channel;
        }

        private void cbDestination_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbDestinationChannel.Items.Clear();
            foreach (DestinationItem item in destinations[cbDestination.SelectedIndex].Channels)
            {
                lbDestinationChannel.Items.Add(item.Name);
            }
        }

        private void lbDestinationChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list in cbDestination_SelectedIndexChanged fires this handler with
            // index -1.
            if (lbDestinationChannel.SelectedIndex < 0)
                return;
            uint id = SelectedChannelID();
            mainForm.SendDevice((device, func) =>
            {
                // Same encoding as MainForm's cbDigitalChannel: two 16-bit entries per register,
                // odd channel IDs in the upper half.
                uint value = device.ReadRegister(0x500 + id / 2);
                // For example, ID 37 reads register 0x500 + 18, and because 37 is odd its source
                // sits in the upper 16 bits.
                if (id % 2 == 1) value >>= 16;
                else value &= 0xFFFF;

                inRead = true;
                // Cleared first so that a register value matching no listed source leaves nothing
                // selected.
                cbSource.SelectedIndex = -1;
                for (int i = 0; i < cbSource.Items.Count; i++)
                {
                    DigitalSource cs = (DigitalSource)cbSource.Items[i];
                    // If several entries share the same ID, the last one matched stays selected.
                    if ((uint)cs.Source + cs.N == value)
                        cbSource.SelectedIndex = i;
                }
                inRead = false;
            });
        }

        private void cbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the selection made during a read-back, and any state where no channel or no
            // source is chosen.
            if (inRead || lbDestinationChannel.SelectedIndex < 0 || cbSource.SelectedIndex < 0)
                return;
            uint id = SelectedChannelID();
            DigitalSource cs = (DigitalSource)cbSource.SelectedItem;
            uint sourceID = (uint)cs.Source + (uint)cs.N;
            mainForm.SendDevice((device, func) =>
            {
                // Read-modify-write: the other channel sharing the register keeps its source.
                uint value = device.ReadRegister(0x500 + id / 2);
                // For an odd ID the lower half is kept and sourceID goes into the upper half; for
                // an even ID the upper half is kept and sourceID replaces the lower half.
                if (id % 2 == 1) value = (value & 0xFFFF) + (sourceID << 16);
                else value = (value & 0xFFFF0000) + sourceID;
                device.WriteRegister(0x500 + id / 2, value);
            });
        }
    }
}
