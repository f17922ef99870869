// Stand-in for the device and its USB library (Branelor.Usb): the headstage stimulator of the simulated system.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Branelor.Usb
{
    public class StgStatusNet
    {
        internal StgStatusNet()
        {
        }
    }

    public delegate void OnStgPollStatus(uint status, StgStatusNet stgStatus, int[] indexList);

    public class CStimulusFunctionNet
    {
        // Device data: the repeat count, then per segment a word (control code << 16 | amplitude) and its
        // duration. Unrolled data: amplitude and duration of each segment that takes time.
        public class StimulusDeviceDataAndUnrolledData
        {
            internal List<uint> DeviceData = new List<uint>();
            internal List<KeyValuePair<int, ulong>> UnrolledData = new List<KeyValuePair<int, ulong>>();
        }

        internal CStimulusFunctionNet()
        {
        }
    }

    public class CW2100_StimulatorFunctionNet : CStimulusFunctionNet
    {
        public const uint SYNC_BIT0 = 0x0001, BOOST_BIT = 0x0100, GND_SWITCH_BIT = 0x0200;

        readonly CMeaUSBDeviceNet device;
        OnStgPollStatus pollStatus;
        Thread pollThread;

        public CW2100_StimulatorFunctionNet(CMeaUSBDeviceNet device)
        {
            this.device = device;
        }

        // Raised from a background thread with the trigger state (register 37504 of the headstage in the
        // timeslot last selected) whenever it changes.
        public event OnStgPollStatus PollStatusEvent
        {
            add
            {
                lock (this)
                {
                    pollStatus += value;
                    if (pollThread != null) return;
                    pollThread = new Thread(Poll) { IsBackground = true };
                    pollThread.Start(Simulation.Generation);
                }
            }
            remove
            {
                lock (this) pollStatus -= value;
            }
        }

        // Polls until its handlers are gone or the simulation is reset.
        void Poll(object generation)
        {
            uint last = 0;
            for (;;)
            {
                Thread.Sleep(20);
                OnStgPollStatus handler;
                uint state;
                lock (this)
                {
                    handler = pollStatus;
                    if (handler == null || (int)generation != Simulation.Generation)
                    {
                        pollThread = null;
                        return;
                    }
                }
                try
                {
                    state = device.ReadRegisterTimeSlot(Simulation.RegTriggerState, Simulation.StimTimeSlot);
                }
                catch (CUsbExceptionNet)
                {
                    continue;
                }
                if (state == last) continue;
                last = state;
                List<int> running = new List<int>();
                for (int i = 0; i < 32; i++)
                    if ((state & (1u << i)) != 0) running.Add(i);
                try
                {
                    handler(state, new StgStatusNet(), running.ToArray());
                }
                catch (ObjectDisposedException)
                {
                    // a closed form must not take the process down
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        SimHeadstage Headstage()
        {
            device.CheckConnected();
            return Simulation.Responding(Simulation.StimTimeSlot);
        }

        SimHeadstage Channel(int channel)
        {
            SimHeadstage hs = Headstage();
            if (channel < 0 || channel >= hs.StimChannels) throw Simulation.Error(CBranelorUsbNet.Status_InvalidArgument);
            return hs;
        }

        public void SelectTimeSlot(int timeSlot)
        {
            device.CheckConnected();
            Simulation.CheckSlot(timeSlot);
            Simulation.StimTimeSlot = timeSlot;
        }

        public uint GetCurrentRangeInNanoAmp(uint channel)
        {
            return Channel((int)channel).CurrentRange[channel];
        }

        // In microseconds.
        public uint GetBoostPreTime()
        {
            return Headstage().BoostPreTime;
        }

        public StimulusDeviceDataAndUnrolledData PrepareData(int channel, int[] amplitudes, ulong[] durations,
            STG_DestinationEnumNet destination, uint repeat)
        {
            return PrepareDataSync(channel, amplitudes, null, durations, destination, repeat);
        }

        public StimulusDeviceDataAndUnrolledData PrepareDataSync(int channel, int[] amplitudes, uint[] controlCodes,
            ulong[] durations, STG_DestinationEnumNet destination, uint repeat)
        {
            StimulusDeviceDataAndUnrolledData data = new StimulusDeviceDataAndUnrolledData();
            data.DeviceData.Add(repeat);
            for (int i = 0; i < amplitudes.Length; i++)
            {
                uint control = controlCodes == null ? 0 : controlCodes[i];
                data.DeviceData.Add((control << 16) | (ushort)amplitudes[i]);
                data.DeviceData.Add((uint)durations[i]);
                if (durations[i] != 0) data.UnrolledData.Add(new KeyValuePair<int, ulong>(amplitudes[i], durations[i]));
            }
            return data;
        }

        public void SendPreparedData(int channel, StimulusDeviceDataAndUnrolledData data, STG_DestinationEnumNet destination)
        {
            SimHeadstage hs = Channel(channel);
            lock (Simulation.Sync) hs.StimData[channel] = data;
        }

        // Starts the channels of the mask that hold data.
        public void SendStart(uint channelMask)
        {
            SimHeadstage hs = Headstage();
            lock (Simulation.Sync)
            {
                uint withData = 0;
                foreach (int ch in hs.StimData.Keys) withData |= 1u << ch;
                hs.Regs[Simulation.RegTriggerState] = hs.Read(Simulation.RegTriggerState) | (channelMask & withData);
            }
        }

        public void SendStop(uint channelMask)
        {
            SimHeadstage hs = Headstage();
            lock (Simulation.Sync) hs.Regs[Simulation.RegTriggerState] = hs.Read(Simulation.RegTriggerState) & ~channelMask;
        }

        public void ClearChannelData(int channel)
        {
            SimHeadstage hs = Channel(channel);
            lock (Simulation.Sync)
            {
                hs.StimData.Remove(channel);
                hs.Regs[Simulation.RegTriggerState] = hs.Read(Simulation.RegTriggerState) & ~(1u << channel);
            }
        }

        static string TriggerKey(int stimulator, DigitalStimulatorTriggerEventEnumNet triggerEvent, int channel)
        {
            return stimulator + "/" + triggerEvent + "/" + channel;
        }

        public DigitalStimulatorTriggerSlopeEnumNet GetDigitalStimulatorTriggerSlope(int stimulator, DigitalStimulatorTriggerEventEnumNet triggerEvent, int channel)
        {
            device.CheckConnected();
            object slope;
            lock (Simulation.Sync) Simulation.StimTriggers.TryGetValue(TriggerKey(stimulator, triggerEvent, channel) + "/slope", out slope);
            return slope == null ? DigitalStimulatorTriggerSlopeEnumNet.D_RisingEdge : (DigitalStimulatorTriggerSlopeEnumNet)slope;
        }

        public void SetDigitalStimulatorTrigger(int stimulator, DigitalStimulatorTriggerEventEnumNet triggerEvent, int channel,
            W2100DigitalSourceEnumNet source, int sourceIndex)
        {
            device.CheckConnected();
            lock (Simulation.Sync) Simulation.StimTriggers[TriggerKey(stimulator, triggerEvent, channel)] = (int)source + sourceIndex;
        }

        public void SetDigitalStimulatorTriggerSlope(int stimulator, DigitalStimulatorTriggerEventEnumNet triggerEvent, int channel,
            DigitalStimulatorTriggerSlopeEnumNet slope)
        {
            device.CheckConnected();
            lock (Simulation.Sync) Simulation.StimTriggers[TriggerKey(stimulator, triggerEvent, channel) + "/slope"] = slope;
        }
    }
}
