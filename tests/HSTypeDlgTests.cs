/*
 * Tests HSTypeDlg's mapping between a headstage type code and its radio buttons. xUnit builds a
 * new dialog and UiHelper for each test, and Dispose closes both. Each test sets Type, shows the
 * dialog and pumps messages so the code is put into the buttons. It then checks the checked
 * buttons, the code built back from them, and its four-digit hex text, with message boxes read
 * from modal.Messages.
 */
using System;
using System.Windows.Forms;
using W2Reg;
using Xunit;

namespace Tests
{
    // HSTypeDlg's own rules: the code given is shown in the buttons once the dialog is
    // shown, and Type builds the code back from them.
    public class HSTypeDlgTests : IDisposable
    {
        /// <summary>
        /// Message boxes shown by the dialog appear in Messages as ": " followed by their text.
        /// </summary>
        readonly UiHelper modal = new UiHelper();
        readonly HSTypeDlg dlg = new HSTypeDlg();

        public void Dispose()
        {
            dlg.Close();
            dlg.Dispose();
            modal.Dispose();
        }

        [Theory]
        [InlineData(0x1004, 0x1004, "rbHSTypeAquisitionOnly", "rbHSAquisitionChannelsW14W16")]
        [InlineData(0x0512, 0x0512, "rbHSTypeOpticalStimulationWithADCs", "rbHSAquisitionChannelsW4")]
        [InlineData(0x1954, 0x1954, "rbHSTypeElectricalStimulationWithNewBoostControl", "rbHSAquisitionChannelsW16EXT")]
        [InlineData(0x0444, 0x0404, "rbHSTypeOpticalStimulation", "rbHSAquisitionChannelsW14W16")]
        [InlineData(0x4003, 0x4003, "rbHSTypeCustomLayoutSollevo", "rbHSAquisitionChannelsW8")]
        [InlineData(0x6105, 0x6105, "rbHSTypeCustomLanrivel64Bottom", "rbHSAquisitionChannelsW32")]
        [InlineData(0x6204, 0x6204, "rbHSTypeCustomW16Combi", "rbHSAquisitionChannelsW14W16")]
        public void TypeCode_IsShownInTheButtonsAndBuiltBackFromThem(int code, int built, string type, string channels)
        {
            // In the 0x0444 row the code is built back as 0x0404, so the 0x0040 bit is not kept
            // for optical stimulation.
            dlg.Type = (ushort)code;
            dlg.Show();
            UiHelper.Pump();
            Assert.True(((RadioButton)dlg.Controls.Find(type, true)[0]).Checked);
            Assert.True(((RadioButton)dlg.Controls.Find(channels, true)[0]).Checked);
            Assert.Equal(built, dlg.Type);
            Assert.Equal(built.ToString("X4"), dlg.Controls.Find("tbHeadstageTypeNumber", true)[0].Text);
            Assert.Empty(modal.Messages);
        }

        [Theory]
        [InlineData(0x4004, "Custom Sollevo Layout only exists for W8", 0x0004)]
        [InlineData(0x1002, "Acceleration Detector is not available for this device", 0x0002)]
        [InlineData(0x0704, "Unknown headstage type", 0x0004)]
        [InlineData(0x6504, "Unknown custom headstage type", 0x0004)]
        public void RefusedCombination_IsToldAndLeftOut(int code, string message, int built)
        {
            // A refused code produces exactly one message, and the code built back keeps only the
            // low part; for example, 0x4004 becomes 0x0004.
            dlg.Type = (ushort)code;
            dlg.Show();
            UiHelper.Pump();
            Assert.Equal(new[] { ": " + message }, modal.Messages);
            Assert.Equal(built, dlg.Type);
        }

        // Choosing a type clears the buttons of the nested groups; one stimulation channel can be chosen
        // only after Enable (a disabled button is not clicked: Mono's PerformClick would click it).
        [Theory]
        [InlineData(0x6003, "rbHSTypeAquisitionOnly", 0x0003)]
        [InlineData(0x0914, "rbHSStimulationChannels1", 0x0914)]
        [InlineData(0x0914, "btEnable1StimChannel rbHSStimulationChannels1", 0x0904)]
        [InlineData(0x0004, "rbHSAquisitionChannelsW8", 0x0003)]
        [InlineData(0x1914, "rbHSAquisitionChannelsW16EXT", 0x1954)]
        public void ChoosingInTheDialog_RebuildsTheCode(int code, string clicks, int built)
        {
            dlg.Type = (ushort)code;
            dlg.Show();
            UiHelper.Pump();
            // Clicks are applied in order. In the 0x0914 rows, a lone click on the disabled
            // one-channel button is skipped and the code stays 0x0914, while enabling it first
            // gives 0x0904.
            foreach (string name in clicks.Split(' '))
            {
                Control control = dlg.Controls.Find(name, true)[0];
                if (!control.Enabled)
                    continue;
                if (control is RadioButton)
                    ((RadioButton)control).PerformClick();
                else
                    ((Button)control).PerformClick();
            }
            Assert.Equal(built, dlg.Type);
            Assert.Equal(built.ToString("X4"), dlg.Controls.Find("tbHeadstageTypeNumber", true)[0].Text);
        }
    }
}
