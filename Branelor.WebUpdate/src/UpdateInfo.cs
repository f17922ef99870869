/*
 * Holds the published versions of one software and answers which of them are newer than
 * ReferenceVersion. Read loads VersionInfo elements and sorts them in ascending version order. The
 * queries depend on that order: they find the first entry above ReferenceVersion and treat it and
 * everything after it as the newer set. Without a valid reference version, the constructors fall
 * back to 1.0.0.0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Branelor.WebUpdate
{
	public class UpdateInfo
	{
		public List<VersionInfo> Versions { get; set; }
		public SoftwareUrlFile.SoftwareUrls SoftwareUrls { get; set; }

		/// <summary>
		/// Returns the last item of the sorted list, or null when the list is empty.
		/// </summary>
		public VersionInfo NewestVersion
		{
			get
			{
				if (Versions == null || Versions.Count == 0)
				{
					return null;
				}
				return Versions.Last();
			}
		}

		public VersionString ReferenceVersion { get; set; }

		public UpdateInfo()
		{
			Versions = new List<VersionInfo>();
			ReferenceVersion = new VersionString(1, 0, 0, "0");
		}

		public UpdateInfo(string currentVersion)
		{
			Versions = new List<VersionInfo>();
			if (VersionString.TryParse(currentVersion, out VersionString result).IsOK())
			{
				ReferenceVersion = result;
			}
			else
			{
				ReferenceVersion = new VersionString(1, 0, 0, "0");
			}
		}

		public bool HasNewerVersion()
		{
			return GetStartIndexOfNewerVersions(ReferenceVersion) > -1;
		}

		public bool HasNonRegularUpdate()
		{
			var newVersions = GetNewerVersions();
			if (newVersions.Count > 0)
			{
				// enUpdateLevel is declared in the order Regular, Critical, ForcedUpdate, so
				// "greater than Regular" means either of the other two.
				return newVersions.Any(x => x.UpdateLevel > VersionInfo.enUpdateLevel.Regular);
			}
			return false;
		}

		public bool HasCritialUpdate()
		{
			var newVersions = GetNewerVersions();
			if (newVersions.Count > 0)
			{
				return newVersions.Any(x => x.UpdateLevel == VersionInfo.enUpdateLevel.Critical);
			}
			return false;
		}

		public bool HasForcedUpdate()
		{
			var newVersions = GetNewerVersions();
			if (newVersions.Count > 0)
			{
				return newVersions.Any(x => x.UpdateLevel == VersionInfo.enUpdateLevel.ForcedUpdate);
			}
			return false;
		}

		/// <summary>
		/// Returns Regular when nothing is newer. A ForcedUpdate anywhere ends the scan at once;
		/// otherwise any Critical entry wins.
		/// </summary>
		public VersionInfo.enUpdateLevel GetHighestUpdateLevel()
		{
			VersionInfo.enUpdateLevel highest = VersionInfo.enUpdateLevel.Regular;
			var newVersions = GetNewerVersions();
			foreach (VersionInfo info in newVersions)
			{
				if (info.UpdateLevel == VersionInfo.enUpdateLevel.ForcedUpdate)
				{
					return VersionInfo.enUpdateLevel.ForcedUpdate;
				}
				if (info.UpdateLevel == VersionInfo.enUpdateLevel.Critical)
				{
					highest = VersionInfo.enUpdateLevel.Critical;
				}
			}
			return highest;
		}

		public List<VersionInfo> GetNewerVersions()
		{
			int index = GetStartIndexOfNewerVersions(ReferenceVersion);
			if (index > -1)
			{
				return Versions.Skip(index).ToList();
			}
			return new List<VersionInfo>();
		}

		/// <summary>
		/// A linear scan over the sorted list. Example: with versions 1.0, 1.1 and 2.0 and a
		/// reference of 1.1, the result is index 2, so GetNewerVersions returns only 2.0. A
		/// reference of 2.0 or higher gives -1.
		/// </summary>
		private int GetStartIndexOfNewerVersions(VersionString currentVersion)
		{
			for (int i = 0; i < Versions.Count; i++)
			{
				if (Versions[i].Version > currentVersion)
				{
					return i;
				}
			}
			return -1;
		}

		public void Write(XElement element)
		{
			element.SetAttributeValue("Count", Versions.Count);

			foreach (VersionInfo vers in Versions)
			{
				XElement vinfoElement = new XElement("VersionInfo");
				vers.Write(vinfoElement);
				element.Add(vinfoElement);
			}
		}

		public void Read(XElement element)
		{
			Versions.Clear();
			foreach (XElement el in element.Elements("VersionInfo"))
			{
				VersionInfo vers = new VersionInfo();
				vers.Read(el);
				Versions.Add(vers);
			}
			// Sorting uses VersionInfo.CompareTo, so the queries work even when the XML lists
			// versions out of order.
			Versions.Sort();
		}
	}
}
