/*
 * Handles the form's device controls for headstage high-pass and linearisation settings, LED
 * stimulation patterns, multi-headstage mode, firmware updates and the receiver calibration
 * readout. Most handlers go through SendDevice, passing a delegate that receives the connected
 * device, a function wrapper, or both. The firmware handlers instead open their own
 * CMeaUSBDeviceNet connection and set the InFirmwareUpdate flag around it. Headstage-specific
 * calls use cbHSSelection.SelectedIndex as the time slot, and SetControlsForMultiheadstageMode
 * forces that index to 0 in single mode, which decides which slot later calls reach. Stimulation
 * data is written by one button, then started, polled and stopped by others that share the
 * stim_running flag and the trigger-state register.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Branelor.UsbUpdateNetDll;
using Branelor.Usb;
using Microsoft.Win32;

namespace W2Reg
{
	public partial class MainForm: Form
	{
		private void rbHz_CheckedChanged(object sender, EventArgs e)
		{
			// Stops when the list is empty or every entry's TimeSlotText is "none"; the device is
			// then left untouched and ReadFilterParameters is not called.
			if (cbHSSelection.Items.Count == 0 || (from it in cbHSSelection.Items.Cast<HsSelectionItem>() select it.TimeSlotText == "none").All(b => b))
			{
				MessageBox.Show("No headstage selected");
				return;
			}
			// -1 means no radio button in the group is checked, and only values of 0 or more are
			// sent.
			int coefficient = -1;
			if (rb1Hz.Checked)
			{
				// The gain becomes fixed point with 20 fraction bits: a gain of 0.75 gives
				// round(0.75 * 1048576) = 786432.
				double gain = mkfilterNet.mkfilter_highpass_k(1, 1.0);
				coefficient = (int)Math.Round(gain * 1048576.0);
			}
			else if (rb01Hz.Checked)
			{
				double gain = mkfilterNet.mkfilter_highpass_k(1, 0.1);
				coefficient = (int)Math.Round(gain * 1048576.0);
			}
			else if (rb0Hz.Checked)
			{
				// 0 Hz writes a coefficient of 0, which still passes the >= 0 test below.
				coefficient = 0;
			}
			if (coefficient >= 0)
			{
				SendDevice(delegate(CMeaUSBDeviceNet device, CW2100_FunctionNet func)
				{
					// Reads use the register address offset by 16384 per USB port, while the write
					// helper gets the base address; for port 1, register 37824 is read at 54208.
					var usbPort = GetUSBPort(device);
					// Register 37825 is passed to the helper with 0 on every send, whether or not
					// the coefficient below differs.
					ChangeUnlockFlashEepromRegisterOnDifference(device, 37825u, 0u);
					var value = (uint)coefficient;
					// Comparing against the read-back keeps an unchanged setting from rewriting
					// the register or cycling the headstage.
					if (device.ReadRegisterTimeSlot(37824u + 16384u * usbPort, cbHSSelection.SelectedIndex) != value)
					{
						WriteUnlockFlashEepromRegister(device, 37824u, value);
						// The state is captured before deselecting so the same IdType entry can be
						// selected again in the same slot; the 200 ms pauses separate deselect,
						// reselect and the following read.
						HeadStageIDTypeState selectedHeadstageState = func.GetSelectedHeadstageState(cbHSSelection.SelectedIndex);
						func.DeselectHeadstage(cbHSSelection.SelectedIndex);
						Thread.Sleep(200);
						func.SelectHeadstage(selectedHeadstageState.IdType.Entry, cbHSSelection.SelectedIndex);
						Thread.Sleep(200);
					}
				});
			}
			// Runs whether or not anything was written, so the displayed filter values are
			// refreshed from the device after every change that passes the headstage check.
			ReadFilterParameters();
		}
		
		private void rbLinearisation_CheckedChanged(object sender, EventArgs e)
		{
			// -1 in both means neither linearisation button is checked, and nothing is written.
			int rueckrechen = -1;
			int rueckrechen2 = -1;
			if (rbLinearisationOn.Checked)
			{
				// Both linearisation coefficients come from one filter design call; coeff[0] and
				// coeff[1] go to registers 37826 and 37827 respectively.
				mkfilterNet.mkfilter_BRANELOR_k(1, 500000.0, 10000.0, 470e-9, 1.39, out var coeff);
				// Same 2^20 scaling as the high-pass coefficient: coeff[0] = 0.25 gives 262144.
				rueckrechen = (int)Math.Round(coeff[0] * 1048576.0);
				rueckrechen2 = (int)Math.Round(coeff[1] * 1048576.0);
			}
			else if (rbLinearisationOff.Checked)
			{
				rueckrechen = 0;
				rueckrechen2 = 0;
			}
			// Only rueckrechen is tested here; rueckrechen2 is set together with it in every
			// branch.
			if (rueckrechen >= 0)
			{
				SendDevice(delegate(CMeaUSBDeviceNet device, CW2100_FunctionNet func)
				{
					var usbPort = GetUSBPort(device);
					// changed collects both comparisons, so the headstage is cycled at most once
					// even when both registers differ.
					bool changed = false;
					var value1 = (uint)rueckrechen;
					// Each register is compared on its own, so only a differing one is rewritten.
					if (device.ReadRegisterTimeSlot(37826u + 16384u * usbPort, cbHSSelection.SelectedIndex) != value1)
					{
						WriteUnlockFlashEepromRegister(device, 37826u, value1);
						changed = true;
					}
					var value2 = (uint)rueckrechen2;
					if (device.ReadRegisterTimeSlot(37827u + 16384u * usbPort, cbHSSelection.SelectedIndex) != value2)
					{
						WriteUnlockFlashEepromRegister(device, 37827u, value2);
						changed = true;
					}
					if (changed)
					{
						var selectedHeadstageState = func.GetSelectedHeadstageState(cbHSSelection.SelectedIndex);
						func.DeselectHeadstage(cbHSSelection.SelectedIndex);
						Thread.Sleep(200);
						func.SelectHeadstage(selectedHeadstageState.IdType.Entry, cbHSSelection.SelectedIndex);
						Thread.Sleep(200);
					}
				});
			}
			ReadFilterParameters();
		}
		
		/// <summary>
		/// The button names carry the register address in hex: 0x92FF is 37631.
		/// </summary>
		private void btSetReg92FFTo0_Click(object sender, EventArgs e)
		{
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				device.WriteRegister(37631u, 0u);
			});
		}
		
		/// <summary>
		/// 0x9F13 is 40723.
		/// </summary>
		private void btSetReg9F13To1_Click(object sender, EventArgs e)
		{
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				device.WriteRegister(40723u, 1u);
			});
		}
		
		private void btSetReg92FFTo3_Click(object sender, EventArgs e)
		{
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				device.WriteRegister(37631u, 3u);
			});
		}
		
		private void btWriteStimulation_Click(object sender, EventArgs e)
		{
			CheckBox[] LED = new CheckBox[2] { cbLED1, cbLED2 };
			// Empty or unparsable text leaves stim_time, other_time or dac at 0, so the pattern is
			// built with zero durations or amplitude rather than rejected.
			uint.TryParse(tbStimTime.Text, out var stim_time);
			uint.TryParse(tbOtherTime.Text, out var other_time);
			int.TryParse(tbDAC.Text, out var dac);
			// The checkbox becomes the repeat argument: 1 when checked, 0 otherwise.
			uint repeat = (uint)(cbGlobalRepeat.Checked ? 1 : 0);
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				var stimulator = new CW2100_StimulatorFunctionNet(device);
				// The time slot is selected before preparing data, so the upload goes to the slot
				// chosen in cbHSSelection.
				stimulator.SelectTimeSlot(cbHSSelection.SelectedIndex);
				stimulator.GetCurrentRangeInNanoAmp(0u);
				stimulator.GetBoostPreTime();
				int[] amplitudes;
				UInt32[] controlcodes = null;
				UInt64[] delays;
				STG_DestinationEnumNet destination;
				// In every case the arrays are parallel and of equal length, one entry per step;
				// controlcodes is filled only for the Sync patterns.
				switch ((string)cbStimPattern.SelectedItem)
				{
				case "Single Phase":
					// Single phase: a stim_time of 5 and an other_time of 20 give delays of 5000
					// and 20000.
					amplitudes = new int[2] { dac, 0 };
					delays = new ulong[2]
					{
						stim_time * 1000u,
						other_time * 1000u
					};
					destination = STG_DestinationEnumNet.DestinationSource0;
					break;
				case "Bi Phase":
					// Each phase lasts stim_time * 200, so a stim_time of 5 gives 1000 per phase
					// and 2000 for both, against 5000 for one single-phase pulse.
					amplitudes = new int[3] { dac, -dac, 0 };
					delays = new ulong[3]
					{
						stim_time * 200u,
						stim_time * 200u,
						other_time * 1000u
					};
					destination = STG_DestinationEnumNet.DestinationSource1;
					break;
				case "Bi Phase loops":
					amplitudes = new int[15]
					{
						0, 0, 0, 0, 0, dac, -dac, 0, 5, 4,
						3, 0, dac, -dac, 5
					};
					delays = new ulong[15]
					{
						0uL,
						1500uL,
						0uL,
						1000uL,
						0uL,
						stim_time * 200u,
						stim_time * 200u,
						other_time * 1000u,
						0uL,
						0uL,
						0uL,
						0uL,
						1000uL,
						1000uL,
						0uL
					};
					destination = STG_DestinationEnumNet.DestinationSource1;
					break;
				case "Boost Only":
					// Amplitudes stay 0 and only the control codes change: boost and sync are set
					// for the first step and cleared for the second.
					amplitudes = new int[2];
					controlcodes = new UInt32[2]
					{
						CW2100_StimulatorFunctionNet.BOOST_BIT | CW2100_StimulatorFunctionNet.SYNC_BIT0,
						0u
					};
					delays = new ulong[2]
					{
						stim_time * 1000u,
						other_time * 1000u
					};
					destination = STG_DestinationEnumNet.DestinationSync;
					break;
				case "Bi Phase Switch Test":
					// Boost is set from the first step on, ground switch from the step before the
					// two phases until the step after them, and sync only during the phases; a
					// fixed 2000 delay opens the sequence.
					amplitudes = new int[6] { 0, 0, dac, -dac, 0, 0 };
					controlcodes = new UInt32[6]
					{
						CW2100_StimulatorFunctionNet.BOOST_BIT,
						CW2100_StimulatorFunctionNet.BOOST_BIT | CW2100_StimulatorFunctionNet.GND_SWITCH_BIT,
						CW2100_StimulatorFunctionNet.BOOST_BIT | CW2100_StimulatorFunctionNet.SYNC_BIT0 | CW2100_StimulatorFunctionNet.GND_SWITCH_BIT,
						CW2100_StimulatorFunctionNet.BOOST_BIT | CW2100_StimulatorFunctionNet.SYNC_BIT0 | CW2100_StimulatorFunctionNet.GND_SWITCH_BIT,
						CW2100_StimulatorFunctionNet.BOOST_BIT | CW2100_StimulatorFunctionNet.GND_SWITCH_BIT,
						0u
					};
					delays = new ulong[6]
					{
						2000uL,
						stim_time * 1000u,
						stim_time * 200u,
						stim_time * 200u,
						stim_time * 1000u,
						other_time * 1000u
					};
					destination = STG_DestinationEnumNet.DestinationSync;
					break;
				case "Bi Phase Switch Time":
					// The other_time pause comes first with only boost set, then the two phases
					// with boost, sync and ground switch, then a fixed 50000 step with all codes
					// cleared.
					amplitudes = new int[4] { 0, dac, -dac, 0 };
					controlcodes = new UInt32[4]
					{
						CW2100_StimulatorFunctionNet.BOOST_BIT,
						CW2100_StimulatorFunctionNet.BOOST_BIT | CW2100_StimulatorFunctionNet.SYNC_BIT0 | CW2100_StimulatorFunctionNet.GND_SWITCH_BIT,
						CW2100_StimulatorFunctionNet.BOOST_BIT | CW2100_StimulatorFunctionNet.SYNC_BIT0 | CW2100_StimulatorFunctionNet.GND_SWITCH_BIT,
						0u
					};
					delays = new ulong[4]
					{
						other_time * 1000u,
						stim_time * 200u,
						stim_time * 200u,
						50000uL
					};
					destination = STG_DestinationEnumNet.DestinationSync;
					break;
				// An unknown pattern only leaves the delegate; nothing is sent to either LED.
				default:
					MessageBox.Show("No valid Pattern");
					return;
				}
				// Index 0 is LED1 and index 1 is LED2; each checked LED gets its own prepared data
				// from the same arrays.
				for (int i = 0; i < 2; i++)
				{
					if (LED[i].Checked)
					{
						CStimulusFunctionNet.StimulusDeviceDataAndUnrolledData preparedData;
						// Only Sync patterns carry control codes, so they go through
						// PrepareDataSync, and the others through PrepareData without codes.
						if (destination == STG_DestinationEnumNet.DestinationSync)
						{
							preparedData = stimulator.PrepareDataSync(i, amplitudes, controlcodes, delays, destination, repeat);
						}
						else
						{
							preparedData = stimulator.PrepareData(i, amplitudes, delays, destination, repeat);
						}
						// The upload passes DestinationSource1 whatever destination the data was
						// prepared for.
						stimulator.SendPreparedData(i, preparedData, STG_DestinationEnumNet.DestinationSource1);
					}
				}
			});
		}
		
		private void btStartStim_Click(object sender, EventArgs e)
		{
			// triggerState starts at 0, so the start command is sent on the first pass.
			uint triggerState = 0u;
			stim_running = true;
			while (stim_running)
			{
				if (triggerState == 0)
				{
					SendDevice(delegate(CMeaUSBDeviceNet device)
					{
						CW2100_StimulatorFunctionNet stimulator = new CW2100_StimulatorFunctionNet(device);
						// LED1 sets bit 0 and LED2 bit 1: both checked give a mask of 3, only LED2
						// gives 2.
						uint channelMask = 0u;
						if (cbLED1.Checked)
						{
							channelMask++;
						}
						if (cbLED2.Checked)
						{
							channelMask += 2u;
						}
						stimulator.SelectTimeSlot(cbHSSelection.SelectedIndex);
						stimulator.SendStart(channelMask);
					});
				}
				SendDevice(delegate(CMeaUSBDeviceNet device)
				{
					// Register 37504 is read for the selected slot and shown in hex, so 10 appears
					// as A.
					triggerState = device.ReadRegisterTimeSlot(37504u, cbHSSelection.SelectedIndex);
					tbTriggerState.Text = triggerState.ToString("X");
				});
				// DoEvents lets the form handle pending input before the pause; the handler then
				// returns, and stim_running stays true until btStopStim_Click clears it.
				Application.DoEvents();
				Thread.Sleep(10);
				return;
			}
		}
		
		private void btGetTriggerState_Click(object sender, EventArgs e)
		{
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				var triggerState = device.ReadRegisterTimeSlot(37504u, cbHSSelection.SelectedIndex);
				tbTriggerState.Text = triggerState.ToString("X");
			});
		}
		
		private void btStopStim_Click(object sender, EventArgs e)
		{
			// The stop command builds the same LED-to-bit mask as the start handler.
			stim_running = false;
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				CW2100_StimulatorFunctionNet stimulator = new CW2100_StimulatorFunctionNet(device);
				uint channelMask = 0u;
				if (cbLED1.Checked)
				{
					channelMask++;
				}
				if (cbLED2.Checked)
				{
					channelMask += 2u;
				}
				stimulator.SendStop(channelMask);
			});
		}
		
		private void btClearStimulationData_Click(object sender, EventArgs e)
		{
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				var stimulator = new CW2100_StimulatorFunctionNet(device);
				// Channel 0 is LED1 and channel 1 is LED2, as in the write and start handlers.
				if (cbLED1.Checked)
				{
					stimulator.ClearChannelData(0);
				}
				if (cbLED2.Checked)
				{
					stimulator.ClearChannelData(1);
				}
			});
		}
		
		private void btFilterLowpass_Click(object sender, EventArgs e)
		{
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				// Designs a second-order Butterworth low-pass ("Bu", "Lp", order 2) with 0.01 as
				// the corner argument.
				mkfilterNet.mkfilter("Bu", 0.0, "Lp", 2, 0.01, 0.0, out var coefficients, out var denominator);
				uint[] bValues = new uint[3];
				uint[] aValues = new uint[3];
				for (int j = 0; j < 3; j++)
				{
					// Numerators are scaled by 2^30 and truncated, and denominators are negated
					// first; 0.25 becomes 268435456, and a negative value keeps its
					// two's-complement bits through the int-to-uint cast.
					bValues[j] = (uint)((int)(coefficients[j] * 1073741824.0));
					aValues[j] = (uint)((int)((0.0 - denominator[j]) * 1073741824.0));
				}
				// b values go to 1536, 1544 and 1552 and a values to 1540, 1548 and 1556, each
				// register 8 apart.
				device.WriteRegister(1536u, bValues[0]);
				device.WriteRegister(1544u, bValues[1]);
				device.WriteRegister(1552u, bValues[2]);
				device.WriteRegister(1540u, aValues[0]);
				device.WriteRegister(1548u, aValues[1]);
				device.WriteRegister(1556u, aValues[2]);
				// Register 1564 is pulsed 1 then 0 after the coefficients; the six registers are
				// then reset to b0 = 2^30 with all others 0.
				device.WriteRegister(1564u, 1u);
				device.WriteRegister(1564u, 0u);
				device.WriteRegister(1536u, 1073741824u);
				device.WriteRegister(1544u, 0u);
				device.WriteRegister(1552u, 0u);
				device.WriteRegister(1540u, 0u);
				device.WriteRegister(1548u, 0u);
				device.WriteRegister(1556u, 0u);
			});
		}
		
		private void btSetReg9F12To1_Click(object sender, EventArgs e)
		{
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				// 0x9F12 is 40722.
				device.WriteRegister(40722u, 1u);
			});
		}
		
		private void btFilterUnity_Click(object sender, EventArgs e)
		{
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				uint[] bValues = new uint[3];
				uint[] aValues = new uint[3];
				// b0 = 2^30 with all other terms 0 matches the reset values of the low-pass
				// handler, written here to 40480 through 40484.
				bValues[0] = 1073741824u;
				bValues[1] = 0u;
				bValues[2] = 0u;
				aValues[1] = 0u;
				aValues[2] = 0u;
				device.WriteRegister(40480u, bValues[0]);
				device.WriteRegister(40481u, bValues[1]);
				device.WriteRegister(40482u, bValues[2]);
				device.WriteRegister(40483u, aValues[1]);
				device.WriteRegister(40484u, aValues[2]);
				device.ReadRegister(40480u);
				device.ReadRegister(40481u);
				device.ReadRegister(40482u);
				device.ReadRegister(40483u);
				device.ReadRegister(40484u);
			});
		}
		
		private void cbMultiHeadstageMode_Click(object sender, EventArgs e)
		{
			// A false result from SendDevice leads to the message below and to restoring the
			// checkbox from the device.
			if (!SendDevice(delegate(CMeaUSBDeviceNet device, CW2100_FunctionNet func)
			{
				// All headstages are deselected before the mode is changed.
				func.DeselectAllHeadstages();
				func.SetMultiHeadstageMode(cbMultiHeadstageMode.Checked);
			}, showerrormessages: false))
			{
				MessageBox.Show("Change of Multi Headstage Mode not possible\nPlease check if any headstage is selected, or data aquisition is running");
				bool multiheadstagemode = false;
				SendDevice(delegate(CMeaUSBDeviceNet device, CW2100_FunctionNet func)
				{
					// The checkbox is set back to the mode the device reports, so the controls
					// follow the device rather than the click.
					multiheadstagemode = func.GetMultiHeadstageMode();
				});
				cbMultiHeadstageMode.Checked = multiheadstagemode;
				SetControlsForMultiheadstageMode();
			}
			else
			{
				SetControlsForMultiheadstageMode();
			}
			// Sample rates are reread after both outcomes.
			ReadSampleRates();
		}
		
		private void SetControlsForMultiheadstageMode()
		{
			// Multi mode exposes four time slots and lets several devices be selected in the list;
			// single mode allows one device and one slot.
			if (cbMultiHeadstageMode.Checked)
			{
				lbTimeSlot.Visible = true;
				cbHSSelection.Visible = true;
				lbDeviceList.SelectionMode = SelectionMode.MultiSimple;
				numberOfAvailableTimeslots = 4u;
			}
			else
			{
				lbTimeSlot.Visible = false;
				cbHSSelection.Visible = false;
				// Resetting to index 0 makes every use of cbHSSelection.SelectedIndex target slot
				// 0 in single mode.
				cbHSSelection.SelectedIndex = 0;
				lbDeviceList.SelectionMode = SelectionMode.One;
				numberOfAvailableTimeslots = 1u;
			}
			// Slot 0 keeps its text box and LED visible in both modes and only its label is
			// hidden, while slots 1 to 3 are hidden entirely in single mode.
			lblTimeslot[0].Visible = cbMultiHeadstageMode.Checked;
			for (int i = 1; i < 4; i++)
			{
				tbTimeslot[i].Visible = cbMultiHeadstageMode.Checked;
				lblTimeslot[i].Visible = cbMultiHeadstageMode.Checked;
				ledBulb[i].Visible = cbMultiHeadstageMode.Checked;
			}
			lblTimeslotHeader.Text = ((!cbMultiHeadstageMode.Checked) ? "Assigned Headstage:" : "Assigned Headstages:");
			GetSelectedHeadstages(showError: true);
		}
		
		private void btFirmwareUpdatePrep_Click(object sender, EventArgs e)
		{
			if (SelectedDevice != null)
			{
				// InFirmwareUpdate stays raised for the whole update; afterwards it is lowered and
				// ReadFirmwareVersionNeeded is set.
				InFirmwareUpdate = true;
				// A separate connection is opened with uint.MaxValue as the second argument;
				// Disconnect below also runs when Connect returned a nonzero status.
				CMeaUSBDeviceNet device = new CMeaUSBDeviceNet();
				if (device.Connect(SelectedDevice, uint.MaxValue) == 0)
				{
					string firmwarePath = GetFirmwarePath();
					using (var firmwareUpdate = new CheckForFirmwareUpdate(device))
					{
						// Update dialogs get this form's icon and colors through
						// Update_PrepareDialogEvent.
						firmwareUpdate.PrepareDialogEvent += Update_PrepareDialogEvent;
						firmwareUpdate.SetFirmwarePath(firmwarePath);
						try
						{
							// Exceptions from the update are shown here, so the device is still
							// disconnected and the flags reset.
							firmwareUpdate.DoW2100HSFirmwareUpdate();
						}
						catch (Exception ex)
						{
							MessageBox.Show(this, "Headstage firmware update failed: " + ex.Message);
						}
					}
				}
				device.Disconnect();
				InFirmwareUpdate = false;
				ReadFirmwareVersionNeeded = true;
			}
			else
			{
				MessageBox.Show(this, "No device connected!");
			}
		}
		
		private void btHeadstageFirmwareUpdate_Click(object sender, EventArgs e)
		{
			CMeaUSBDeviceNet device = new CMeaUSBDeviceNet();
			uint status = device.Connect(SelectedDevice, uint.MaxValue);
			if (status == 0)
			{
				CW2100_FunctionNet func = new CW2100_FunctionNet(device);
				// Headstage updates are refused in multi-headstage mode, and the connection is
				// closed before the message appears.
				if (func.GetMultiHeadstageMode())
				{
					device.Disconnect();
					MessageBox.Show("Please switch off \"Multi Headstage Mode\"!");
					return;
				}
				else
				{
					InFirmwareUpdate = true;
					string firmwarePath = GetFirmwarePath();
					using (var firmwareUpdate = new CheckForFirmwareUpdate(device))
					{
						// Slot 0's headstage state labels the firmware list; in single mode only
						// slot 0 is used.
						HeadStageIDTypeState selectedHeadstageState = func.GetSelectedHeadstageState(0);
						firmwareUpdate.PrepareDialogEvent += Update_PrepareDialogEvent;
						// Entry filtering uses the prep dialog's static handler here rather than
						// this form's Update_OverwriteFirmwareEntryEvent.
						firmwareUpdate.OverwriteFirmwareEntryEvent += W2100HSFirmwareUpdatePrepDlg.Update_OverwriteFirmwareEntryEvent;
						firmwareUpdate.SetFirmwarePath(firmwarePath);
						try
						{
							firmwareUpdate.GetNewFirmwareFromIniFile();
							firmwareUpdate.ShowAllButton = true;
							firmwareUpdate.DoFirmwareUpdate(false, "Firmware List of the headstage " + new HeadstageIDTypeObject(selectedHeadstageState.IdType));
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.ToString(), "Firmware update check failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					device.Disconnect();
					InFirmwareUpdate = false;
				}
			}
			else
			{
				MessageBox.Show(CBranelorUsbNet.GetErrorText(status));
			}
			// Set after a failed Connect too, but not after the multi-mode early return.
			ReadFirmwareVersionNeeded = true;
		}
		
		private void lbDeviceList_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
		
		private void btSetChannels_Click(object sender, EventArgs e)
		{
			int.TryParse(tbNbOfChannels.Text, out var channelCount);
			byte[] channels = new byte[32];
			// The first channelCount entries of the 32-byte mask are set to 1: a count of 5 marks
			// entries 0 to 4, counts above 32 stop at 32, and negative or unparsable text leaves
			// all entries 0.
			for (int i = 0; i < channelCount && i < channels.Length; i++)
			{
				channels[i] = 1;
			}
			SendDevice(delegate(CW2100_FunctionNet func)
			{
				for (int j = 0; j < 4; j++)
				{
					func.SetSelectedChannels(channels, cbHSSelection.SelectedIndex);
				}
			});
		}
		
		internal string GetFirmwarePath()
		{
			// The Firmware folder beside the executable is the default, and a non-null
			// FirmwarePath replaces it.
			string result = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Firmware");
			if (FirmwarePath != null)
			{
				result = FirmwarePath;
			}
			return result;
		}
		
		private void btFirmwareUpdateBaseHardware_Click(object sender, EventArgs e)
		{
			ShowFirmwareUpdateBaseHardware(ifneeded: false);
		}
		
		private void ShowFirmwareUpdateBaseHardware(bool ifneeded)
		{
			// InFirmwareUpdate is set before connecting and cleared at the end whatever Connect
			// returns.
			InFirmwareUpdate = true;
			CMeaUSBDeviceNet device = new CMeaUSBDeviceNet();
			uint status = device.Connect(SelectedDevice, uint.MaxValue);
			if (status == 0)
			{
				string firmwarePath = GetFirmwarePath();
				using (var firmwareUpdate = new CheckForFirmwareUpdate(device))
				{
					firmwareUpdate.PrepareDialogEvent += Update_PrepareDialogEvent;
					firmwareUpdate.OverwriteFirmwareEntryEvent += Update_OverwriteFirmwareEntryEvent;
					firmwareUpdate.SetFirmwarePath(firmwarePath);
					try
					{
						firmwareUpdate.GetNewFirmwareFromIniFile();
						// With ifneeded false the update is always offered; with true, only when
						// CheckFirmwareUpdateNeeded reports one.
						if (!ifneeded || firmwareUpdate.CheckFirmwareUpdateNeeded())
						{
							firmwareUpdate.ShowAllButton = true;
							firmwareUpdate.DoFirmwareUpdate(false);
							// Devices with a BcdDevice below 768 get the reminder to repeat the
							// update on the second USB port.
							if (device.GetDeviceId().BcdDevice < 768)
							{
								MessageBox.Show("Please make sure to repeat the update for the second USB port, regardless\nwhether you have two receivers connected to the interface board or not.\nAfter that, please, power cycle the device!", "Important");
							}
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.ToString(), "Firmware update check failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				device.Disconnect();
			}
			else
			{
				MessageBox.Show(CBranelorUsbNet.GetErrorText(status));
			}
			InFirmwareUpdate = false;
		}
		
		private void Update_OverwriteFirmwareEntryEvent(IUpdateHandler handler, FirmwareCodeEntry entry)
		{
			// Entries with a destination code of 128 or more are hidden: 0x80 is hidden, 0x7F is
			// shown.
			if ((int)entry.destinationcode >= 128)
			{
				entry.show = false;
			}
		}
		
		private void Update_PrepareDialogEvent(Form dlg)
		{
			dlg.Icon = Icon;
			ColorChange(dlg);
		}
		
		private bool CheckFirmwareHS()
		{
			// The three FirmwareCheck fields are written as shared state for other code to read;
			// the return value only tells whether the device call succeeded, with error messages
			// turned off.
			return SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				FirmwareCheckNeeded = BranelorUsbUpdateTools.GetFirmwareHSUpdateNeeded(device, GetFirmwarePath(), cbHSSelection.SelectedIndex);
				FirmwareCheckString = BranelorUsbUpdateTools.GetStringAndColorFromFirmwareHSUpdateNeededEnum(FirmwareCheckNeeded, out FirmwareCheckColor);
			}, showerrormessages: false);
		}
		
		private void btReadCalibRegIF_Click(object sender, EventArgs e)
		{
			string text = "IF" + Environment.NewLine;
			SendDevice(delegate(CMeaUSBDeviceNet device)
			{
				// i runs over 0 and 1 (printed as RE1 and RE2) and j over 0 to 4; addresses step
				// 16384 per i and 512 per j, so i = 1, j = 2 reads fb from 36899 + 16384 + 1024 =
				// 54307.
				for (int i = 0; i < 2; i++)
				{
					for (int j = 0; j < 5; j++)
					{
						text = text + "RE" + (i + 1) + " " + j + ": ";
						uint filterReg = device.ReadRegister((uint)(36899 + 16384 * i + j * 512));
						// The low four bits hold the value and bit 4 the flag: a register of 0x17
						// gives fb 7 and fbcf 1, printed as fail.
						uint fb = filterReg & 0xFu;
						text = text + "fb (IF filter calibration value (4-9)): " + fb;
						uint fbcf = (filterReg >> 4) & 1;
						text = text + "  fbcf (IF filter auto calibration): " + ((fbcf == 0) ? "pass" : "fail");
						uint deviationReg = device.ReadRegister((uint)(36900 + 16384 * i + j * 512));
						uint fcd = deviationReg & 0x1Fu;
						text = text + "  fcd (IF filter calibration deviation from goal): " + fcd;
						uint vcoCurrentReg = device.ReadRegister((uint)(36901 + 16384 * i + j * 512));
						uint vcb = vcoCurrentReg & 0xFu;
						text = text + "  vcb (VCO current calibration value): " + vcb;
						uint vccf = (vcoCurrentReg >> 4) & 1;
						text = text + "  vccf (VCO Current auto calibration): " + ((vccf == 0) ? "pass" : "fail");
						uint vcoBankReg = device.ReadRegister((uint)(36902 + 16384 * i + j * 512));
						// The VCO bank value has only three bits, with its flag at bit 3.
						uint vb = vcoBankReg & 7u;
						text = text + "  vb (VCO bank calibration value): " + vb;
						uint vbcf = (vcoBankReg >> 3) & 1;
						text = text + "  vbcf (VCO band auto calibration flag): " + ((vbcf == 0) ? "pass" : "fail");
						// deva and adev are printed as the full register value without masking.
						uint deva = device.ReadRegister((uint)(36904 + 16384 * i + j * 512));
						text = text + "  deva (Deviation output value): " + deva;
						uint adev = device.ReadRegister((uint)(36905 + 16384 * i + j * 512));
						text = text + "  adev (Deviation auto calibration value (45-68)): " + adev;
						text += Environment.NewLine;
					}
				}
			});
			// The dialog opens even if SendDevice failed; the text then holds only the "IF" header
			// or the lines read before the failure.
			using (CalibrationDiagnostic dlg = new CalibrationDiagnostic
			{
				tbDiagnostic = 
				{
					Text = text
				}
			})
			{
				dlg.ShowDialog();
			}
		}
	}
}
