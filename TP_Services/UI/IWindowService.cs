/*
 * Declares dialogs and message windows for the UI: editor windows, message boxes, and file or
 * folder pickers that return the chosen path as a string.
 */
using System;
using TP_Models.Messages;

namespace TP_Services.UI
{
	public interface IWindowService
	{
		bool IsWindowOpen();
		void NotifyWorkInProgress();
		void OpenSafetyFactors();
		void OpenFamilySteel();
		void OpenSectionSelection();
		int OpenOptimizerMode();
		/// <summary>
		/// Returns two results at once, an int and a bool, as Tuple items.
		/// </summary>
		Tuple<int, bool> OpenReportLvl();
		void OpenUpdateVersion();
		void OpenHelpFile();
		/// <summary>
		/// Title and ExMsg default to empty strings and setOwner to false, so a message alone is
		/// enough to call these.
		/// </summary>
		void ShowErrorWindow(string Message, string Title = "", string ExMsg = "", bool setOwner = false);
		void ShowWarningWindow(string Message, string Title = "", string ExMsg = "", bool setOwner = false);
		void ShowInfoWindow(string Message, string Title = "", bool setOwner = false);
		/// <summary>
		/// Confirm yields a bool, while the cancel variant returns an int so that more than two
		/// answers can be told apart.
		/// </summary>
		bool ShowConfirmWindow(string Message,string Title = "");
		int ShowCancelConfirmWindow(string Message, string Title = "");
		string OpenFileDialog(string title, string filter, string selectedFilePath);
		string SaveFileDialog(string title, string filter, string filename, string selectedFilePath);
		string FolderBrowserDialog(string selectedPath, string description);
    }
}
