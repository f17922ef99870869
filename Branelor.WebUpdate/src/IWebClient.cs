/*
 * Web client abstraction: a proxy setting plus an asynchronous string download.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace Branelor.WebUpdate
{
	public interface IWebClient : IDisposable
	{
		IWebProxy Proxy { get; set; }

		Task<string> DownloadStringTaskAsync(string uri);
	}
}
