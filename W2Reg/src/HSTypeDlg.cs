/*
 * Maps a 16-bit headstage type word to and from a set of radio buttons and a checkbox, showing the
 * word in hex while the user edits it. The getter builds the word from the current choices, and
 * the setter decodes a word back into checked, enabled and relabelled controls. Each change
 * handler runs `Type = Type`, so every user edit is packed into a word and unpacked again, which
 * refreshes the hex display and the enabled options. Until the form is shown, the setter only
 * stores the value. The Shown handler then applies it, so callers set Type before showing the
 * dialog and read it after it closes.
 */
using System;
using System.Windows.Forms;

namespace W2Reg
{
    public partial class HSTypeDlg : Form
    {
        public HSTypeDlg()
        {
            InitializeComponent();
            MainForm.ColorChange(this);
        }

        /// <summary>
        /// Gates all UI updates in the setter and change handlers. This keeps events raised during
        /// construction, and values assigned before display, from touching controls.
        /// </summary>
        bool shown = false;
        /// <summary>
        /// Set when stimulation channels are cleared for an acquisition-only or custom type. The
        /// next stimulation type then defaults to two channels instead of reading the cleared bits.
        /// </summary>
        bool previous_selection_was_aquisition_only = false;

        /// <summary>
        /// Last value given to the setter, held so HSTypeDlg_Shown can apply it once the form is
        /// visible.
        /// </summary>
        private ushort _Type;

        /// <summary>
        /// Unchecks both channel options. While neither is checked, GetStimulationChannels falls
        /// back to 0.
        /// </summary>
        private void DisableStimulationChannels()
        {
            gbStimulationChannels.Enabled = false;

            rbHSStimulationChannels1.Checked = false;
            rbHSStimulationChannels2.Checked = false;

            previous_selection_was_aquisition_only = true;
        }

        private void SetStimulationChannels(ushort value)
        {
            gbStimulationChannels.Enabled = true;

            // Bits 4-5 of the word. Only 0 (one channel) and 1 (two channels) select a button; 2
            // or 3 leave both buttons as they are.
            int stim_chs = (value>>4)&0x03;

            // Coming from acquisition-only, the cleared buttons would read back as 0, which
            // selects the one-channel option, disabled by default. Forcing 1 selects two channels
            // instead.
            if (previous_selection_was_aquisition_only)
            {
                stim_chs = 1;
            }

            switch (stim_chs)
            {
                case 0:
                    rbHSStimulationChannels1.Checked = true;
                    break;
                case 1:
                    rbHSStimulationChannels2.Checked = true;
                    break;
            }

            previous_selection_was_aquisition_only = false;
        }

        private int GetStimulationChannels()
        {
            if (rbHSStimulationChannels1.Checked) return 0;
            if (rbHSStimulationChannels2.Checked) return 1;

            // Also reached when neither option is checked, such as after
            // DisableStimulationChannels.
            return 0;
        }

        /// <summary>
        /// Relabels the acquisition options and shows the W16 EXT option. Only the electrical
        /// stimulation cases (8 and 9) call this; the non-custom path of the setter first restores
        /// the default labels.
        /// </summary>
        private void SetRBAquisitionChannelsText()
        {
            rbHSAquisitionChannelsW8.Text = "W8 / W8 EXT";
            rbHSAquisitionChannelsW14W16.Text = "W14";
            rbHSAquisitionChannelsW32.Text = "W32 EXT";
            rbHSAquisitionChannelsW16EXT.Visible = true;
        }

