/*
 * Base for report writers: it holds the injected services, the model, the tracked maxima and the
 * shared font constants, and adds helpers that read section properties in mm units and convert
 * them to cm for output. Every page and chapter step here is a virtual method that only returns
 * true, and CreateReport itself does nothing but return true, so a subclass builds the actual
 * document by overriding them. Initialize clears the tracked maxima before a new report.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Media;
using TP_Common.Enums;
using TP_Common.Section;
using TP_Models.Sections;
using TP_Models.Structural;
using TP_Services.Files;
using TP_Services.Reports;
using TP_Services.Sections;
using TP_Services.UI;
using MathLib.Tools;
using MathLib.Geom;
using Geometry = MathLib.Geom.Geometry;

namespace TrussesPlus.Reports
{
	public class BaseReporter : IReportsService
	{
		protected ISettingsService _settSvc;
		protected IResourcesService _resSvc;
		protected ISectionsService _secSvc;
		protected IFilesService _filesSvc;
		protected IWindowService _winSvc;

		protected bool m_UseAmDigitRule;

		protected Structure Model;

		protected List<Dictionary<string, Tuple<int, double, double, string, string, string>>> Max = new List<Dictionary<string, Tuple<int, double, double, string, string, string>>>();

		protected double maxW = 0, maxW3 = 0;
		protected string maxWComb, maxW3Comb;

		/// <summary>
		/// The brush is parsed from a hex colour string once per instance, and the result is cast
		/// to SolidColorBrush.
		/// </summary>
		protected SolidColorBrush _MyCyan = (SolidColorBrush)new BrushConverter().ConvertFrom("#6495ED");

		protected virtual void SetupStyles() { }

		public BaseReporter(ISettingsService settSvc, IResourcesService resSvc,
			ISectionsService secSvc, IFilesService filesSvc, IWindowService winSvc)
		{
			_settSvc = settSvc;
			_resSvc = resSvc;
			_secSvc = secSvc;
			_filesSvc = filesSvc;
			_winSvc = winSvc;
		}

		public void SetCultures()
		{
			// Only CurrentCulture is set, and only on the calling thread; numbers formatted
			// afterwards on that thread use a period as the decimal separator.
			var culture = new System.Globalization.CultureInfo("en-Us");
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
		}

		protected const string FontName = "Calibri";

		protected const float HeaderFooterSize = 10;
		protected const float NormalFontSize = 11;
		protected const float BigFontSize = 14;
		protected const float Header1FontSize = 20;
		protected const float Header2FontSize = 18;
		protected const float Header3FontSize = 16;

		protected string GetTemplateName(AppTypes.Templates template)
		{
			switch (template)
			{
				case AppTypes.Templates.A_TRUSS: return "A-Truss";
				case AppTypes.Templates.N_TRUSS: return "N-Truss";
				case AppTypes.Templates.PRATT: return "Pratt";
				case AppTypes.Templates.PRATT_LATTICE: return "Pratt Lattice";
				case AppTypes.Templates.V_TRUSS: return "V-Truss";
				case AppTypes.Templates.WARREN: return "Warren";
				case AppTypes.Templates.WARREN_PLUS: return "Warren Plus";
				case AppTypes.Templates.WARREN_LATTICE: return "Warren Lattice";
				default: return string.Empty;
			}
		}

		protected double GetSectionArea(Section sec, AppTypes.SectionTypes type, bool convert = true)
		{
			// The I-section Ax attribute is tried first; a negative result counts as absent, and
			// the L-section area attribute is read instead.
			double A = _secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax], 0, type);
			if (A < 0) A = _secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A], 0, type);
			// Converts mm² to cm² and rounds to 2 digits under the digit rule, e.g. 1250 mm² gives
			// 12.5 cm².
			if (convert)
				return Units.GetOutAccDouble(Units.ConvertTo(Units.Types.MM2, A, Units.Types.CM2), m_UseAmDigitRule, 2);
			else return A;
		}

		/// <summary>
		/// All three outputs are first gathered in mm units and converted only at the end.
		/// </summary>
		protected void GetSectionData(Section sec, AppTypes.SectionTypes type, out double A, out double Iy, out double Iz)
		{
			A = GetSectionArea(sec, type, false);
			// For a pair of angles, A is the area of the pair, so A / 2 is handed to GetDLIz as
			// the area of one angle.
			if (type == AppTypes.SectionTypes.DOUBLE_L)
			{
				double bp = _secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.b], 0, type);
				double b = _secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t], 0, type);
				double c = _secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.r1], 0, type);
				// A negative r1 is clamped to 0 before it reaches GetDLIz.
				c = c < 0 ? 0 : c;
				// When b is negative, the Iy of one angle is the input for Iz, and Iy is doubled
				// only after that call; otherwise the attribute Iz is the input and Iy is doubled
				// at once.
				if (bp < 0)
				{
					Iy = _secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.Iy], 0, type);
					Iz = Geometry.GetDLIz(A / 2, b, Iy, c);
					Iy = Iy * 2;
				}
				else
				{
					Iy = _secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.Iy], 0, type) * 2;
					Iz = _secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.Iz], 0, type);
					Iz = Geometry.GetDLIz(A / 2, b, Iz, c);
				}
			}
			else
			{
				Iy = _secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iy], 0, type);
				Iz = _secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iz], 0, type);
			}

			// mm⁴ to cm⁴ divides by 10⁴, e.g. 2,000,000 mm⁴ gives 200 cm⁴; Iy is rounded to 1
			// digit while A and Iz keep 2.
			A = Units.GetOutAccDouble(Units.ConvertTo(Units.Types.MM2, A, Units.Types.CM2), m_UseAmDigitRule, 2);
			Iy = Units.GetOutAccDouble(Units.ConvertTo(Units.Types.MM4, Iy, Units.Types.CM4), m_UseAmDigitRule, 1);
			Iz = Units.GetOutAccDouble(Units.ConvertTo(Units.Types.MM4, Iz, Units.Types.CM4), m_UseAmDigitRule, 2);
		}

		protected string GetBucklingCurveName(double bc)
		{
			// Exact equality against the imperfection factors of buckling curves a0 to d, so bc
			// must carry exactly one of these literals; any other value returns an empty string.
			if (bc == 0.13) return "a0";
			if (bc == 0.21) return "a";
			if (bc == 0.34) return "b";
			if (bc == 0.49) return "c";
			if (bc == 0.76) return "d";
			return string.Empty;
		}

		protected List<string> GetStrings(string str, int normCount)
		{
			// Splits at normCount, e.g. "ABCDE" with 2 gives "AB" and "CDE"; Substring throws if
			// normCount is negative or longer than the string.
			return new List<string>() { str.Substring(0, normCount), str.Substring(normCount, str.Length - normCount) };
		}

		protected void OpenReport()
		{
			try
			{
				// Opens the report file with the application the shell associates with it; any
				// exception from the launch is swallowed.
				Process.Start(new ProcessStartInfo(ReportFileName) { UseShellExecute = true });
			}
			catch { }
		}

		protected int m_MaxCombinationsPerTable = 6;
		protected string ReportFileName;

		protected virtual void Initialize(string Title, string Author, string Creator)
		{
			// The parameters are unused here; only the maxima are cleared, so a reused reporter
			// starts again from zero.
			maxW = 0;
			maxW3 = 0;
			maxWComb = string.Empty;
			maxW3Comb = string.Empty;
		}

		protected virtual bool CreateFirstPage(AppTypes.SolveMode solveMode, string AppVersion)
		{ return true; }

		protected virtual bool CreateLastPage() { return true; }
		protected virtual bool CreatePageHeaderFooter(string AppVersion, string ModelName) { return true; }
		protected virtual bool CreateChapter1(AppTypes.ReportType RepType, string H_DbVersion, string L_DbVersion, string SteelVersion) { return true; }
		protected virtual bool CreateChapter2(AppTypes.ReportType RepType) { return true; }
		protected virtual bool CreateChapter3(AppTypes.ReportType RepType) { return true; }
		protected virtual bool CreateChapter4(AppTypes.ReportType RepType) { return true; }
		protected virtual bool CreateChapter5(AppTypes.ReportType RepType) { return true; }

		/// <summary>
		/// The base version produces nothing and reports success.
		/// </summary>
		public virtual bool CreateReport(AppTypes.ReportType RepType, Structure TheModel, AppTypes.SolveMode solveMode, string AppVersion, bool UseAMDigitRule = true)
		{ return true; }
	}
}
