/*
 * Maps each enSoftwareName value to a display string and back again. A static constructor fills
 * one two-way dictionary before first use. Get turns an enum value into its display text. Parse
 * accepts either that text or the enum identifier, so strings from Get or from the enum's ToString
 * both parse back to the same value.
 */
using Branelor.Tools;
using System;

namespace Branelor.WebUpdate
{

	public static class SoftwareName
	{

		public enum enSoftwareName
		{
			Test,
			BetaScreenAnalyzer,
			BetaScreenExperimenter,
			Cardio2D,
			Cardio2DPlus,
			CmosMeaControl,
			CmosMeaTools,
			HiClamp,
			MultiChannelAnalyzer,
			MultiChannelDataManager,
			MultiChannelExperimenter,
			MultiChannelVideoControl,
			MultiwellAnalyzer,
			MultiwellScreen,
			PatchServer,
			SmartTEER,
			W2100Config,
			WarnerValveControl
		}

		private static BiDirectionalDictionary<enSoftwareName, string> names;

		static SoftwareName()
		{
			BiDirectionalDictionary<enSoftwareName, string> b = new BiDirectionalDictionary<enSoftwareName, string>();
			b.Add(enSoftwareName.Test, "Test");
			b.Add(enSoftwareName.BetaScreenAnalyzer, "Beta-Screen Analyzer");
			b.Add(enSoftwareName.BetaScreenExperimenter, "Beta-Screen Experimenter");
			b.Add(enSoftwareName.Cardio2D, "Cardio2D");
			b.Add(enSoftwareName.Cardio2DPlus, "Cardio2D+");
			b.Add(enSoftwareName.CmosMeaControl, "CMOS-MEA-Control");
			b.Add(enSoftwareName.CmosMeaTools, "CMOS-MEA-Tools");
			b.Add(enSoftwareName.HiClamp, "HiClamp");
			b.Add(enSoftwareName.MultiChannelAnalyzer, "Multi Channel Analyzer");
			b.Add(enSoftwareName.MultiChannelDataManager, "Multi Channel DataManager");
			b.Add(enSoftwareName.MultiChannelExperimenter, "Multi Channel Experimenter");
			b.Add(enSoftwareName.MultiChannelVideoControl, "Multi Channel VideoControl");
			b.Add(enSoftwareName.MultiwellAnalyzer, "Multiwell-Analyzer");
			b.Add(enSoftwareName.MultiwellScreen, "Multiwell-Screen");
			b.Add(enSoftwareName.PatchServer, "PatchServer");
			b.Add(enSoftwareName.SmartTEER, "SmartTEER");
			b.Add(enSoftwareName.W2100Config, "W2100 Config");
			// This display text is worded differently from its identifier. Parse resolves "Valve
			// Control" through the dictionary and "WarnerValveControl" through Enum.TryParse.
			b.Add(enSoftwareName.WarnerValveControl, "Valve Control");

			names = b;
		}

		/// <summary>
		/// A value with no entry, such as an integer cast to the enum outside its declared members,
		/// falls back to ToString(), which yields the number.
		/// </summary>
		public static string Get(enSoftwareName name)
		{
			if (names.TryGetValue(name, out string f))
			{
				return f;
			}
			else
			{
				return name.ToString();
			}
		}

		/// <summary>
		/// Display text is tried first. Enum.TryParse then accepts the identifier with matching
		/// case, and also a numeric string such as "3". Anything else throws ArgumentException.
		/// </summary>
		public static enSoftwareName Parse(string name)
		{
			if (names.TryGetKey(name, out enSoftwareName s))
			{
				return s;
			}
			else if (Enum.TryParse(name, out s))
			{
				return s;
			}
			else
			{
				throw new ArgumentException(name + " is not the name of a software");
			}
		}

	}
}
