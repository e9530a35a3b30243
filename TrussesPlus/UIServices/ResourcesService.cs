/*
 * Turns language choices into two-letter culture codes and looks up localized strings by key in
 * three static dictionaries held by UIResourcer: interface text, report text and a disclaimer.
 * Each dictionary is filled from an XML file on the first lookup that finds it null or empty, so a
 * new language takes effect only after its dictionary is cleared or reset and then read again. The
 * chosen culture codes are stored in the application settings. Any failed lookup hands back the
 * key itself.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml;
using TP_Common.Enums;
using TP_Services.Files;
using TP_Services.UI;

namespace TrussesPlus.UIServices
{
    public class ResourcesService : IResourcesService
    {
        /// <summary>
        /// Culture codes shared by the setters and getters below, so a language written by
        /// SetUILang or SetReportLang maps back to the same enum value in GetUILang or
        /// GetReportLang.
        /// </summary>
        private string enLang = "en";
        private string frLang = "fr";
        private string gerLang = "de";
        private string espLang = "es";

        #region METHODS

        /// <summary>
        /// A null or empty dictionary triggers a load first. A missing key, or a load that left the
        /// dictionary empty, makes the lookup fail, and the catch returns sId unchanged, so callers
        /// always get a displayable string.
        /// </summary>
        public string GetUIString(string sId)
        {
            try
            {
                if (UIResourcer.UIDictionary == null || UIResourcer.UIDictionary.Count == 0)
                {
                    UIResourcer.GetUILanguageDictionary();
                }

                return UIResourcer.UIDictionary[sId].ToString();
            }
            catch
            {
                return sId;
            }
        }

        public string GetRepString(string sId)
        {
            try
            {
                // Same lazy-load-then-lookup pattern as GetUIString, but against the report
                // dictionary, whose language can differ from the interface language.
                if (UIResourcer.RepDictionary == null || UIResourcer.RepDictionary.Count == 0)
                {
                    UIResourcer.GetRepLanguageDictionary();
                }

                return UIResourcer.RepDictionary[sId].ToString();
            }
            catch
            {
                return sId;
            }
        }

        public string GetDisString(string sId)
        {
            try
            {
                // The disclaimer dictionary is not tied to a culture, so the same entries serve
                // every language.
                if (UIResourcer.DisDictionary == null || UIResourcer.DisDictionary.Count == 0)
                {
                    UIResourcer.GetDisLanguageDictionary();
                }

                return UIResourcer.DisDictionary[sId].ToString();
            }
            catch
            {
                return sId;
            }
        }

        /// <summary>
        /// Clearing leaves the dictionary at Count 0, so the next GetUIString reloads it from the
        /// file for the culture saved at that moment; this is how a new interface language becomes
        /// visible.
        /// </summary>
        public void CleanUIStrings()
        {
            if (UIResourcer.UIDictionary != null)
                UIResourcer.UIDictionary.Clear();
        }

        public void CleanReportStrings()
        {
            if (UIResourcer.RepDictionary != null)
                UIResourcer.RepDictionary.Clear();
        }

        public void CleanDisclaimerStrings()
        {
            if (UIResourcer.DisDictionary != null)
                UIResourcer.DisDictionary.Clear();
        }

        /// <summary>
        /// Only writes the setting; the loaded interface strings stay in the old language until
        /// CleanUIStrings or UIResourcer.ResetUI runs.
        /// </summary>
        public void SetUILang(AppTypes.Languages lang)
        {
            switch (lang)
            {
                case AppTypes.Languages.EN: UIResourcer.SetUILanguage(enLang); break;
                case AppTypes.Languages.FR: UIResourcer.SetUILanguage(frLang); break;
                case AppTypes.Languages.DE: UIResourcer.SetUILanguage(gerLang); break;
                case AppTypes.Languages.ES: UIResourcer.SetUILanguage(espLang); break;
            }
        }

        public void SetReportLang(AppTypes.Languages lang)
        {
            // ResetReport empties the cached report culture and dictionary before the new code is
            // saved. Without it, GetRepCulture would keep returning the old cached code and the
            // report strings would not reload.
            UIResourcer.ResetReport();
            switch (lang)
            {
                case AppTypes.Languages.EN: UIResourcer.SetRepLanguage(enLang); break;
                case AppTypes.Languages.FR: UIResourcer.SetRepLanguage(frLang); break;
                case AppTypes.Languages.DE: UIResourcer.SetRepLanguage(gerLang); break;
                case AppTypes.Languages.ES: UIResourcer.SetRepLanguage(espLang); break;
            }
        }

        public AppTypes.Languages GetUILang()
        {
            string cult = UIResourcer.GetUICulture();
            // Any code other than the four known ones falls back to EN.
            if (cult.Equals(enLang)) return AppTypes.Languages.EN;
            else if (cult.Equals(frLang)) return AppTypes.Languages.FR;
            else if (cult.Equals(gerLang)) return AppTypes.Languages.DE;
            else if (cult.Equals(espLang)) return AppTypes.Languages.ES;
            else return AppTypes.Languages.EN;
        }

        public AppTypes.Languages GetReportLang()
        {
            // Reads through the cached report culture, so it reflects a change only after
            // ResetReport has emptied the cache.
            string cult = UIResourcer.GetRepCulture();
            if (cult.Equals(enLang)) return AppTypes.Languages.EN;
            else if (cult.Equals(frLang)) return AppTypes.Languages.FR;
            else if (cult.Equals(gerLang)) return AppTypes.Languages.DE;
            else if (cult.Equals(espLang)) return AppTypes.Languages.ES;
            else return AppTypes.Languages.EN;
        }

        public string GetUILangName()
        {
            return UIResourcer.GetUICulture();
        }

        /// <summary>
        /// Define locale name for loading cases when App language
        /// does not match report language.
        /// </summary>
        /// <param name="loadingCase">LoadingCase name</param>
        /// <param name="useUiLang">Indicates wheter app or report langague must be used</param>
        /// <returns>Localized name</returns>
        public string GetLocalizedLoadingCaseName(string loadingCase, bool useUiLang = true)
        {
            // Replaces two marker substrings in the name with their translations. SLS is replaced
            // first, then ULS in the result. When a marker has no translation, the lookup returns
            // the marker itself, so the name is left as it was. A null loadingCase makes Replace
            // throw, and the catch returns the input.
            try
            {
                string localName = loadingCase;

                if (useUiLang)
                {
                    localName = loadingCase.Replace(Defaults.ST_UP_COMB_SLS, GetUIString(Defaults.ST_UP_COMB_SLS));
                    localName = localName.Replace(Defaults.ST_UP_COMB_ULS, GetUIString(Defaults.ST_UP_COMB_ULS));
                }
                else
                {
                    localName = loadingCase.Replace(Defaults.ST_UP_COMB_SLS, GetRepString(Defaults.ST_UP_COMB_SLS));
                    localName = localName.Replace(Defaults.ST_UP_COMB_ULS, GetRepString(Defaults.ST_UP_COMB_ULS));
                }
                return localName;
            }
            catch { return loadingCase; }
        }
        #endregion


    }

    /// <summary>
    /// Class that lists all localized string resources from
    /// application
    /// </summary>
    public class UIResourcer
    {
        #region VARIABLES

        /// <summary>
        /// Process-wide state shared by every caller. A null or empty dictionary means "load on
        /// next use". The culture fields cache the last code read from the settings.
        /// </summary>
        public static ResourceDictionary UIDictionary = null;
        public static ResourceDictionary RepDictionary = null;
        public static ResourceDictionary DisDictionary = null;
        public static string UICulture = string.Empty;
        public static string RepCulture = string.Empty;

        #endregion
        #region METHODS

        //Pour langue fichiers, /!\ NE Traduit pas les Rapports
        public static ResourceDictionary GetUILanguageDictionary()
        {
            // Returns the existing dictionary if it has entries. Otherwise it replaces it before
            // loading, so a failed load leaves an empty dictionary that the next call tries to
            // load again.
            if (UIDictionary != null && UIDictionary.Count > 0) return UIDictionary;

            UIDictionary = new ResourceDictionary();

            try
            {
                //Charge lang actuelle
                string lang = GetUICulture();

                //Lecture resources
                string resDir = new FilesService().GetUIResourceFolder();

                XmlDocument langResources = new XmlDocument();
                // With no resolver, the loader does not fetch external DTDs or entities referenced
                // by the file.
                langResources.XmlResolver = null;
                // Example: resDir "C:\Res" and lang "fr" give "C:\Res\Resource.fr.xml". When that
                // file is missing, the English file in the same folder is used.
                string path = string.Format(@"{0}\Resource.{1}.xml", resDir, lang);
                if (!File.Exists(path)) path = string.Format(@"{0}\Resource.en.xml", resDir);
                langResources.Load(path);
                // Expects a root "data" element whose "resource" children carry a "key" attribute
                // and the text as content. A duplicate key or a missing attribute throws mid-loop,
                // and the entries read so far stay loaded.
                foreach (XmlNode node in langResources.SelectNodes("data/resource"))
                {
                    UIDictionary.Add(node.Attributes["key"].Value, node.InnerText);
                }
            }
            catch { }

            return UIDictionary;
        }

        //Pour langue des rapports
        public static ResourceDictionary GetRepLanguageDictionary()
        {
            // Same load rules as the interface dictionary, but it reads the report resource folder
            // and the report culture.
            if (RepDictionary != null && RepDictionary.Count > 0) return RepDictionary;

            RepDictionary = new ResourceDictionary();

            try
            {
                //Charge lang actuelle
                string lang = GetRepCulture();

                //Lecture resources
                string resDir = new FilesService().GetReportResourceFolder();

                XmlDocument langResources = new XmlDocument();
                langResources.XmlResolver = null;
                string path = string.Format(@"{0}\Resource.{1}.xml", resDir, lang);
                if (!File.Exists(path)) path = string.Format(@"{0}\Resource.en.xml", resDir);
                langResources.Load(path);
                foreach (XmlNode node in langResources.SelectNodes("data/resource"))
                {
                    RepDictionary.Add(node.Attributes["key"].Value, node.InnerText);
                }
            }
            catch { }

            return RepDictionary;
        }

        //Pour Disclaimer des rapports
        public static ResourceDictionary GetDisLanguageDictionary()
        {
            if (DisDictionary != null && DisDictionary.Count > 0) return DisDictionary;

            DisDictionary = new ResourceDictionary();

            try
            {
                //Lecture resources
                string resDir = new FilesService().GetUIResourceFolder();

                XmlDocument langResources = new XmlDocument();
                langResources.XmlResolver = null;
                // A single fixed file with no language suffix and no fallback. If it is missing,
                // the dictionary stays empty and every disclaimer lookup returns its key.
                langResources.Load(string.Format(@"{0}\Disclaimer.xml", resDir));
                foreach (XmlNode node in langResources.SelectNodes("data/resource"))
                {
                    DisDictionary.Add(node.Attributes["key"].Value, node.InnerText);
                }
            }
            catch { }

            return DisDictionary;
        }

        /// <summary>
        /// Defines language in order to manage fields in interface.
        /// </summary>
        /// <param name="culture">Culture for application</param>
        public static void SetUILanguage(string culture)
        {
            try
            {
                // A failure to write or save is swallowed, so the previous language silently stays
                // in effect.
                Properties.Settings.Default.UILanguage = culture;
                Properties.Settings.Default.Save();
            }
            catch { }
        }

        /// <summary>
        /// Defines language in order to write report in according
        /// ressources.
        /// </summary>
        /// <param name="culture">Culture for report</param>
        public static void SetRepLanguage(string culture)
        {
            try
            {
                Properties.Settings.Default.RepLanguage = culture;
                Properties.Settings.Default.Save();
            }
            catch { }
        }

        public static string GetUICulture()
        {
            // Reads the setting on every call, so the cached field is always overwritten. The
            // hard-coded "en" is used only if reading throws.
            try { UICulture = Properties.Settings.Default.UILanguage; }
            catch { UICulture = "en"; }
            return UICulture;
        }

        public static string GetRepCulture()
        {
            try
            {
                // Read from settings only while the cache is empty; ResetReport empties it to
                // force a fresh read.
                if (string.IsNullOrEmpty(RepCulture))
                    RepCulture = Properties.Settings.Default.RepLanguage;
            }
            catch { RepCulture = "en"; }
            return RepCulture;
        }

        public static void ResetUI()
        {
            // Nulling the dictionary makes the next interface lookup reload from the file for the
            // current setting.
            UICulture = string.Empty;
            
            //forcing reload
            UIDictionary = null;
        }

        public static void ResetReport()
        {
            RepCulture = string.Empty;
            
            //forcing reload
            RepDictionary = null;
        }
        #endregion
    }
}
