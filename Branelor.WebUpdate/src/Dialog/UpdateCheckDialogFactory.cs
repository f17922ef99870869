namespace Branelor.WebUpdate.Dialog
{

	internal static class UpdateCheckDialogFactory
	{
		public static IUpdateCheckDialog CreateDialog(WebUpdateSettings settings, IUpdateCheckDialog custom)
		{
			if (settings.DialogStyle == WebUpdateSettings.enDialogStyle.Custom)
			{
				return custom;
			}
			// WPF has no view of its own in this build
			return new UpdateCheckDialog(settings);
		}
	}
}
