/*
 * Declares lookup of localized strings by id from three separate sets: UI, report and disclaimer.
 * Each set has its own clear method, and the UI and report languages are set and read separately.
 */
using TP_Common.Enums;

namespace TP_Services.UI
{
	public interface IResourcesService
	{
		string GetUIString(string sId);
		string GetRepString(string sId);
		string GetDisString(string sId);
		void CleanUIStrings();
		void CleanReportStrings();
		void CleanDisclaimerStrings();
		void SetUILang(AppTypes.Languages lang);
		void SetReportLang(AppTypes.Languages lang);
		AppTypes.Languages GetUILang();
		string GetUILangName();
		AppTypes.Languages GetReportLang();
		string GetLocalizedLoadingCaseName(string loadingCase, bool useUiLang = true);
	}
}
