/*
 * Holds the per-software URLs that are read from or written to an XML document. Read fills Urls
 * from the SoftwareURLs/SoftwareURL elements under the root, keyed by the trimmed Name. Write
 * emits the same layout plus Version and Count attributes, which Read does not consult. Both read
 * entry points clear Urls first, so a reload replaces the entries rather than merging them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Branelor.WebUpdate
{

	public class SoftwareUrlFile
	{
		/// <summary>
		/// One entry: Name is the lookup key and FormattedName is display text. The two URIs are
		/// built with new Uri(string), which requires absolute URIs.
		/// </summary>
		public class SoftwareUrls
		{
			public string Name { get; }
			public string FormattedName { get; set; }
			public Uri UpdateInfo { get; set; }
			public Uri Website { get; set; }

			public SoftwareUrls(string name)
			{
				Name = name;
			}
		}

		private const int writeVersion = 2; //add format name

		/// <summary>
		/// Keyed with the default case-sensitive string comparer, so a lookup must match the Name
		/// text exactly.
		/// </summary>
		public Dictionary<string, SoftwareUrls> Urls { get; }

		public SoftwareUrlFile()
		{
			Urls = new Dictionary<string, SoftwareUrls>();
		}

		public void ReadFromFile(string fileName)
		{
			Urls.Clear();
			using (XmlReader reader = XmlReader.Create(fileName))
			{
				Read(XElement.Load(reader));
			}
		}

		public void ReadFromString(string fileContents)
		{
			Urls.Clear();
			using (StringReader sr = new StringReader(fileContents))
			{
				Read(XElement.Load(sr));
			}
		}

		// A name that appears twice keeps its first entry.
		private void Read(XElement root)
		{
			// If the root has no SoftwareURLs child, softwares is null and the loop throws
			// NullReferenceException. A SoftwareURL missing Name, UpdateInfo or Website throws the
			// same way.
			XElement softwares = root.Element("SoftwareURLs");
			foreach (XElement item in softwares.Elements("SoftwareURL"))
			{
				string name = item.Element("Name").Value.Trim();
				// FormattedName is optional. When it is absent the trimmed Name is used, so files
				// without that element still load.
				string formattedName = item.Element("FormattedName")?.Value.Trim() ?? name;

				string urlUI = item.Element("UpdateInfo").Value;
				string urlW = item.Element("Website").Value;

				SoftwareUrls se = new SoftwareUrls(name);
				se.FormattedName = formattedName;
				// The URL texts are not trimmed. An invalid or relative value throws
				// UriFormatException, ending the read with the earlier entries already added.
				se.UpdateInfo = new Uri(urlUI);
				se.Website = new Uri(urlW);
				if (!Urls.ContainsKey(name))
				{
					Urls.Add(name, se);
				}
			}
		}

		public void Write(string fileName)
		{
			XElement root = new XElement("BranelorSoftwareURLs");
			XDocument doc = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), root);

			XElement softwares = new XElement("SoftwareURLs");
			softwares.SetAttributeValue("Version", writeVersion.ToString());
			softwares.SetAttributeValue("Count", Urls.Count);

			foreach (KeyValuePair<string, SoftwareUrls> kvp in Urls)
			{
				XElement currentSoftware = new XElement("SoftwareURL");
				currentSoftware.Add(new XElement("Name", kvp.Key));
				currentSoftware.Add(new XElement("FormattedName", kvp.Value.FormattedName));
				// AbsoluteUri keeps the written URLs absolute, so Read can rebuild them with new
				// Uri.
				currentSoftware.Add(new XElement("UpdateInfo", kvp.Value.UpdateInfo.AbsoluteUri));
				currentSoftware.Add(new XElement("Website", kvp.Value.Website.AbsoluteUri));
				softwares.Add(currentSoftware);
			}
			root.Add(softwares);

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter xw = XmlWriter.Create(fileName, settings))
			{
				doc.WriteTo(xw);
				xw.Flush();
			}
		}

	}
}
