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
        /// Bits 0-3 of the type value give the channel count as 2^code (W4 = 2 ... W32 = 5, as
        /// HSTypeDlg codes them); other codes give none.
        /// </summary>
        internal static int GetChannelCount(ushort typeValue)
        {
            int code = typeValue & 0x0F;
            return code >= 2 && code <= 5 ? 1 << code : 0;
        }

        private void AudioOut_Load(object sender, EventArgs e)
        {
            int timeSlot = mainForm.cbHSSelection.SelectedIndex;
            inRead = true;
            mainForm.SendDevice((device, func) =>
            {
                // Index 0 is "none", channel n follows at index n + 1.
                int channels = GetChannelCount(func.GetSelectedHeadstageState(timeSlot).IdType.TypeValue);
                cbAudioOutChannel.Items.Add("none");
                for (int i = 0; i < channels; i++)
                {
                    cbAudioOutChannel.Items.Add("Channel " + (i + 1));
                }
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
                    func.SetAudioOutChannel(cbAudioOutChannel.SelectedIndex - 1, mainForm.cbHSSelection.SelectedIndex);
                });
            }
        }
    }
}
