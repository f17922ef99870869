/*
 * Runs the update check. It downloads the software URL list from Settings.SoftwarePathUrl and
 * picks the entry for Settings.SoftwareName. It then downloads that entry's update-info XML and
 * returns an UpdateInfo whose ReferenceVersion is the running version. Both downloads turn any
 * failure into a WebException with a prefixed message, and on HTTP 407 they can ask the user for
 * proxy settings and retry. The dialog methods wrap this check in an IUpdateCheckDialog and
 * forward its download-finished event to EvtDownloadFinished.
 */
using Branelor.WebUpdate.Dialog;
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Branelor.WebUpdate
{
	public class WebUpdate
	{

		#region Event

		/// <summary>
		/// Raised, with the dialog as sender, whenever a dialog created here reports a finished
		/// download.
		/// </summary>
		public event EventHandler<FileDownloadFinishedEventArgs> EvtDownloadFinished;

		#endregion

		#region Fields


		private readonly string currentVersion;
		/// <summary>
		/// When false, a 407 response is not offered to the user and fails like any other web
		/// error.
		/// </summary>
		private readonly bool showProxyErrors;

		#endregion

		#region Properties

		public WebUpdateSettings Settings { get; }

		#endregion

		#region Constructors

		public WebUpdate(WebUpdateSettings settings, string currentVersion, bool showProxyErrors = true)
		{
			this.currentVersion = currentVersion;
			this.showProxyErrors = showProxyErrors;
			this.Settings = settings;
		}

		#endregion

		#region Methods

		public async Task<UpdateInfo> CheckForUpdate()
		{
			SoftwareUrlFile softwareUrls = await RetrieveSoftwareUrlFile().ConfigureAwait(false);

			if (softwareUrls != null)
			{
				// The key is known to exist, because RetrieveSoftwareUrlFile returns null when it
				// is missing.
				return await RetrieveUpdateInfo(softwareUrls.Urls[Settings.SoftwareName]).ConfigureAwait(false);
			}
			else
			{
				throw new WebException("Software URL File not found");
			}
		}



		public async Task ShowDialogAndCheck(IUpdateCheckDialog d = null)
		{
			IUpdateCheckDialog dlg = UpdateCheckDialogFactory.CreateDialog(Settings, d);
			dlg.EvtFileDownloadFinished += OnUpdateCheckDialogDownloadFinished;
			// The dialog is shown first and filled in only once the check ends.
			dlg.Show();
			try
			{
				// StartNew with an async delegate yields a Task<Task<UpdateInfo>>, which is why
				// there are two awaits. ConfigureAwait(true) resumes on the captured context, so
				// Initialize runs there.
				Task<UpdateInfo> updateInfoTask = await Task.Factory.StartNew<Task<UpdateInfo>>(CheckForUpdate).ConfigureAwait(true);
				UpdateInfo updateInfo = await updateInfoTask.ConfigureAwait(true);
				dlg.Initialize(updateInfo, false, false, "");
			}
			catch (Exception ex)
			{
				// Any failure of the check reaches the dialog as null info together with the
				// exception message.
				dlg.Initialize(null, false, true, ex.Message);
			}
		}

		/// <summary>
		/// Modal use returns the dialog's ShowDialog result; non-modal use shows the dialog and
		/// always returns true.
		/// </summary>
		public bool ShowDialogWithCheckResult(UpdateInfo info, bool modal = false, IUpdateCheckDialog d = null)
		{
			IUpdateCheckDialog dlg = UpdateCheckDialogFactory.CreateDialog(Settings, d);
			dlg.EvtFileDownloadFinished += OnUpdateCheckDialogDownloadFinished;
			dlg.Initialize(info, modal, false, "");
			if (modal)
			{
				return dlg.ShowDialog();
			}
			dlg.Show();
			return true;
		}



		private void OnUpdateCheckDialogDownloadFinished(object sender, FileDownloadFinishedEventArgs e)
		{
			EvtDownloadFinished?.Invoke(sender, e);
		}


		/// <summary>
		/// Returns null when the list downloads and parses but has no entry for
		/// Settings.SoftwareName. A 407 answered with OK in the proxy dialog retries with the new
		/// proxy, and each further 407 asks again until the user cancels.
		/// </summary>
		public async Task<SoftwareUrlFile> RetrieveSoftwareUrlFile()
		{
			try
			{
				using (IWebClient client = CreateWebClient())
				{
					string softwareUrlFileContent = await client.DownloadStringTaskAsync(Settings.SoftwarePathUrl).ConfigureAwait(false);
					SoftwareUrlFile softwareUrls = ParseSoftwarePaths(softwareUrlFileContent);
					if (softwareUrls.Urls.ContainsKey(Settings.SoftwareName))
					{
						return softwareUrls;
					}
				}
			}
			catch (WebException webEx)
			{
				if (!showProxyErrors)
				{
					throw new WebException("Software URL File Error: " + webEx.Message);
				}
				if (CheckForProxyError(webEx))
				{
					return await RetrieveSoftwareUrlFile().ConfigureAwait(false);
				}
				else
				{
					throw new WebException("Software URL File Error: " + webEx.Message);
				}
			}
			catch (Exception ex)
			{
				// Parse errors, such as malformed XML or a bad URI in the list, are rethrown as
				// WebException.
				throw new WebException("Software URL File Error: " + ex.Message);
			}
			return null;
		}

		private SoftwareUrlFile ParseSoftwarePaths(string softwarePathFileContent)
		{
			SoftwareUrlFile urlFile = new SoftwareUrlFile();
			urlFile.ReadFromString(softwarePathFileContent);
			return urlFile;
		}

		private async Task<UpdateInfo> RetrieveUpdateInfo(SoftwareUrlFile.SoftwareUrls urls)
		{
			try
			{
				using (IWebClient client = CreateWebClient())
				{
					string updateInfoFileContent = await client.DownloadStringTaskAsync(urls.UpdateInfo.ToString()).ConfigureAwait(false);

					UpdateInfo updateInfo = new UpdateInfo();
					using (System.IO.StringReader sr = new System.IO.StringReader(updateInfoFileContent))
					{
						XElement root = XElement.Load(sr);
						// The update-info document must have an UpdateInfo child directly under
						// its root.
						XElement updInfoEl = root.Element("UpdateInfo");
						updateInfo.Read(updInfoEl);
					}
					updateInfo.SoftwareUrls = urls;
					// Parse throws on an invalid current version, which the catch below reports as
					// an Update Info Error. The UpdateInfo constructor instead falls back to
					// 1.0.0.0.
					updateInfo.ReferenceVersion = VersionString.Parse(currentVersion);
					return updateInfo;
				}
			}
			catch (WebException webEx)
			{
				if (!showProxyErrors)
				{
					throw new WebException("Update Info Error: " + webEx.Message);
				}
				if (CheckForProxyError(webEx))
				{
					return await RetrieveUpdateInfo(urls).ConfigureAwait(false);
				}
				else
				{
					throw new WebException("Update Info Error: " + webEx.Message);
				}
			}
			catch (Exception ex)
			{
				throw new WebException("Update Info Error: " + ex.Message);
			}
		}

		/// <summary>
		/// Checks for proxy error
		/// </summary>
		/// <returns>True if the proxy error is fixed, false otherwise</returns>
		private bool CheckForProxyError(WebException ex)
		{
			// Only a protocol error whose HTTP response is 407 Proxy Authentication Required opens
			// the dialog. On OK, the proxy is stored in Settings, where CreateWebClient reads it
			// for the retry. It also becomes the process-wide WebRequest.DefaultWebProxy.
			if (ex.Status == WebExceptionStatus.ProtocolError)
			{
				HttpWebResponse response = ex.Response as HttpWebResponse;
				if (response != null && response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
				{
					using (ProxyDialog dlg = new ProxyDialog())
					{
						if (Settings.Proxy != null)
						{
							dlg.Populate(Settings.Proxy);
						}
						if (dlg.ShowDialog() == DialogResult.OK)
						{
							Settings.Proxy = dlg.Proxy;
							WebRequest.DefaultWebProxy = Settings.Proxy;
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Each download gets a fresh client that uses the current Settings.Proxy. Overriding this
		/// method replaces the client for both downloads.
		/// </summary>
		protected virtual IWebClient CreateWebClient()
		{
			WebUpdateClient c = new WebUpdateClient();
			c.Proxy = Settings.Proxy;
			return c;
		}

		#endregion
	}
}
