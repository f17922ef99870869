/*
 * Carries the options WebUpdate reads: the software name used as the key into the URL list, the
 * URL of that list, a dialog style and the proxy. Both constructors default the style to Forms.
 * They also copy WebRequest.DefaultWebProxy as it stands at construction time.
 */
using System.Net;

namespace Branelor.WebUpdate
{
	public class WebUpdateSettings
	{

		public enum enDialogStyle
		{
			Forms,
			WPF,
			Custom
		}

		public const string DefaultSoftwarePathUrl = "https://download.vendor.example/download_data/software/SoftwareInfo.xml";

		public string SoftwareName { get; }

		public string SoftwarePathUrl { get; set; }

		public enDialogStyle DialogStyle { get; set; }

		public IWebProxy Proxy { get; set; }

		public WebUpdateSettings(string softwareName)
		{
			SoftwareName = softwareName;
			SoftwarePathUrl = DefaultSoftwarePathUrl;
			DialogStyle = enDialogStyle.Forms;
			Proxy = WebRequest.DefaultWebProxy;
		}

		public WebUpdateSettings(string softwareName, string softwareInfoPathURL)
		{
			SoftwareName = softwareName;
			SoftwarePathUrl = softwareInfoPathURL;
			DialogStyle = enDialogStyle.Forms;
			Proxy = WebRequest.DefaultWebProxy;
		}
	}
}