        public UInt16 Type
        {
            get
            {
                // Bit 6 of the word. It is set only for W16 EXT, which shares channel code 4 with
                // W14/W16.
                int aq_ext = 0;
                int aq_ch = 0;

                // Low nibble codes: 2 = W4, 3 = W8, 4 = W14/W16 or W16 EXT, 5 = W32. If none is
                // checked, it stays 0.
                if (rbHSAquisitionChannelsW4.Checked) aq_ch = 2;
                if (rbHSAquisitionChannelsW8.Checked) aq_ch = 3;
                if (rbHSAquisitionChannelsW14W16.Checked) aq_ch = 4;
                if (rbHSAquisitionChannelsW16EXT.Checked)
                {
                    aq_ch = 4;
                    aq_ext = 1;
                }
                if (rbHSAquisitionChannelsW32.Checked) aq_ch = 5;

                int type = 0;
                int stim_ch = 0;

                // Type codes go into the high byte. Custom types (64, 96, 97, 98) force the
                // stimulation bits to 0.
                if (rbHSTypeAquisitionOnly.Checked) type = 0;
                if (rbHSTypeOpticalStimulation.Checked)
                {
                    type = 4;
                    stim_ch = GetStimulationChannels();
                }
                if (rbHSTypeOpticalStimulationWithADCs.Checked)
                {
                    type = 5;
                    stim_ch = GetStimulationChannels();
                }
                if (rbHSTypeElectricalStimulation.Checked)
                {
                    type = 8;
                    stim_ch = GetStimulationChannels();
                }
                if (rbHSTypeElectricalStimulationWithNewBoostControl.Checked)
                {
                    type = 9;
                    stim_ch = GetStimulationChannels();
                }
                if (rbHSTypeCustomLayoutSollevo.Checked)
                {
                    type = 64;
                    stim_ch = 0;
                }
                if (rbHSTypeCustomLanrivel64Top.Checked)
                {
                    type = 96;
                    stim_ch = 0;
                }
                if (rbHSTypeCustomLanrivel64Bottom.Checked)
                {
                    type = 97;
                    stim_ch = 0;
                }
                if (rbHSTypeCustomW16Combi.Checked)
                {
                    type = 98;
                    stim_ch = 0;
                }

                // Adds the acceleration detector as bit 4 of the high byte, bit 12 of the word.
                if (cbAccelerationDetector.Checked) type |= 0x010;

                // Example: optic stimulation with ADCs (5), detector on (0x15), two channels (1),
                // W8 (3) gives 0x1500 + 0x10 + 3 = 0x1513.
                return (UInt16)((type << 8) + (aq_ext << 6) + (stim_ch << 4) + (aq_ch));
            }
            set
            {
                _Type = value;

                if (shown)
                {
                    tbHeadstageTypeNumber.Text = value.ToString("X4");

                    // Masking with 0x0f keeps bits 0-3 only, so the stimulation and extension bits
                    // do not affect the channel code.
                    int aq_ch = value & 0x0f;
                    // 0xEF strips the detector bit, so the custom and type switches below see the
                    // bare type. For 0x1513 this gives 0x15 & 0xEF = 0x05.
                    int type = (value >> 8) & 0xEF;

                    // Each case disables options that conflict with the chosen channel count. Only
                    // case 3 enables anything (Sollevo), so options disabled earlier stay disabled
                    // for the rest of the dialog's life.
                    switch (aq_ch)
                    {
                        case 2:
                            rbHSAquisitionChannelsW4.Checked = true;
                            rbHSAquisitionChannelsW8.Enabled = false;
                            rbHSAquisitionChannelsW14W16.Enabled = false;
                            rbHSAquisitionChannelsW16EXT.Enabled = false;
                            rbHSAquisitionChannelsW32.Enabled = false;
                            cbAccelerationDetector.Enabled = false;
                            rbHSTypeCustomLayoutSollevo.Enabled = false;

                            rbHSTypeElectricalStimulation.Enabled = false;
                            rbHSTypeElectricalStimulationWithNewBoostControl.Enabled = false;
                            break;
                        case 3:
                            rbHSAquisitionChannelsW8.Checked = true;
                            rbHSAquisitionChannelsW4.Enabled = false;
                            rbHSTypeCustomLayoutSollevo.Enabled = true;

                            rbHSTypeOpticalStimulation.Enabled = false;
                            break;
                        case 4:
                            // W16 EXT applies only to electrical stimulation types 8 or 9 with
                            // bits 6-7 equal to 01. For example, 0x0954 masks to 0x40 and selects
                            // W16 EXT, while 0x0914 selects W14/W16.
                            if (((type & 0x0f) == 8 || (type & 0x0f) == 9) && ((value & 0xc0) == 0x40))
                            {
                                rbHSAquisitionChannelsW16EXT.Checked = true;
                                rbHSAquisitionChannelsW4.Enabled = false;
                                rbHSTypeCustomLayoutSollevo.Enabled = false;

                                rbHSTypeOpticalStimulation.Enabled = false;
                            }
                            else
                            {
                                rbHSAquisitionChannelsW14W16.Checked = true;
                                rbHSAquisitionChannelsW4.Enabled = false;
                                rbHSTypeCustomLayoutSollevo.Enabled = false;

                                rbHSTypeOpticalStimulation.Enabled = false;
                            }
                            break;
                        case 5:
                            rbHSAquisitionChannelsW32.Checked = true;
                            rbHSAquisitionChannelsW4.Enabled = false;
                            rbHSTypeCustomLayoutSollevo.Enabled = false;

                            rbHSTypeOpticalStimulation.Enabled = false;
                            break;
                    }

                    // Any of bits 5-7 set marks a custom type. These never carry stimulation
                    // channels, so the channel group is cleared after the switch.
                    if ((type & 0xE0) != 0)
                    {
                        switch (type)
                        {
                            case 64:
                                // Sollevo is enabled only in the W8 case above. For any other
                                // channel count, the choice is refused and left unchecked.
                                if(rbHSTypeCustomLayoutSollevo.Enabled)
                                    rbHSTypeCustomLayoutSollevo.Checked = true;
                                else
                                {
                                    MessageBox.Show("Custom Sollevo Layout only exists for W8");
                                    rbHSTypeCustomLayoutSollevo.Checked = false; 
                                }
                                break;
                            case 96:
                                gbSpecialCustomTypes.Enabled = true;
                                rbHSTypeCustomLanrivel64Top.Checked = true;
                                break;
                            case 97:
                                gbSpecialCustomTypes.Enabled = true;
                                rbHSTypeCustomLanrivel64Bottom.Checked = true; 
                                break;
                            case 98:
                                gbSpecialCustomTypes.Enabled = true;
                                rbHSTypeCustomW16Combi.Checked = true;
                                break;
                            default:
                                MessageBox.Show("Unknown custom headstage type");
                                break;
                        }
                        DisableStimulationChannels();

                    }
                    else
                    {
                        // Restores the default labels. The relabelled ones apply only to types 8
                        // and 9, which set them again below.
                        rbHSAquisitionChannelsW8.Text = "W8";
                        rbHSAquisitionChannelsW14W16.Text = "W16";
                        rbHSAquisitionChannelsW32.Text = "W32";
                        rbHSAquisitionChannelsW16EXT.Visible = false;

                        // Here the type is at most 0x0F, because bits 4-7 were removed by the 0xEF
                        // mask or rejected by the custom check.
                        switch (type & 0x0f)
                        {
                            case 0:
                                rbHSTypeAquisitionOnly.Checked = true;
                                DisableStimulationChannels();
                                break;
                            case 4:
                                // The obsolete group starts disabled, so it is enabled to make the
                                // decoded choice visible.
                                gbObsoleteHSTypes.Enabled = true;
                                rbHSTypeOpticalStimulation.Checked = true;
                                SetStimulationChannels(value);
                                break;
                            case 5:
                                rbHSTypeOpticalStimulationWithADCs.Checked = true;
                                SetStimulationChannels(value);
                                break;
                            case 8:
                                rbHSTypeElectricalStimulation.Checked = true;
                                SetRBAquisitionChannelsText();
                                SetStimulationChannels(value);
                                break;
                            case 9:
                                rbHSTypeElectricalStimulationWithNewBoostControl.Checked = true;
                                SetRBAquisitionChannelsText();
                                SetStimulationChannels(value);
                                break;
                            case 6:
                            case 7:
                            default:
                                MessageBox.Show("Unknown headstage type");
                                break;
                        }
                    }

                    // Tests the detector bit on the unmasked high byte. If the W4 case disabled
                    // the checkbox, the bit is dropped after a message and the next read returns
                    // the word without it.
                    if (((value >> 8) & 0x10) != 0)//add acceleation detector
                    {
                        if (!cbAccelerationDetector.Enabled)
                        {
                            MessageBox.Show("Acceleration Detector is not available for this device");
                            cbAccelerationDetector.Checked = false;
                        }
                        else
                            cbAccelerationDetector.Checked = true;
                    }
                    else
                        cbAccelerationDetector.Checked = false;
                }
            }
        }

