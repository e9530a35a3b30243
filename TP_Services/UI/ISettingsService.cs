/*
 * Declares paired getters and setters for user settings: directories, recent files, units,
 * visibility of drawing elements, modes and update checks.
 */
using TP_Common.Enums;

namespace TP_Services.UI
{
    public interface ISettingsService
    {
        string GetDefaultWorkingDirectory();
        string GetWorkingDirectory();
        void SetWorkingDirectory(string Path);
		/// <summary>
		/// Recent files are passed as one string, not as a list.
		/// </summary>
		string GetLastFiles();
		void SetLastFiles(string Files);

		/// <summary>
		/// Units are passed as plain ints, not as enums.
		/// </summary>
		int GetLengthUnit();
		void SetLengthUnit(int Unit);
		int GetForceUnit();
		void SetForceUnit(int Unit);
		bool GetElementStatus(AppTypes.DrawElement Element);
		void SetElementStatus(AppTypes.DrawElement Element, bool Active);
		/// <summary>
		/// Report language can only be set here, since no getter for it is declared.
		/// </summary>
		void SetReportLanguage(AppTypes.Languages lang);
		string GetAppVersion();
		bool IsDebugMode();
		void SetDebugMode(bool debugMode);
		bool IsExpertMode();
		void SetExpertMode(bool expertMode);
		bool ChkDbUpdate();
		void SetChkDbUpdate(bool check);
		bool ChkSoftUpdate();
		/// <summary>
		/// This setter pairs with ChkSoftUpdate even though the names differ.
		/// </summary>
		void SetSoftUpdate(bool check);
	}
}
