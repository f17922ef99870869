/*
 * Contract for a dialog that shows an update check result and reports finished downloads.
 */
using System;

namespace Branelor.WebUpdate.Dialog
{

	public interface IUpdateCheckDialog
	{
		event EventHandler<FileDownloadFinishedEventArgs> EvtFileDownloadFinished;

		void Initialize(UpdateInfo info, bool modal, bool isError, string errorMessage);

		void Show();

		bool ShowDialog();
	}
}
