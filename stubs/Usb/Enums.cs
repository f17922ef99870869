// Stand-in for the device and its USB library (Branelor.Usb): the enumerations its callers name.
namespace Branelor.Usb
{
    // Base-hardware parts lie below CFD_TARGET_HEADSTAGES, headstage parts above it.
    public enum CFirmwareDestinationNet
    {
        CFD_TARGET_MCU1 = 1,
        CFD_TARGET_FPGA1 = 2,
        CFD_TARGET_RECEIVER1 = 3,
        CFD_TARGET_HEADSTAGES = 128,
        // PIC firmware: its PIC type is the code minus 128.
        CFD_TARGET_PIC_HEADSTAGE_W832 = 129,
        CFD_TARGET_PIC_HEADSTAGE_W4 = 130,
        CFD_TARGET_PIC_HEADSTAGE_W4_OPTO = 131,
        CFD_TARGET_PIC_HEADSTAGE_W4_BRAINCOM = 132,
        // FPGA firmware: its FPGA type is the code minus 132.
        CFD_TARGET_FPGA_W832_NORMAL = 133,
        CFD_TARGET_FPGA_W832_OPTO = 134,
        CFD_TARGET_FPGA_W832_BRAINCOM64 = 135,
        CFD_TARGET_FPGA_W832_COMBI16 = 136
    }

    public enum eUSB_Result
    {
        RES_OK = 0
    }

    public enum W2100DacqGroupChannelEnumNet
    {
        AI0, AI1, AI2, AI3, AI4, AI5, AI6, AI7
    }

    public enum AnalogOut_DAC_Range_EnumNet
    {
        ANALOGOUT_DAC_RANGE_3200MV_400UA,
        ANALOGOUT_DAC_RANGE_1600MV_200UA,
        ANALOGOUT_DAC_RANGE_800MV_100UA,
        ANALOGOUT_DAC_RANGE_400MV_50UA
    }

    public enum W2100_Accel_Gyro_Select_EnumNet
    {
        General_acc_gyro
    }

    // A port without an analog-out receiver reports 0.
    public enum HeadstageIdEnumNet
    {
        E_HSID_ANALOGOUT = 1
    }

    public enum UsbDeviceSpeedNet
    {
        SuperSpeed = 3
    }

    public enum STG_DestinationEnumNet
    {
        DestinationSource0,
        DestinationSource1,
        DestinationSync
    }

    public enum DigitalStimulatorTriggerEventEnumNet
    {
        StopOuputCurrentEvent,
        PatternRepeatCountReachedEvent
    }

    public enum DigitalStimulatorTriggerSlopeEnumNet
    {
        D_RisingEdge,
        D_FalllingEdge
    }

    // Band starts of the digital sources (MainForm.DigitalSource); a source ID is band start + index.
    public enum W2100DigitalSourceEnumNet
    {
        D_InOfOutPort0 = 0,
        D_InChannel16 = 16,
        D_DigitalPulse32 = 32,
        D_Feedback64 = 64,
        D_AuxData96 = 96,
        D_Zero98 = 98,
        D_One99 = 99,
        D_DigitalGenerator100 = 100,
        D_DigDataFromReceiver128 = 128,
        D_DigitalOutStimulator192 = 192,
        D_DigitalData208 = 208,
        D_RunStatus240 = 240,
        D_DigitalStreamFromReceiver1_256 = 256,
        D_DigitalStreamFromReceiver2_288 = 288
    }

    // Band starts of the digital targets (MainForm.DigitalChannel); a channel ID is band start + channel.
    public enum DigitalTargetEnumNet
    {
        D_DigitalOut0 = 0,
        D_Mux1_32 = 32,
        D_Mux2_64 = 64,
        D_DataTriggerData96 = 96,
        D_DigoutStimulatorTrigger128 = 128,
        D_DigitalStreamToReceiver1_160 = 160,
        D_DigitalStreamToReceiver2_192 = 192
    }
}
