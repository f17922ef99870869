/*
 * Lets the user pick which headstage channel feeds the audio output for the time slot selected in
 * the main form. On load it builds the channel list from the headstage type and selects the
 * channel the device reports. A later user change is written back to the device for the same slot,
 * while inRead blocks writes during loading.
 */
using System;
using System.Windows.Forms;
using Branelor.Usb;

namespace W2Reg
{
    public partial class AudioOut : Form
    {
        MainForm mainForm;
        bool inRead = false;

        public AudioOut(MainForm mainForm)
        {
            InitializeComponent();
            MainForm.ColorChange(this);
            this.mainForm = mainForm;
        }

        /// <summary>
        /// Lists "none" at index 0 and channel n at index n + 1. Bits 0-3 of the type value give the
        /// channel count as 2^code (W4 = 2 ... W32 = 5, as HSTypeDlg codes them); other codes give none.
        /// </summary>
        internal static void AddChannelItems(ComboBox box, ushort typeValue)
        {
            int code = typeValue & 0x0F;
            // Example: type value 0x23 gives code 3, so 8 channels and nine list items.
            int channels = code >= 2 && code <= 5 ? 1 << code : 0;
            box.Items.Add("none");
            for (int i = 0; i < channels; i++)
            {
                box.Items.Add("Channel " + (i + 1));
            }
        }

        private void AudioOut_Load(object sender, EventArgs e)
        {
            int timeSlot = mainForm.cbHSSelection.SelectedIndex;
            inRead = true;
            mainForm.SendDevice((device, func) =>
            {
                AddChannelItems(cbAudioOutChannel, func.GetSelectedHeadstageState(timeSlot).IdType.TypeValue);
                // The device's channel plus one is the list index because "none" sits at index 0,
                // so a device value of -1 selects "none".
                cbAudioOutChannel.SelectedIndex = func.GetAudioOutChannel(timeSlot) + 1;
            });
            inRead = false;
        }

        private void cbAudioOutChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!inRead)
            {
                mainForm.SendDevice((device, func) =>
                {
                    // Subtracting one undoes the load offset: "none" sends -1 and "Channel 1"
                    // sends 0.
                    func.SetAudioOutChannel(cbAudioOutChannel.SelectedIndex - 1, mainForm.cbHSSelection.SelectedIndex);
                });
            }
        }
    }
}