        //needed for radio button groups
        //this recursive algorithm allows to unselect all radio buttons
        //in stacked radio button groups
        void ResetAllOtherNestedRadioButtons(
   Control controls, RadioButton thisradiobutton)
        {
            // Only exact RadioButton and GroupBox types are matched. Subclasses of either are not
            // cleared or searched.
            foreach (Control c in controls.Controls)
            {
                //if the control is of the type radio button then uncheck it
                if (c.GetType() == typeof(RadioButton) &&
                    c != thisradiobutton)
                {
                    RadioButton rb = (RadioButton)c;
                    rb.Checked = false;
                }
                //if the control is a group of controls then go deeper with recursion
                else if (c.GetType() == typeof(GroupBox))
                {
                    ResetAllOtherNestedRadioButtons(c, thisradiobutton);
                }
            }
        }

        /// <summary>
        /// WinForms groups radio buttons per container. The HS type buttons span gbHSType and its
        /// nested group boxes, so the others are cleared by hand.
        /// </summary>
        private void rbHSType_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // Unchecking the other buttons raises this handler again for each of them, and those
            // calls stop here.
            if (rb.Checked == true)
            {
                ResetAllOtherNestedRadioButtons(this.gbHSType, rb);

                if (shown == true)
                    this.Type = this.Type;
            }
        }

        private void HSTypeDlg_Shown(object sender, EventArgs e)
        {
            shown = true;
            // The first real decode. It needs `shown` already true, or the setter would only store
            // the value again.
            Type = _Type;
        }

        private void btEnable1StimChannel_Click(object sender, EventArgs e)
        {
            // The one-channel option is disabled in the designer. This is the only place shown
            // that enables it.
            rbHSStimulationChannels1.Enabled = true;
        }

        private void ntEnableObsoleteHSTypes_Click(object sender, EventArgs e)
        {
            // gbObsoleteHSTypes is disabled in the designer, as is gbSpecialCustomTypes. This
            // button and btEnableSpecialCustomTypes enable them; the setter also enables each
            // group when it decodes one of its types.
            gbObsoleteHSTypes.Enabled = true;
        }

        private void rbHSAquisitionChannels_CheckedChanged(object sender, EventArgs e)
        {
            if (shown == true)
                this.Type = this.Type;            
        }

        private void cbAccelerationDetector_CheckedChanged(object sender, EventArgs e)
        {
            if (shown == true)
                this.Type = this.Type;
        }

        private void rbHSStimulationChannels_CheckedChanged(object sender, EventArgs e)
        {
            if (shown == true)
                this.Type = this.Type;
        }

        private void btEnableSpecialCustomTypes_Click(object sender, EventArgs e)
        {
            gbSpecialCustomTypes.Enabled = true;
        }
    }
}
