/*
 * Lets the user route each analog output of the device to a headstage channel. On load it reads
 * the output count and each output's channel through MainForm.SendDevice and caches them in
 * outputChannels. Picking an output shows its cached channel, and picking a channel writes it to
 * the device. The cache changes only when SendDevice reports success.
 */
using System;
using System.Windows.Forms;
using Branelor.Usb;

namespace W2Reg
{
    public partial class AnalogOutOptionsDlg : Form
    {
        MainForm mainForm;
        int[] outputChannels = new int[0];
        /// <summary>
        /// Set while the combo box is filled from the cache, so that this programmatic selection is
        /// not written back to the device.
        /// </summary>
        bool inRead = false;

        public AnalogOutOptionsDlg(MainForm mainForm)
        {
            InitializeComponent();
            MainForm.ColorChange(this);
            this.mainForm = mainForm;
        }

        private void AnalogOutOptionsDlg_Load(object sender, EventArgs e)
        {
            mainForm.SendDevice((device, func) =>
            {
                // Index 0 is "none" (-1), channel n follows at index n + 1.
                AudioOut.AddChannelItems(cbOutputChannel, func.GetSelectedHeadstageState(mainForm.cbHSSelection.SelectedIndex).IdType.TypeValue);
                outputChannels = new int[func.GetNumberOfAnalogOutputs()];
                for (int output = 0; output < outputChannels.Length; output++)
                {
                    outputChannels[output] = func.GetAnalogOutChannel(output);
                    lbOutputs.Items.Add("Output " + (output + 1));
                }
            });
            // Selecting the first output triggers lbOutputs_SelectedIndexChanged, which shows its
            // channel; with no outputs nothing is selected.
            if (lbOutputs.Items.Count > 0)
            {
                lbOutputs.SelectedIndex = 0;
            }
        }

        private void lbOutputs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbOutputs.SelectedIndex >= 0)
            {
                inRead = true;
                // A channel stored at the receiver that the current headstage lacks selects nothing.
                int index = outputChannels[lbOutputs.SelectedIndex] + 1;
                // Example: cached channel 2 gives index 3; with only 3 items in the list, nothing
                // is selected.
                cbOutputChannel.SelectedIndex = index < cbOutputChannel.Items.Count ? index : -1;
                inRead = false;
            }
        }

        private void cbOutputChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int output = lbOutputs.SelectedIndex;
            if (!inRead && output >= 0)
            {
                if (mainForm.SendDevice((device, func) =>
                {
                    func.SetAnalogOutChannel(output, cbOutputChannel.SelectedIndex - 1);
                }))
                {
                    outputChannels[output] = cbOutputChannel.SelectedIndex - 1;
                }
            }
        }
    }
}
