/*
 * Describes one published version with XML read and write: its number, release notes, optional
 * message, update level and setup file URI. CompareTo orders instances by Version, which lets
 * UpdateInfo sort its list.
 */
using System;
using System.Xml.Linq;

namespace Branelor.WebUpdate
{
	public class VersionInfo : IComparable
	{
		/// <summary>
		/// Declaration order matters: UpdateInfo compares levels with &gt;, relying on Regular &lt;
		/// Critical &lt; ForcedUpdate.
		/// </summary>
		public enum enUpdateLevel
		{
			Regular,
			Critical,
			ForcedUpdate
		}

		public VersionString Version { get; set; }
		public string ReleaseNotes { get; set; }
		public string CustomMessage { get; set; }
		public enUpdateLevel UpdateLevel { get; set; }
		public Uri SetupFile { get; set; }

		public void Write(XElement element)
		{
			element.Add(new XElement("Version", Version.ToString()));
			element.Add(new XElement("UpdateLevel", UpdateLevel.ToString()));
			XElement x = new XElement("ReleaseNotes");
			// Example: the notes "a]]>b" are stored as "a]] >b", and Read does not undo this
			// change.
			x.Add(new XCData(ReleaseNotes.Replace("]]>", "]] >"))); //HACK: release notes cannot contain CDATA-end
			element.Add(x);
			// CustomMessage is written only when non-empty, and SetupFile only when set.
			if (!string.IsNullOrEmpty(CustomMessage))
			{
				element.Add(new XElement("CustomMessage", CustomMessage));
			}
			if (SetupFile != null)
			{
				element.Add(new XElement("SetupFile", SetupFile.AbsoluteUri));
			}
		}

		/// <summary>
		/// Each element is optional; a missing one leaves its property unchanged. Enum.Parse is
		/// case-sensitive and throws on an unknown level name.
		/// </summary>
		public void Read(XElement element)
		{
			XElement el = element.Element("Version");
			if (el != null)
			{
				Version = VersionString.Parse(el.Value);
			}

			el = element.Element("UpdateLevel");
			if (el != null)
			{
				UpdateLevel = (enUpdateLevel)Enum.Parse(typeof(enUpdateLevel), el.Value);
			}

			el = element.Element("ReleaseNotes");
			if (el != null)
			{
				ReleaseNotes = ReadFromCData(el);
			}
			el = element.Element("CustomMessage");
			if (el != null)
			{
				CustomMessage = el.Value;
			}
			el = element.Element("SetupFile");
			if (el != null)
			{
				SetupFile = new Uri(el.Value);
			}
		}

		/// <summary>
		/// Uses the CDATA section when it is the first node, otherwise the element's combined text.
		/// An element with no nodes gives an empty string.
		/// </summary>
		private string ReadFromCData(XElement element)
		{
			if (element.FirstNode != null)
			{
				return (element.FirstNode as XCData)?.Value ?? element.Value;
			}
			else
			{
				return "";
			}
		}

		public int CompareTo(object obj)
		{
			// A null argument counts as smaller, so this instance sorts after it.
			if (obj == null)
			{
				return 1;
			}

			VersionInfo otherVersion = obj as VersionInfo;
			if (otherVersion != null)
			{
				return this.Version.CompareTo(otherVersion.Version);
			}
			else
			{
				throw new ArgumentException("Object is not a VersionInfo");
			}
		}
	}
}
