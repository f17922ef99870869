/*
 * Event data that carries the file name reported when an update dialog finishes a download.
 */
using System;

namespace Branelor.WebUpdate.Dialog
{

	public class FileDownloadFinishedEventArgs : EventArgs
	{
		public FileDownloadFinishedEventArgs(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; set; }
	}
}
