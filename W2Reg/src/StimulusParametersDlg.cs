using System;
using System.Windows.Forms;
using Branelor.Usb;

namespace W2Reg
{
    public partial class StimulusParametersDlg : Form
    {
        MainForm mainForm;

        public StimulusParametersDlg(MainForm mainForm)
        {
            InitializeComponent();
            MainForm.ColorChange(this);
            this.mainForm = mainForm;
        }

        private void StimulusParametersDlg_Load(object sender, EventArgs e)
        {
            int timeSlot = mainForm.cbHSSelection.SelectedIndex;
            mainForm.SendDevice((device, func) =>
            {
                // Bits 4-5 of the type value code the stimulation channels: 0 = one, 1 = two.
                int channels = ((func.GetSelectedHeadstageState(timeSlot).IdType.TypeValue >> 4) & 0x03) + 1;
                CW2100_StimulatorFunctionNet stimulator = new CW2100_StimulatorFunctionNet(device);
                stimulator.SelectTimeSlot(timeSlot);
                for (uint channel = 0; channel < channels; channel++)
                {
                    lbCurrentRange.Items.Add("Channel " + (channel + 1) + ": " + stimulator.GetCurrentRangeInNanoAmp(channel) + " nA");
                }
                tbBoostPreTime.Text = stimulator.GetBoostPreTime().ToString();
            });
        }
    }
}
