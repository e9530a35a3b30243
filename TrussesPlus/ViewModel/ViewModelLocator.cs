/*
 * Sets up the application's dependency container and exposes view models for data binding. The
 * constructor points the global ServiceLocator at SimpleIoc.Default, then registers each service
 * interface with its implementation, two report services under format keys, and the view models.
 * The read-only properties resolve view models on demand. Most return the container's cached
 * instance, so all bindings to them share one view model, while FamilySection and CLoadsVM build a
 * fresh instance on each read. Constructor parameters of registered types are filled from these
 * registrations when an instance is first created.
 */
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Practices.ServiceLocation;
using TrussesPlus.Reports;
using TP_Services.Files;
using TP_Services.Sections;
using TP_Services.Templates;
using TP_Services.UI;
using Solver;
using TP_Services.Updater;
using TrussesPlus.UIServices;
using TrussesPlus.Controls.BeamsSections;
using TrussesPlus.Windows.FamilySteel;
using TrussesPlus.Controls.FamilySection;
using TrussesPlus.Windows.SectionSelect;
using TrussesPlus.Controls.CLoads;
using TrussesPlus.Windows.Settings;
using TrussesPlus.Windows.AppStarting;
using TrussesPlus.Controls.Project;
using TrussesPlus.Windows.PartialFactors;
using TrussesPlus.Controls.SteelChart;

namespace TrussesPlus.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// <para>
    /// Use the <strong>mvvmlocatorproperty</strong> snippet to add ViewModel properties to this
    /// class and assign them with a proper instance.
    /// </para>
    /// <para>
    /// Use the <strong>mvvminpcproperty</strong> snippet to add INCP ViewModel properties to this
    /// class and assign them with a proper instance.
    /// </para>
    /// <para>
    /// You can also use Blend to do all this with the tool's support.
    /// See http://www.galasoft.ch/mvvm/getstarted
    /// </para>
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // Must run before any property getter is read, because those getters go through
            // ServiceLocator.Current, which resolves through this provider.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // These calls only record a mapping from interface to class, and no instance is built
            // until it is first resolved, so the order of registrations among themselves does not
            // matter.
            SimpleIoc.Default.Register<ISettingsService, SettingsService>();
            SimpleIoc.Default.Register<IFilesService, FilesService>();
            SimpleIoc.Default.Register<ISaveLoadService, TP_Services.Files.SaveLoadService>();
            SimpleIoc.Default.Register<IResourcesService, ResourcesService>();
            SimpleIoc.Default.Register<IWindowService, WindowService>();
            SimpleIoc.Default.Register<ISectionsService, SectionsService>();
            SimpleIoc.Default.Register<ITemplatesService, TemplatesService>();
            SimpleIoc.Default.Register<ISolverService, TrussSolver>();
            SimpleIoc.Default.Register<IResultsPresenter, ResultsPresenter>();
            SimpleIoc.Default.Register<IDrawService, ModelDrawer>();
            SimpleIoc.Default.Register<IDownloadService, DownloadService>();
            SimpleIoc.Default.Register<IUpdaterService, UpdaterService>();

            // The report services are registered by concrete class so the keyed factories below
            // can resolve them. The keyed interface therefore hands back the same cached instance
            // as the concrete class.
            SimpleIoc.Default.Register<WORDReportsService>();
            SimpleIoc.Default.Register<PDFReportsService>();
            // The two registrations of one interface are told apart only by their key, so callers
            // ask for IReportsService with PDF_TYPE or WORD_TYPE to choose the report format.
            SimpleIoc.Default.Register<TP_Services.Reports.IReportsService>(
                () => SimpleIoc.Default.GetInstance<PDFReportsService>(),
                TP_Common.Enums.Defaults.PDF_TYPE);

            SimpleIoc.Default.Register<TP_Services.Reports.IReportsService>(
                () => SimpleIoc.Default.GetInstance<WORDReportsService>(),
                TP_Common.Enums.Defaults.WORD_TYPE);


            // View models registered without a key are created once on first resolve and cached
            // from then on.
            SimpleIoc.Default.Register<MainViewModel>();
            SimpleIoc.Default.Register<ProjectViewModel>();
            SimpleIoc.Default.Register<PartialFactorsViewModel>();
            SimpleIoc.Default.Register<FamilySectionViewModel>();
            SimpleIoc.Default.Register<BeamsSectionsViewModel>();
            SimpleIoc.Default.Register<SteelChartViewModel>();
            SimpleIoc.Default.Register<FamilySteelViewModel>();
            SimpleIoc.Default.Register<SectionSelectViewModel>();
            SimpleIoc.Default.Register<CLoadsViewModel>();
            SimpleIoc.Default.Register<UnitsViewModel>();
            SimpleIoc.Default.Register<VersionCheckViewModel>();
            SimpleIoc.Default.Register<ConfigurationViewModel>();

        }

        public MainViewModel Main
        {
            // Returns the cached instance, so every binding to Main shares the same view model and
            // its state.
            get { return ServiceLocator.Current.GetInstance<MainViewModel>(); }
        }

        public ProjectViewModel ProjectData
        {
            get { return ServiceLocator.Current.GetInstance<ProjectViewModel>(); }
        }

        public PartialFactorsViewModel PartialFactors
        {
            get { return ServiceLocator.Current.GetInstance<PartialFactorsViewModel>(); }
        }

        public FamilySectionViewModel FamilySection
        {
            get {
                // Builds a new view model on every read and does not cache it, so each control
                // bound to this property gets its own independent instance and state.
                return SimpleIoc.Default.GetInstanceWithoutCaching<FamilySectionViewModel>();
            }
        }
        public BeamsSectionsViewModel BeamsSections
        {
            get { return ServiceLocator.Current.GetInstance<BeamsSectionsViewModel>(); }
        }

        public SteelChartViewModel SteelChart
        {
            get { return ServiceLocator.Current.GetInstance<SteelChartViewModel>(); }
        }

        public FamilySteelViewModel FamilyMaterial
        {
            get { return ServiceLocator.Current.GetInstance<FamilySteelViewModel>(); }
        }

        public SectionSelectViewModel SectionSelect
        {
            get { return ServiceLocator.Current.GetInstance<SectionSelectViewModel>(); }
        }

        public CLoadsViewModel CLoadsVM
        {
            get
            {
                // As with FamilySection, each read returns a new, uncached instance rather than a
                // shared one.
                return SimpleIoc.Default.GetInstanceWithoutCaching<CLoadsViewModel>();
            }
        }

        public UnitsViewModel UnitsVM
        {
            get { return ServiceLocator.Current.GetInstance<UnitsViewModel>(); }
        }

        public VersionCheckViewModel VersionChkVM
        {
            get { return ServiceLocator.Current.GetInstance<VersionCheckViewModel>(); }
        }

        public ConfigurationViewModel ConfigVm
        {
            get { return ServiceLocator.Current.GetInstance<ConfigurationViewModel>(); }
        }

        public static void Cleanup()
        {
        }
    }
}
