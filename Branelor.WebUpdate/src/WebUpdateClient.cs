/*
 * Adapts WebClient to IWebClient through explicit members that forward to WebClient's own Proxy
 * and DownloadStringTaskAsync.
 */
using System.Net;
using System.Threading.Tasks;

namespace Branelor.WebUpdate
{
	internal class WebUpdateClient : WebClient, IWebClient
	{
		IWebProxy IWebClient.Proxy { get { return Proxy; } set { Proxy = value; } }

		Task<string> IWebClient.DownloadStringTaskAsync(string uri)
		{
			return DownloadStringTaskAsync(uri);
		}
	}
}
