/*
 * Main view model for the truss editor. It holds the current Structure, rebuilds it from the
 * chosen template when geometry properties change, keeps distributed and concentrated loads in
 * step with it, runs the solver on a background task, and turns the results into bound lists and
 * canvas redraws. Changes arrive through bound properties, RelayCommands and MvvmLight Messenger
 * messages. Most paths end in SetDirty, which marks the model unsaved and can drop solved results,
 * and then in Redraw. The shared Working flag disables commands and makes Redraw and CreateTruss
 * return early, so SetWorking(false) must run before the final Redraw of any long operation.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using MathLib.Tools;
using Solver;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using TP_Common.Enums;
using static TP_Common.Enums.AppTypes;
using TP_Models;
using TP_Models.CustomExceptions;
using TP_Models.Loads;
using TP_Models.Messages;
using TP_Models.Results.Sections;
using TP_Models.Results.UI;
using TP_Models.Sections;
using TP_Models.Structural;
using TP_Services.Files;
using TP_Services.Reports;
using TP_Services.Sections;
using TP_Services.Templates;
using TP_Services.UI;
using TrussesPlus.Controls.Draw;
using TrussesPlus.ViewModel.SaveLoad;
using static MathLib.Tools.Units;
using static MathLib.Tools.Units.Defs;
using static TrussesPlus.ViewModel.SaveLoad.SaveLoadManager;
using Templates_Enum = TP_Common.Enums.AppTypes.Templates;

namespace TrussesPlus.ViewModel
{
    /// <summary>
    /// The base class is given the window and resource services, used here as _winSvc and _resSvc,
    /// and provides the Working flag and SetWorking that gate commands and redraws.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        #region Props
        /// <summary>
        /// Label for the current length unit, written by SetUnits in parentheses, for example
        /// "(mm)".
        /// </summary>
        public string LengthUnit
        {
            get { return m_LengthUnit; }
            set { if (Set(() => LengthUnit, ref m_LengthUnit, value)) { RaisePropertyChanged(() => LengthUnit); } }
        }
        public string ForceUnit
        {
            get { return m_ForceUnit; }
            set { if (Set(() => ForceUnit, ref m_ForceUnit, value)) { RaisePropertyChanged(() => ForceUnit); } }
        }

        /// <summary>
        /// Label for area loads, built from the force and length labels; with kN and metres
        /// SetUnits writes "(kN/m2)".
        /// </summary>
        public string PressureUnit
        {
            get { return m_PressureUnit; }
            set { if (Set(() => PressureUnit, ref m_PressureUnit, value)) { RaisePropertyChanged(() => PressureUnit); } }
        }

        public Structure TheStructure
        {
            get { return m_TheStructure; }
            set { if (Set(() => TheStructure, ref m_TheStructure, value)) { RaisePropertyChanged(() => TheStructure); } }
        }

        /// <summary>
        /// The mode is kept in the settings service, not in a field. The getter returns false until
        /// that service is assigned. The setter writes and notifies only when the stored value
        /// differs.
        /// </summary>
        public bool AdvancedMode
        {
            get { return _settSvc != null && _settSvc.IsExpertMode(); }
            set
            {
                if (_settSvc.IsExpertMode() != value)
                {
                    _settSvc.SetExpertMode(value);
                    RaisePropertyChanged(() => AdvancedMode);
                }
            }
        }

        public Template ActiveTemplate
        {
            get { return m_ActiveTemplate; }
            set
            {
                // This is computed before Set, because after Set the field already equals value.
                // It is true only when one real template is swapped for another, so the first
                // assignment and New, where the previous template is null, show no reset warning.
                bool showWarning = m_ActiveTemplate != null && value != null && m_ActiveTemplate.Id != value.Id;

                if (Set(() => ActiveTemplate, ref m_ActiveTemplate, value))
                {
                    RaisePropertyChanged(() => ActiveTemplate);
                    // savePrevious is true so CreateTruss copies data from the current structure
                    // into the rebuilt one through CopyPreviousData.
                    CreateTruss(ActiveTemplate.Id, true);
                }

                if (showWarning)
                {
                    _winSvc.ShowInfoWindow(string.Format(_resSvc.GetUIString("Warn_Reset"), _resSvc.GetUIString("Template")));
                }
            }
        }
        public ObservableCollection<Template> Templates { get; set; }

        public ObservableCollection<ListMsg> Messages { get; set; }
        /// <summary>
        /// Raised by UpdateMsgList after each message it adds, so a view can react, for example by
        /// scrolling.
        /// </summary>
        public event EventHandler MessagesUpdated;

        /// <summary>
        /// Area permanent load. The field holds the value converted with Units.E2I, and the getter
        /// converts back with Units.I2E, which is why SetUnits raises this property again after a
        /// unit change.
        /// </summary>
        public double Permanent
        {
            get { return Units.I2E(U_Pressure, m_Permanent); }
            set
            {
                // Outside expert mode the typed value is clamped by ValueChecker before
                // conversion, so an out-of-range entry is stored as the nearest allowed value.
                if (!AdvancedMode) { value = ValueChecker.SetDisLoadInBounds(value); }
                if (Set(() => Permanent, ref m_Permanent, Units.E2I(U_Pressure, value)))
                {
                    RaisePropertyChanged(() => Permanent);
                    // This pushes the stored field value into the structure's DLoad of the same
                    // type, which also marks the model dirty, drops results and redraws.
                    UpdateDLoad(LoadTypes.PERMANENT, m_Permanent);
                }
            }
        }

        public double Imposed
        {
            get { return Units.I2E(U_Pressure, m_Imposed); }
            set
            {
                if (!AdvancedMode) { value = ValueChecker.SetDisLoadInBounds(value); }
                if (Set(() => Imposed, ref m_Imposed, Units.E2I(U_Pressure, value)))
                {
                    RaisePropertyChanged(() => Imposed);
                    UpdateDLoad(LoadTypes.IMPOSED, m_Imposed);
                }
            }
        }
        public double Wind
        {
            get { return Units.I2E(U_Pressure, m_Wind); }
            set
            {
                if (!AdvancedMode) { value = ValueChecker.SetDisLoadInBounds(value); }
                if (Set(() => Wind, ref m_Wind, Units.E2I(U_Pressure, value)))
                {
                    RaisePropertyChanged(() => Wind);
                    UpdateDLoad(LoadTypes.WIND, m_Wind);
                }
            }
        }
        public double Snow
        {
            get { return Units.I2E(U_Pressure, m_Snow); }
            set
            {
                if (!AdvancedMode) { value = ValueChecker.SetDisLoadInBounds(value); }
                if (Set(() => Snow, ref m_Snow, Units.E2I(U_Pressure, value)))
                {
                    RaisePropertyChanged(() => Snow);
                    UpdateDLoad(LoadTypes.SNOW, m_Snow);
                }
            }
        }

        /// <summary>
        /// Concentrated permanent value that SetNode uses when the user clicks a node without a
        /// load. Setting it changes no existing nodal load; SetCLoads handles bulk changes.
        /// </summary>
        public double ConPermanent
        {
            get { return Units.I2E(U_Force, m_ConPermanent); }
            set
            {
                // Same normal-mode clamp as the area loads, but with the concentrated-load bounds.
                if (!AdvancedMode) { value = ValueChecker.SetConLoadInBounds(value); }

                if (Set(() => ConPermanent, ref m_ConPermanent, Units.E2I(U_Force, value)))
                {
                    RaisePropertyChanged(() => ConPermanent);
                }
            }
        }
        public double ConImposed
        {
            get { return Units.I2E(U_Force, m_ConImposed); }
            set
            {
                if (!AdvancedMode) { value = ValueChecker.SetConLoadInBounds(value); }

                if (Set(() => ConImposed, ref m_ConImposed, Units.E2I(U_Force, value)))
                {
                    RaisePropertyChanged(() => ConImposed);
                }
            }
        }

        /// <summary>
        /// One entry per node, in the order of TheStructure.Nodes, rebuilt by ReadCLoads. A node
        /// without a permanent CLoad shows 0. Values are converted with I2E and rounded by
        /// Units.GetAccDouble.
        /// </summary>
        public List<CLoadControlModel> PermanentCLoads { get; private set; }
        public List<CLoadControlModel> ImposedCLoads { get; private set; }

        /// <summary>
        /// Switching between per-load and per-combination views rebuilds the view list of the
        /// active result category.
        /// </summary>
        public bool ByLoad
        {
            get { return m_ByLoad; }
            set
            {
                if (Set(() => ByLoad, ref m_ByLoad, value))
                {
                    RaisePropertyChanged(() => ByLoad);
                    LoadViewsList();
                }
            }
        }
        /// <summary>
        /// Setting a non-null category starts a chain: LoadViewsList rebuilds the views and selects
        /// the first one, whose setter runs LoadViewResults, which then redraws.
        /// </summary>
        public UIResultListItem ActiveResCategory
        {
            get { return m_ActiveResCategory; }
            set
            {
                if (Set(() => ActiveResCategory, ref m_ActiveResCategory, value))
                {
                    RaisePropertyChanged(() => ActiveResCategory);
                    if (m_ActiveResCategory != null) { LoadViewsList(); }
                }
            }
        }

        public ObservableCollection<UIResultListItem> ResultsCategories { get; set; }
        /// <summary>
        /// A non-null view loads its result rows through LoadViewResults. Null, as set by
        /// ResetResultView, only clears the selection.
        /// </summary>
        public UIResultListItem ActiveResView
        {
            get { return m_ActiveResView; }
            set
            {
                if (Set(() => ActiveResView, ref m_ActiveResView, value))
                {
                    RaisePropertyChanged(() => ActiveResView);
                    if (m_ActiveResView != null) { LoadViewResults(); }
                }
            }
        }

        public ObservableCollection<UIResultListItem> ResCategoryViews { get; set; }

        public ObservableCollection<UIDeflectionResItem> Deflections { get; set; }

        public ObservableCollection<UIReactionResItem> Reactions { get; set; }

        public ObservableCollection<UIAxialResItem> AxialForces { get; set; }

        public ObservableCollection<UISLSResItem> SLSResults { get; set; }

        public ObservableCollection<UIULSResItem> ULSResults { get; set; }

        /// <summary>
        /// The visibility flag lives in the settings service. The redraw passes -1 for tab, load
        /// and result, so the current canvas mode is kept.
        /// </summary>
        public bool DrawNodes
        {
            get { return _settSvc.GetElementStatus(DrawElement.NODE); }
            set
            {
                if (_settSvc.GetElementStatus(DrawElement.NODE) != value)
                {
                    _settSvc.SetElementStatus(DrawElement.NODE, value);
                    RaisePropertyChanged(() => DrawNodes);
                    Redraw(-1, -1, -1, false);
                }
            }
        }

        public bool DrawSections
        {
            get { return _settSvc.GetElementStatus(DrawElement.SECTION); }
            set
            {
                if (_settSvc.GetElementStatus(DrawElement.SECTION) != value)
                {
                    _settSvc.SetElementStatus(DrawElement.SECTION, value);
                    RaisePropertyChanged(() => DrawSections);
                    Redraw(-1, -1, -1, false);
                }
            }
        }

        public bool DrawBeams
        {
            get { return _settSvc.GetElementStatus(DrawElement.BEAM); }
            set
            {
                if (_settSvc.GetElementStatus(DrawElement.BEAM) != value)
                {
                    _settSvc.SetElementStatus(DrawElement.BEAM, value);
                    RaisePropertyChanged(() => DrawBeams);
                    Redraw(-1, -1, -1, false);
                }
            }
        }

        /// <summary>
        /// Redraw receives the active category type, so a result category must already be selected
        /// when this is toggled.
        /// </summary>
        public bool DrawColorRes
        {
            get { return m_DrawColorRes; }
            set
            {
                bool IsDrawBeam = _settSvc.GetElementStatus(DrawElement.BEAM);
                if (m_DrawColorRes != value)
                {
                    m_DrawColorRes = value;
                    RaisePropertyChanged(() => DrawColorRes);
                    Redraw(-1, -1, m_ActiveResCategory.Type, false);
                }
            }
        }

        /// <summary>
        /// Recomputed on every Redraw. It is true only while a result of category type 2 is shown.
        /// </summary>
        public bool IsColorResAvailable { get; private set; }

        public RenderType RenderType { get; set; }

        public LoadTypes LoadType
        {
            get { return m_LoadType; }
            set { if (Set(() => LoadType, ref m_LoadType, value)) { RaisePropertyChanged(() => LoadType); } }
        }

        public ResultTypes ResultsType { get; set; }
        #endregion

        #region Res Props
        /// <summary>
        /// Localized column labels, read from the resource service on every get.
        /// </summary>
        public string NodeLbl
        { get { return _resSvc.GetUIString("Node"); } }
        public string RestrainedLbl
        { get { return _resSvc.GetUIString("Restrained"); } }
        public string SupportLbl
        { get { return _resSvc.GetUIString("Support"); } }
        public string LoadingCaseLbl
        { get { return _resSvc.GetUIString("LoadingCase"); } }
        public string NumberLbl
        { get { return _resSvc.GetUIString("Number"); } }
        public string BeamLbl
        { get { return _resSvc.GetUIString("Beam"); } }
        public string MemberLbl
        { get { return _resSvc.GetUIString("Member"); } }
        public string SectionLbl
        { get { return _resSvc.GetUIString("Section"); } }
        public string MaxValueLbl
        { get { return _resSvc.GetUIString("MaxValue"); } }
        public string ClassLbl
        { get { return _resSvc.GetUIString("Class"); } }
        public string SectionCheckLbl
        { get { return _resSvc.GetUIString("SectionCheck"); } }
        public string MemberCheckLbl
        { get { return _resSvc.GetUIString("MemberCheck"); } }
        #endregion

        #region Commands
        /// <summary>
        /// Each command takes its argument as a string from XAML, and the handlers parse it as an
        /// int or a bool.
        /// </summary>
        public RelayCommand<string> CmdChangeTemplate { get; private set; }
        public RelayCommand<string> CmdSetLateral { get; private set; }
        public RelayCommand<string> CmdSolve { get; private set; }
        public RelayCommand CmdReport { get; private set; }
        public RelayCommand CmdNew { get; private set; }
        public RelayCommand<string> CmdSave { get; private set; }
        public RelayCommand<string> CmdLoad { get; private set; }
        public RelayCommand<string> CmdSetDraw { get; private set; }
        #endregion

        #region Fields
        /// <summary>
        /// Builds structures from a template id and dimensions. After each Create, IsGeomOk reports
        /// whether the geometry was acceptable.
        /// </summary>
        private ITemplatesService _constructor;
        private ISectionsService _secSvc;
        private ISolverService _solveSvc;
        private ISettingsService _settSvc;
        private ISaveLoadService _saveSvc;
        private IDrawService _drawSvc;
        private IFilesService _filesSvc;
        /// <summary>
        /// This is not injected. CreateReport resolves it from SimpleIoc each time, keyed by the
        /// Word or PDF output choice.
        /// </summary>
        private IReportsService _repoSvc;
        private IResultsPresenter _resPresenter;

        private string m_LengthUnit;
        private string m_ForceUnit;
        private string m_PressureUnit;

        /// <summary>
        /// Reads and writes model files and keeps the outcome of the last load in LoadState, which
        /// Load inspects after LoadModel.
        /// </summary>
        private SaveLoadManager m_SaveManager;

        private Structure m_TheStructure;
        private Template m_ActiveTemplate;

        /// <summary>
        /// Area load values in the units produced by Units.E2I. InitDLoads reloads them from the
        /// structure's DLoads.
        /// </summary>
        private double m_Permanent;
        private double m_Imposed;
        private double m_Wind;
        private double m_Snow;
        private double m_ConPermanent;
        private double m_ConImposed;

        private bool m_ByLoad;
        private UIResultListItem m_ActiveResCategory;
        private UIResultListItem m_ActiveResView;
        private bool m_DrawColorRes;
        private LoadTypes m_LoadType;
        #endregion

        #region Constructor
        public MainViewModel(IWindowService winSvc, IResourcesService resSvc, ITemplatesService constructor,
            ISectionsService secSvc, ISolverService solveSvc, ISettingsService settSvc, ISaveLoadService saveSvc,
            IDrawService drawSvc, IResultsPresenter resPresenter, IFilesService filesSvc) : base(winSvc, resSvc)
        {
            _constructor = constructor;
            _secSvc = secSvc;
            _solveSvc = solveSvc;
            _settSvc = settSvc;
            _saveSvc = saveSvc;
            _resPresenter = resPresenter;
            _drawSvc = drawSvc;
            _filesSvc = filesSvc;

            // Units and labels must be set before any load property is converted. reset is false
            // because nothing is bound yet.
            SetUnits(false);

            // A blank structure exists so that the first ActiveTemplate assignment below gives
            // CreateTruss something to validate and copy from.
            m_TheStructure = new Structure();
            m_SaveManager = new SaveLoadManager(_winSvc, _resSvc, _settSvc, _saveSvc, _secSvc);

            Messages = new ObservableCollection<ListMsg>();
            RenderType = RenderType.STRUCTURE;
            LoadType = LoadTypes.PERMANENT;
            ResultsType = ResultTypes.None;

            // This captures the UI dispatcher. _solveSvc_SolveStepChanged depends on it to marshal
            // solver progress onto the UI thread.
            DispatcherHelper.Initialize();
            _solveSvc.SolveStepChanged += _solveSvc_SolveStepChanged;

            #region Commands
            // Every command is disabled while Working. SetWorking raises CanExecuteChanged for the
            // template, lateral, solve and report commands.
            CmdChangeTemplate = new RelayCommand<string>(ChangeTemplate, (s) => !Working);
            CmdSetLateral = new RelayCommand<string>(SetLateral, (s) => !Working);
            CmdSolve = new RelayCommand<string>(Solve, (s) => !Working);
            CmdSave = new RelayCommand<string>((s) => { Save(s); }, (s) => !Working);
            CmdLoad = new RelayCommand<string>(Load, (s) => !Working);
            CmdNew = new RelayCommand(New, () => !Working);
            CmdSetDraw = new RelayCommand<string>(SetDrawStatus, (s) => !Working);
            // A report needs a solved model whose geometry check passed. Expert mode waives the
            // geometry check.
            CmdReport = new RelayCommand(CreateReport, () => !Working && TheStructure.State.Solved && (TheStructure.State.GeomChk || AdvancedMode));
            #endregion

            #region Templates
            Templates = new ObservableCollection<Template>();
            // Each template pairs an id cast from the Templates enum with a display name and a
            // packed image resource. The last five use the Regular panel step, which CreateTruss
            // passes to ValidatePanels.
            Templates.Add(new Template((int)Templates_Enum.V_TRUSS, "V-Truss", "pack://application:,,,/TrussesPlus;component/InternalResources/Images/V-truss.png"));
            Templates.Add(new Template((int)Templates_Enum.A_TRUSS, "A-Truss", "pack://application:,,,/TrussesPlus;component/InternalResources/Images/A-Truss.png"));
            Templates.Add(new Template((int)Templates_Enum.N_TRUSS, "N-Truss", "pack://application:,,,/TrussesPlus;component/InternalResources/Images/N-truss.png", false, panelsStep: (int)Templates_Step.Regular));
            Templates.Add(new Template((int)Templates_Enum.PRATT, "Pratt", "pack://application:,,,/TrussesPlus;component/InternalResources/Images/Pratt.png", true, panelsStep: (int)Templates_Step.Regular));
            Templates.Add(new Template((int)Templates_Enum.PRATT_LATTICE, "Pratt Lattice", "pack://application:,,,/TrussesPlus;component/InternalResources/Images/Pratt-Lattice.png", true, panelsStep: (int)Templates_Step.Regular));
            Templates.Add(new Template((int)Templates_Enum.WARREN, "Warren", "pack://application:,,,/TrussesPlus;component/InternalResources/Images/Warren.png", true, panelsStep: (int)Templates_Step.Regular));
            Templates.Add(new Template((int)Templates_Enum.WARREN_PLUS, "Warren Plus", "pack://application:,,,/TrussesPlus;component/InternalResources/Images/Warren-Plus.png", true, panelsStep: (int)Templates_Step.Regular));
            Templates.Add(new Template((int)Templates_Enum.WARREN_LATTICE, "Warren Lattice", "pack://application:,,,/TrussesPlus;component/InternalResources/Images/Warren-Lattice.png", true, panelsStep: (int)Templates_Step.Regular));
            // This assignment builds the first truss through the setter and CreateTruss. No
            // warning appears because the previous template is null.
            ActiveTemplate = Templates.First();
            #endregion

            // These are written to the fields directly, so no clamp or change notification takes
            // place at start-up.
            m_ConPermanent = Defaults.DEF_CON_LOAD;
            m_ConImposed = Defaults.DEF_CON_LOAD;

            #region Messaging
            // Handlers are registered only after the first truss exists, so any message they
            // receive finds a built structure.
            Messenger.Default.Register<UpdateCombinationFactorMsg>(this, UpdateFactor);
            Messenger.Default.Register<FactorsEditCompleteMsg>(this, UpdateFactors);
            Messenger.Default.Register<FamilySectionChangedMsg>(this, FamilyChanged);
            Messenger.Default.Register<NodeLateralChangedMsg>(this, NodeChanged);
            Messenger.Default.Register<SectionChangeRequestMsg>(this, SectionChangeRequest);
            Messenger.Default.Register<SectionChangedMsg>(this, SectionChanged);

            // The message's Changed flag becomes SetUnits' reset argument. When it is true, every
            // converted property and the canvas are refreshed.
            Messenger.Default.Register<UnitsChangedMsg>(this, (obj) => { SetUnits(obj.Changed); });

            Messenger.Default.Register<CLoadUpdatedMsg>(this, (obj) => { CLoadUpdated(obj); });
            Messenger.Default.Register<SetActiveLoadSMsg>(this, SetActiveLoad);
            Messenger.Default.Register<CLoadUpdateAllMsg>(this, (obj) => { SetCLoads(obj.Type, obj.Value); });

            Messenger.Default.Register<AppModeChangeMsg>(this, ChangeAppMode);
            Messenger.Default.Register<ResetLanguageMsg>(this, ResetLanguage);
            Messenger.Default.Register<DatabaseUpdatedMsg>(this, (obj => DatabasesUpdated()));
            #endregion
        }
        #endregion

        /// <summary>
        /// The concentrated-load rows carry localized row titles, and the result categories come
        /// from the presenter. Both lists are therefore rebuilt rather than only re-notified.
        /// </summary>
        private void ResetLanguage(ResetLanguageMsg obj)
        {
            RaisePropertyChanged(() => TheStructure);
            ReadCLoads(true);
            Redraw(-1, -1, -1, false);
            ResetResultView(TheStructure.State.Solved);
        }

        /// <summary>
        /// Turning expert mode on is always allowed. Turning it off first checks the current model
        /// against normal-mode limits and refuses with a specific warning if the dimensions, loads
        /// or grades exceed them.
        /// </summary>
        private void ChangeAppMode(AppModeChangeMsg obj)
        {
            if (AdvancedMode == obj.Advanced) { return; }
            else
            {
                if (obj.Advanced)
                {
                    _winSvc.ShowInfoWindow(_resSvc.GetUIString("ExpertMode_Enabled"));
                }
                else
                {
                    // The false argument asks for the check against normal-mode limits, whatever
                    // the current mode.
                    NormalModeError error = m_SaveManager.CheckLoadedModel(TheStructure, false);
                    if (error != NormalModeError.NONE)
                    {
                        SetWorking(false);

                        string wdErr = _resSvc.GetUIString("Err_Downgrade");
                        switch (error)
                        {
                            case NormalModeError.DIMENSIONS:
                                { wdErr = string.Format(_resSvc.GetUIString("Err_Downgrade"), _resSvc.GetUIString("TheDimensions")); }
                                break;
                            case NormalModeError.LOADS:
                                { wdErr = string.Format(_resSvc.GetUIString("Err_Downgrade"), _resSvc.GetUIString("TheLoads")); }
                                break;
                            case NormalModeError.GRADES:
                                { wdErr = string.Format(_resSvc.GetUIString("Err_Downgrade"), _resSvc.GetUIString("TheGrades")); }
                                break;
                            default: break;
                        }
                        _winSvc.ShowWarningWindow(wdErr);
                        return;
                    }
                    else { _winSvc.ShowInfoWindow(_resSvc.GetUIString("NormalMode_Enabled")); }
                }

                // Reached only when the switch is accepted. The setter stores the mode in the
                // settings service.
                AdvancedMode = obj.Advanced;
                SetWorking(false);
            }
        }

        /// <summary>
        /// Besides the base flag, this re-evaluates the CanExecute of these commands so their
        /// buttons enable and disable with Working.
        /// </summary>
        public override void SetWorking(bool isWorkInProgress)
        {
            base.SetWorking(isWorkInProgress);
            CmdChangeTemplate.RaiseCanExecuteChanged();
            CmdSetLateral.RaiseCanExecuteChanged();
            CmdSolve.RaiseCanExecuteChanged();
            CmdReport.RaiseCanExecuteChanged();
        }

        #region General
        /// <summary>
        /// If clear is set, the list is emptied first. An empty or whitespace message then just
        /// returns, so UpdateMsgList(type, string.Empty, true) works as a plain clear. newMsg must
        /// not be null, because Trim is called on it.
        /// </summary>
        public void UpdateMsgList(MsgType msgType, string newMsg, bool clear = false)
        {
            if (clear) { Messages.Clear(); }
            if (string.IsNullOrEmpty(newMsg.Trim())) { return; }
            // Solver messages that start with "SOL:" are resource keys. The prefix is removed and
            // the rest is looked up as "SOL_" plus the key, so only known keys display as text.
            if (msgType == MsgType.Solver && newMsg.Contains("SOL:"))
            {
                newMsg = newMsg.Replace("SOL:", string.Empty);
                // Progress message example: "SOL:AM5:At:12:Max:40" becomes "AM5:At:12:Max:40".
                // tPos is 3+4=7, msgPos is 9+5=14, the first substring is (7, 14-5-7=2), which
                // gives "12", and the tail gives "40". The list shows the localized SOL_AM5 text
                // followed by "12/40".
                if (newMsg.Contains("AM5"))
                {
                    int tPos = newMsg.IndexOf(":At:") + 4;
                    int msgPos = newMsg.IndexOf(":Max:") + 5;
                    Messages.Add(new ListMsg((int)MsgType.Solver, $"{_resSvc.GetUIString("SOL_AM5")} {newMsg.Substring(tPos, msgPos - 5 - tPos)}/{newMsg.Substring(msgPos, newMsg.Length - msgPos)}"));
                }
                else { Messages.Add(new ListMsg((int)MsgType.Solver, _resSvc.GetUIString("SOL_" + newMsg))); }
                MessagesUpdated(this, new EventArgs());
                return;
            }

            // All other messages are added verbatim, tagged with their message type.
            Messages.Add(new ListMsg((int)msgType, newMsg));
            MessagesUpdated(this, new EventArgs());
        }

        /// <summary>
        /// The static Units state is global, so this changes how every I2E and E2I call converts.
        /// When reset is true, bound values are re-raised so they display in the new units.
        /// </summary>
        public void SetUnits(bool reset)
        {
            Units.Length = (SystemUnits)_settSvc.GetLengthUnit();
            Units.Force = (SystemUnits)_settSvc.GetForceUnit();

            // Decimal places per unit: 3 for metres, 2 for centimetres, 1 otherwise. Forces get 3
            // for kN and 2 otherwise. ReadCLoads uses these through GetAccDouble.
            Units.LenAcc = Units.Length == SystemUnits.M ? 3 :
                Units.Length == SystemUnits.CM ? 2 : 1;
            Units.ForAcc = Units.Force == SystemUnits.KN ? 3 : 2;

            string sLength = Units.Length == SystemUnits.M ? "m" : Units.Length == SystemUnits.CM ? "cm" : "mm";
            string sForce = Units.Force == SystemUnits.KN ? "kN" : "N";

            LengthUnit = $"({sLength})";
            ForceUnit = $"({sForce})";
            PressureUnit = $"({sForce}/{sLength}2)";

            #region ModelUnits
            // The stored fields do not change here; only their displayed conversion does. The
            // concentrated-load lists hold already converted numbers, so they must be rebuilt.
            if (reset)
            {
                RaisePropertyChanged(() => Permanent);
                RaisePropertyChanged(() => Imposed);
                RaisePropertyChanged(() => Wind);
                RaisePropertyChanged(() => Snow);
                RaisePropertyChanged(() => ConPermanent);
                RaisePropertyChanged(() => ConImposed);

                RaisePropertyChanged(() => TheStructure);

                ReadCLoads(true);
                Redraw(-1, -1, -1, false);
            }
            #endregion
        }

        /// <summary>
        /// Returns -1 when the caller must stop, which happens on cancel or when Save fails
        /// validation. Otherwise it returns 0 or the saved State as an int. A clean model returns 0
        /// without asking.
        /// </summary>
        public async Task<int> AskSave()
        {
            if (m_TheStructure.State.Dirty)
            {
                // The window result is read as 0 for cancel and 1 for save. Any other value
                // continues without saving.
                int a = _winSvc.ShowCancelConfirmWindow(_resSvc.GetUIString("Ask_Save") + " " + TheStructure.Name + "?");
                if (a == 0) { return -1; }
                else if (a == 1)
                {
                    // true.ToString() becomes Save's string argument, which is parsed back into
                    // the bool that SaveModel receives.
                    return await Save(true.ToString());
                }
                else { return 0; }
            }
            else { return 0; }
        }

        /// <summary>
        /// The order matters. The save manager is cleared, the template field is nulled so the
        /// setter sees a change even for the same template, and the structure is reset before the
        /// first template rebuilds the truss.
        /// </summary>
        private async void New()
        {
            int asked = await AskSave();
            if (asked < 0) { return; }
            m_SaveManager.Clear();
            m_ActiveTemplate = null;
            ResetModel();
            ActiveTemplate = Templates.First();
        }

        private async void Load(string obj)
        {
            int asked = await AskSave();
            if (asked < 0) { return; }

            // A one-character argument is replaced with an empty string before it reaches
            // LoadModel.
            if (!string.IsNullOrEmpty(obj) && obj.Length == 1) { obj = string.Empty; }

            SetWorking(true);
            // A null result ends the load. Only FAILED and FAILED_VERSION show an error; any other
            // state returns silently.
            Structure loaded = await m_SaveManager.LoadModel(obj);

            if (loaded == null)
            {
                SetWorking(false);
                if (m_SaveManager.LoadState == State.FAILED) { _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Load")); }
                else if (m_SaveManager.LoadState == State.FAILED_VERSION) { _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Load_Version")); }
                return;
            }

            #region Advanced Mode Update
            // In normal mode an incompatible file is rejected. In expert mode it is loaded, and
            // the flag later marks the model dirty.
            bool advanceCompatible = m_SaveManager.CheckLoadedModel(loaded, AdvancedMode) == NormalModeError.NONE;
            if (!advanceCompatible && !AdvancedMode)
            {
                SetWorking(false);
                _winSvc.ShowWarningWindow(_resSvc.GetUIString("Err_Not_Advanced"));
                return;
            }
            #endregion

            ResetModel();

            // The handlers are attached to the clone. Results are then carried over from the
            // loaded instance, because the clone is what the rest of the view model works on.
            m_TheStructure = loaded.Clone() as Structure;
            m_TheStructure.PropertyChanged += TheStructure_PropertyChanged;
            m_TheStructure.SteelMaterial.PropertyChanged += SteelMaterial_PropertyChanged;
            // First throws if no template in the list has the stored template id.
            m_ActiveTemplate = Templates.First((t) => t.Id == (int)TheStructure.Template);
            m_TheStructure.UpdateResults(loaded.Results, false);

            // Distributed loads are rebuilt against the loaded geometry, the concentrated-load
            // rows are refilled, and every member family is checked for sections before the view
            // is notified.
            InitDLoads();
            ReadCLoads(true);
            CheckModelSections(true);

            RaisePropertyChanged(() => ActiveTemplate);
            RaisePropertyChanged(() => TheStructure);

            SetWorking(false);

            #region Solver Update
            // A LoadState other than COMPLETED, such as OLD_SOLVER, clears Solved. The &= then
            // makes advanceCompatible false, so the model is marked dirty below and must be solved
            // and saved again.
            if (TheStructure.State.Solved || m_SaveManager.LoadState != State.COMPLETED)
            {
                if (m_SaveManager.LoadState != State.COMPLETED)
                {
                    TheStructure.State.Solved = false;
                    advanceCompatible &= TheStructure.State.Solved;
                }
            }
            #endregion

            ResetResultView(TheStructure.State.Solved);
            TheStructure.State.Dirty = !advanceCompatible;
            Messenger.Default.Send(new UpdateRecentMsg());
            Redraw(-1, -1, -1, true);

            #region Update Warnings
            if (m_SaveManager.LoadState == State.OLD_SOLVER)
            {
                _winSvc.ShowWarningWindow(_resSvc.GetUIString("Warn_OlderSolver"));
            }
            else if (m_SaveManager.LoadState == State.OLD_DATABASE)
            {
                // With an older database, DatabasesUpdated stamps the current versions and drops
                // results before the warning appears.
                DatabasesUpdated();
                _winSvc.ShowWarningWindow(_resSvc.GetUIString("Warn_OlderDatabase"));
            }
            #endregion
        }

        /// <summary>
        /// An invalid structure returns -1 with its validation message, and nothing is written. obj
        /// must parse as a bool for SaveModel.
        /// </summary>
        private async Task<int> Save(string obj)
        {
            if (!TheStructure.Validate())
            {
                _winSvc.ShowErrorWindow(_resSvc.GetUIString(TheStructure.ValidationError));
                return -1;
            }

            SetWorking(true);
            // Current database versions are stamped before writing, so the file records what the
            // sections were taken from.
            TheStructure.SetDbVersions(_secSvc.GetIDbVersion(), _secSvc.GetSteelDbVersion(), _secSvc.GetLDbVersion());
            State saved = await m_SaveManager.SaveModel(TheStructure, bool.Parse(obj));

            if (saved == State.FAILED)
            {
                SetWorking(false);
                _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Save"));
                return (int)saved;
            }
            // Both outcomes clear Working. Only a non-failed save clears Dirty and refreshes the
            // recent-files list.
            SetWorking(false);
            TheStructure.State.Dirty = false;
            Messenger.Default.Send(new UpdateRecentMsg());
            return (int)saved;
        }
        /// <summary>
        /// The handlers come off before Reset(true), so changes made during the reset do not come
        /// back through TheStructure_PropertyChanged.
        /// </summary>
        private void ResetModel()
        {
            if (m_TheStructure != null)
            {
                m_TheStructure.PropertyChanged -= TheStructure_PropertyChanged;
                m_TheStructure.SteelMaterial.PropertyChanged -= SteelMaterial_PropertyChanged;
            }

            m_TheStructure.Reset(true);
        }

        /// <summary>
        /// Changes to panel count, length, height or D rebuild the whole truss, and a panel change
        /// also shows the reset notice. Bay, N1 and N2 only drop results. Any other property just
        /// marks the model dirty.
        /// </summary>
        private void TheStructure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            bool RedrawAll = false;
            bool ShowCurrent = false;
            bool ResetView = false;

            if (e.PropertyName.Equals("Panels") || e.PropertyName.Equals("Length") || e.PropertyName.Equals("Height") || e.PropertyName.Equals("D"))
            {
                RedrawAll = true;
                ShowCurrent = true;
                ResetView = e.PropertyName.Equals("Panels");
            }
            else if (e.PropertyName.Equals("Bay") || e.PropertyName.Equals("N1") || e.PropertyName.Equals("N2"))
            {
                ShowCurrent = true;
            }

            if (RedrawAll)
            {
                CreateTruss(ActiveTemplate.Id, true, ResetView);
            }
            else
            {
                SetDirty(ShowCurrent);
            }
        }

        /// <summary>
        /// Any steel material change invalidates the results.
        /// </summary>
        private void SteelMaterial_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDirty(true);
        }

        /// <summary>
        /// The factor is matched by Id. Only a real value change marks the model dirty and drops
        /// results, so resending equal values costs nothing.
        /// </summary>
        private void UpdateFactor(UpdateCombinationFactorMsg obj)
        {
            int idx = TheStructure.SafetyFactors.FindIndex(i => i.Id == obj.Updated.Id);
            if (TheStructure.SafetyFactors[idx].Value != obj.Updated.Value)
            {
                TheStructure.SafetyFactors[idx].Value = obj.Updated.Value;
                SetDirty(true);
            }
        }

        /// <summary>
        /// Each edited factor goes through UpdateFactor. The structure is re-raised once at the end
        /// so bound factor lists refresh.
        /// </summary>
        private void UpdateFactors(FactorsEditCompleteMsg obj)
        {
            foreach (SafetyFactor item in obj.Factors)
            {
                UpdateFactor(new UpdateCombinationFactorMsg(item));
            }
            RaisePropertyChanged(() => TheStructure);
        }

        /// <summary>
        /// When the structure reports that a member family needs an update, its section list is
        /// fetched again from the section service. If the fetch fails, the error is shown and an
        /// empty list is used, so CheckModelSections then warns about the missing sections.
        /// </summary>
        private void FamilyChanged(FamilySectionChangedMsg obj)
        {
            if (obj.FamilyData == null) { return; }

            bool needed = false;
            if (TheStructure.FamilyRequiresUpdate((MemberType)obj.MemberType, obj.FamilyData) != FamilyResetTypes.None)
            {
                needed = true;
                try
                {
                    obj.FamilyData.Sections = _secSvc.FilterSections(obj.FamilyData.Name,
                        obj.FamilyData.iStandard, obj.FamilyData.Grade, obj.FamilyData.Curve,
                        obj.FamilyData.Label, obj.FamilyData.Type);
                }
                catch (Exception e)
                {
                    if (e.InnerException is SectionSvcException)
                    {
                        _winSvc.ShowErrorWindow(e.Message);
                    }
                    else { _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Section_Set"), "", e.Message); }
                    obj.FamilyData.Sections = new List<Section>();
                }
            }

            TheStructure.SetMembersFamily((MemberType)obj.MemberType, obj.FamilyData);
            // This checks only the member type that changed, and it also clears and refills the
            // message list.
            CheckModelSections(false, (MemberType)obj.MemberType);
            SetDirty(true);
            RaisePropertyChanged(() => TheStructure);

            if (needed)
            {
                // Only a refetched family can change the drawn sections, so only that case
                // redraws.
                Redraw(-1, -1, -1, false);
            }
        }

        private void NodeChanged(NodeLateralChangedMsg obj)
        {
            SetDirty(true);
            RaisePropertyChanged(() => TheStructure);
            Redraw(-1, -1, -1, false);
        }
        /// <summary>
        /// The first beam in the request decides which family is offered. The selection window
        /// opens and then receives that family through SectionChangeSetMsg.
        /// </summary>
        private void SectionChangeRequest(SectionChangeRequestMsg obj)
        {
            Beam beam = TheStructure.Beams.First(i => i.Id == obj.Beams[0]);
            _winSvc.OpenSectionSelection();

            if (beam.Type == MemberType.BRACING)
            { Messenger.Default.Send(new SectionChangeSetMsg(obj, TheStructure.BracingSec)); }
            else if ((int)beam.Type == (int)MemberType.UPPER_CHORD)
            { Messenger.Default.Send(new SectionChangeSetMsg(obj, TheStructure.UpperSec)); }
            else { Messenger.Default.Send(new SectionChangeSetMsg(obj, TheStructure.LowerSec)); }
        }

        /// <summary>
        /// There are three scopes: every beam of the clicked beam's member type, every member type
        /// that shares the clicked beam's family name, or just the listed beams. Any failure shows
        /// Err_Section_Set, but the model is marked dirty and redrawn anyway.
        /// </summary>
        private void SectionChanged(SectionChangedMsg obj)
        {
            bool change = true;
            if (obj.AllMemberTypeBeams)
            {
                Beam beam = TheStructure.Beams.First(i => i.Id == obj.Beams[0]);
                change = TheStructure.SetSectionToBeams((MemberType)beam.Type, obj.SectionId);
            }
            else if (obj.AllSectionTypeBeams)
            {
                Beam beam = TheStructure.Beams.First(i => i.Id == obj.Beams[0]);
                string name = TheStructure.UpperSec.Name;

                if (beam.Type == MemberType.BRACING) { name = TheStructure.BracingSec.Name; }
                else if (beam.Type == MemberType.LOWER_CHORD) { name = TheStructure.LowerSec.Name; }

                // Example: if the upper and lower chords share the clicked family's name and the
                // bracing does not, only the two chord types are updated. A failed step stops the
                // later ones.
                if (TheStructure.UpperSec.Name.Equals(name))
                {
                    change = TheStructure.SetSectionToBeams(MemberType.UPPER_CHORD, obj.SectionId);
                }

                if (change && TheStructure.LowerSec.Name.Equals(name))
                {
                    change = TheStructure.SetSectionToBeams(MemberType.LOWER_CHORD, obj.SectionId);
                }

                if (change && TheStructure.BracingSec.Name.Equals(name))
                {
                    change = TheStructure.SetSectionToBeams(MemberType.BRACING, obj.SectionId);
                }
            }
            else { change = TheStructure.SetSectionToBeams(obj.Beams, obj.SectionId); }

            if (!change)
            {
                _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Section_Set"));
            }
            else
            {
                CheckModelSections(true);
                // Other views are told the three current families so their section lists match the
                // model.
                Messenger.Default.Send(new FamilySectionsUpdateMsg(TheStructure.UpperSec, TheStructure.LowerSec, TheStructure.BracingSec));
            }

            SetDirty(true);
            RaisePropertyChanged(() => TheStructure);
            Redraw(-1, -1, -1, false);
        }

        /// <summary>
        /// Dirty always becomes true. Results are kept unless clearResults is set; edits that could
        /// change the analysis pass true.
        /// </summary>
        private void SetDirty(bool clearResults = false)
        {
            TheStructure.State.Dirty = true;

            if (clearResults)
            {
                SetNotSolved();
            }
        }
        /// <summary>
        /// This drops stored results, empties the result lists and recomputes the weight, because
        /// section changes affect it even without a solve.
        /// </summary>
        private void SetNotSolved()
        {
            TheStructure.State.Solved = false;
            TheStructure.UpdateResults(null, false);
            ResetResultView(false);
            TheStructure.Weight = _resPresenter.CalculateWeigth(TheStructure);
        }
        #endregion

        #region Geometry and Template

        /// <summary>
        /// This is called with a node id from the canvas. LATERAL toggles that node's lateral
        /// restraint. NODAL_LOAD adds a concentrated load of the active load type.
        /// </summary>
        public void SetNode(CanvasActionModes mode, int Id)
        {
            Node node = TheStructure.Nodes.First(i => i.Id == Id);
            if (mode == CanvasActionModes.LATERAL)
            {
                node.SetLateralState(!node.IsLateral);
            }
            else if (mode == CanvasActionModes.NODAL_LOAD)
            {
                //If there is a load then nothing to do, user needs to click the load!
                if (node.CLoads.Count > 0 && TheStructure.CLoads.Any(i => i.NodeId == node.Id && i.Type == LoadType))
                { return; }

                // The new load uses the default value from ConPermanent or ConImposed, matching
                // the active type.
                double newVal = ConPermanent;
                if (LoadType == LoadTypes.IMPOSED) { newVal = ConImposed; }

                // Reset is true so ReadCLoads refreshes the list and the new row appears.
                CLoadUpdated(new CLoadUpdatedMsg(new CLoadControlModel(node.Id, newVal), LoadType), true);
            }
        }
        /// <summary>
        /// Databases changed underneath the model, so versions are restamped and results are
        /// dropped.
        /// </summary>
        public void DatabasesUpdated()
        {
            TheStructure.SetDbVersions(_secSvc.GetIDbVersion(), _secSvc.GetSteelDbVersion(), _secSvc.GetLDbVersion());
            RaisePropertyChanged(() => TheStructure);
            SetDirty(true);
        }

        /// <summary>
        /// The step is a relative index. "1" moves to the next template and "-1" to the previous
        /// one, with no wrap at either end. Any value whose size exceeds 1 jumps to the first or
        /// last template. Text that is not a number is ignored.
        /// </summary>
        private void ChangeTemplate(string step)
        {
            int value = 0;

            if (!int.TryParse(step, out value)) { return; }
            if (Math.Abs(value) > 1)
            {
                if (value < 0) { ActiveTemplate = Templates.First(); }
                else { ActiveTemplate = Templates.Last(); }

                return;
            }

            int nPos = Templates.IndexOf(ActiveTemplate) + value;
            if (nPos < 0 || nPos >= Templates.Count) { return; }

            ActiveTemplate = Templates.ElementAt(nPos);
        }
        /// <summary>
        /// Rebuilds the structure for a template id. Only ids 0 through 7 are accepted, and nothing
        /// happens while Working. The geometry check starts true and is set false by any failed
        /// validation, but an invalid geometry is still built and shown whenever Create returns a
        /// structure.
        /// </summary>
        public void CreateTruss(int type, bool savePrevious = true, bool showPanelsChangeInfo = false)
        {
            if ((type < 0 || type > 7) || Working) { return; }

            TheStructure.State.GeomChk = true;
            SetWorking(true);

            // The panel count is validated against the template's panel step before dimensions are
            // checked, because the checks and the Create call read it.
            TheStructure.ValidatePanels(ActiveTemplate.PanelsStep);

            // Expert mode checks against wider dimension limits. A failure only shows an error and
            // clears GeomChk.
            if (AdvancedMode)
            {
                if (!TheStructure.ValidateAdvanceDimensions())
                {
                    TheStructure.State.GeomChk = false;
                    _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Dimensions"));
                }
            }
            else
            {
                if (!TheStructure.ValidateNormalDimensions())
                {
                    TheStructure.State.GeomChk = false;
                    _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Dimensions"));
                }
            }

            // Outer and inner panel lengths are recomputed for this template first, because Create
            // receives the internal panel lengths as they are. Height, length and D are converted
            // with E2I.
            TheStructure.AdjustOuterPanelsLength((Templates_Enum)type);
            TheStructure.AdjustPanelLength((Templates_Enum)type);
            Structure structure = _constructor.Create((Templates_Enum)type,
                TheStructure.Panels, Units.E2I(U_Length, TheStructure.Height),
                Units.E2I(U_Length, TheStructure.Length), TheStructure.InternalPanelLength, TheStructure.InternalOuterPanelsLength,
                Units.E2I(U_Length, TheStructure.D), TheStructure.Inverted, TheStructure.RestrainMidspan);

            // The message list is cleared before new topology messages are added.
            UpdateMsgList(MsgType.Info, string.Empty, true);
            // The message text depends on IsGeomOk: a null structure with acceptable geometry
            // reports Err_Topology. Only a null structure stops here.
            if (structure == null || !_constructor.IsGeomOk())
            {
                TheStructure.State.GeomChk = false;
                SetWorking(false);
                UpdateMsgList(MsgType.Info, _resSvc.GetUIString(_constructor.IsGeomOk() ? "Err_Topology" : "Err_Topology_Invalid"), false);
                if (structure == null) { return; }
            }

            // Data from the structure being replaced, such as settings and loads, is carried into
            // the new one before the swap.
            if (savePrevious) { structure.CopyPreviousData(TheStructure, true); }

            // The handlers are detached from the outgoing instance so its later changes cannot
            // trigger a rebuild of the new truss.
            m_TheStructure.PropertyChanged -= TheStructure_PropertyChanged;
            m_TheStructure.SteelMaterial.PropertyChanged -= SteelMaterial_PropertyChanged;

            // The assignment goes through the property so bindings see the new structure, and the
            // handlers are then attached to that clone.
            TheStructure = structure.Clone() as Structure;
            TheStructure.PropertyChanged += TheStructure_PropertyChanged;
            TheStructure.SteelMaterial.PropertyChanged += SteelMaterial_PropertyChanged;

            TheStructure.SetDbVersions(_secSvc.GetIDbVersion(),
                _secSvc.GetSteelDbVersion(), _secSvc.GetLDbVersion());

            // The height-to-length ratio can only be checked on the built structure, and a failure
            // is reported but does not stop the build.
            if (!TheStructure.ValidateHeightLengthRatio())
            {
                TheStructure.State.GeomChk = false;
                UpdateMsgList(MsgType.Info, _resSvc.GetUIString("Err_Topology_HLRatio"), false);
            }

            // Distributed loads are rebuilt for the new chord nodes, and concentrated loads get
            // positions for the new geometry.
            InitDLoads();
            ReAssignCLoads();
            // This must come before the Redraw below, because Redraw does nothing while Working.
            SetWorking(false);

            RaisePropertyChanged(() => TheStructure);
            Redraw(-1, -1, -1, true);

            if (showPanelsChangeInfo)
            {
                _winSvc.ShowInfoWindow(string.Format(_resSvc.GetUIString("Warn_Reset"), _resSvc.GetUIString("Panels").ToLower()));
            }
        }

        /// <summary>
        /// The argument is parsed with int.Parse, so text that is not a number throws. SET_ALL and
        /// SET_NONE change every node at once. The other two switch the canvas into or out of node
        /// picking; SetNode handles the LATERAL mode.
        /// </summary>
        private void SetLateral(string obj)
        {
            LateralMode set = (LateralMode)int.Parse(obj);
            switch (set)
            {
                case LateralMode.SET_ALL:
                case LateralMode.SET_NONE:
                    {
                        TheStructure.SetAllNodesLateral(set == LateralMode.SET_ALL);
                        RaisePropertyChanged(() => TheStructure);
                        SetDirty(true);
                        Redraw(-1, -1, -1, false);
                        break;
                    }
                case LateralMode.SELECT_NODE:
                    Messenger.Default.Send(new CanvasModeMsg(CanvasActionModes.LATERAL));
                    break;
                case LateralMode.NO_ACTION:
                    Messenger.Default.Send(new CanvasModeMsg(CanvasActionModes.NONE));
                    break;
                default: return;
            }
        }
        #endregion

        #region Sections
        /// <summary>
        /// A clean model passes without checks. Otherwise every family must pass
        /// CheckModelSections, and outside expert mode the geometry check must also have passed.
        /// </summary>
        public bool IsTopologyValid()
        {
            if (!TheStructure.State.Dirty)                  //Topology unchanged
            { return true; }

            // Despite the member type argument, all=true checks every family.
            if (!CheckModelSections(true, MemberType.UPPER_CHORD)) //Sections unchanged
            { return false; }

            if (AdvancedMode) { return true; }              //Advanced mode do not care about the rest

            if (!TheStructure.State.GeomChk)                //Not saved, invalid geometry
            {
                _winSvc.ShowWarningWindow(_resSvc.GetUIString("Err_Topology_Invalid"));
                return false;
            }

            return true;                                    //Valid
        }

        /// <summary>
        /// Returns false if a family has no sections, if a beam's section is missing from its
        /// family, or, outside expert mode, if the axis compatibility check fails. The geometric
        /// compatibility check runs asynchronously and only writes messages and GeomChk.
        /// </summary>
        private bool CheckModelSections(bool all, MemberType type = MemberType.UPPER_CHORD, bool checkGeom = true)
        {
            // The non-short-circuit | still clears the list when either flag is set.
            if (checkGeom | all) { UpdateMsgList(MsgType.Info, string.Empty, true); }

            bool errors = false;
            if (all || type == MemberType.UPPER_CHORD)
            {
                if (TheStructure.UpperSec.Sections == null || TheStructure.UpperSec.Sections.Count == 0)
                {
                    errors = true;
                    _winSvc.ShowWarningWindow(string.Format("{0}: {1}", _resSvc.GetUIString("UpperChord"), _resSvc.GetUIString("Err_No_Sections")));
                    UpdateMsgList(MsgType.Info, string.Format("{0}: {1}", _resSvc.GetUIString("UpperChord"), _resSvc.GetUIString("Err_No_Sections")), false);
                }
            }

            if (all || type == MemberType.BRACING)
            {
                if (TheStructure.BracingSec.Sections == null || TheStructure.BracingSec.Sections.Count == 0)
                {
                    // Only the first empty family opens a warning window, but every empty family
                    // is written to the message list.
                    if (!errors)
                    {
                        errors = true;
                        _winSvc.ShowWarningWindow(string.Format("{0}: {1}", _resSvc.GetUIString("Bracings"), _resSvc.GetUIString("Err_No_Sections")));
                    }
                    UpdateMsgList(MsgType.Info, string.Format("{0}: {1}", _resSvc.GetUIString("Bracings"), _resSvc.GetUIString("Err_No_Sections")), false);
                }
            }

            if (all || type == MemberType.LOWER_CHORD)
            {
                if (TheStructure.LowerSec.Sections == null || TheStructure.LowerSec.Sections.Count == 0)
                {
                    if (!errors)
                    {
                        errors = true;
                        _winSvc.ShowWarningWindow(string.Format("{0}: {1}", _resSvc.GetUIString("LowerChord"), _resSvc.GetUIString("Err_No_Sections")));
                    }
                    UpdateMsgList(MsgType.Info, string.Format("{0}: {1}", _resSvc.GetUIString("LowerChord"), _resSvc.GetUIString("Err_No_Sections")), false);
                }
            }

            // This maps each invalid section name to a tuple, and the tuple's text part goes into
            // the message. Any entry makes the method return false before the async geometry check
            // is started.
            Dictionary<string, Tuple<int, string>> invalid = TheStructure.ValidateSections(all, type);
            if (invalid.Any())
            {
                foreach (KeyValuePair<string, Tuple<int, string>> item in invalid)
                {
                    UpdateMsgList(MsgType.Info, string.Format(_resSvc.GetUIString("Err_Section_Available"), item.Key, item.Value.Item2), false);
                }

                return false;
            }

            if (checkGeom)
            {   //Update Message List with solution check info
                Task.Run(() => { return _solveSvc.CheckGeomCompatibility(TheStructure); }).ContinueWith(t =>
                {
                    // The continuation runs on the UI context. A failed check names the two
                    // clashing sections. A passed check sets GeomChk back to true only if the
                    // template geometry and the height-to-length ratio are also valid.
                    if (t.Result != null && !t.Result.GeometricChk) //Found a plausible error
                    {
                        Beam beam = TheStructure.GetBeam(t.Result.Beam1Id);
                        Beam s2 = TheStructure.GetBeam(t.Result.Beam2Id);
                        if (beam != null && s2 != null && beam.Section != null && s2.Section != null)
                        {
                            UpdateMsgList(MsgType.Info, string.Format("{0}: {1} - {2}", _resSvc.GetUIString("Err_GeometryChk"), beam.Section.Name, s2.Section.Name));
                        }
                    }
                    else if (t.Result != null && _constructor.IsGeomOk() && TheStructure.ValidateHeightLengthRatio()) { TheStructure.State.GeomChk = true; }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }

            // Expert mode skips the axis check, and an empty family does not make the result false
            // there.
            if (AdvancedMode) { return true; }

            if (!TheStructure.CheckAxisCompatibility())
            {
                UpdateMsgList(MsgType.Info, _resSvc.GetUIString("Err_Geom_Weak_Axis"));
                return false;
            }

            return !errors;
        }
        #endregion

        #region Loads

        /// <summary>
        /// Finds the upper chord's start, end and middle nodes, creates the four default area loads
        /// on a fresh structure or rebuilds existing ones on the new geometry, and copies their
        /// values into the backing fields.
        /// </summary>
        private void InitDLoads()
        {
            DLoadCreator creator = new DLoadCreator(TheStructure.InternalHeigth, TheStructure.InternalLength);
            Node start = null;
            Node end = null;
            Node load = null;

            foreach (Beam beam in TheStructure.Beams.Where(i => i.Type == MemberType.UPPER_CHORD))    //Not using CLoads for DLoads
            {
                Node node = TheStructure.GetNode(beam.Start);
                if (node.Type == PointTypes.CHORD_START) { start = node.Clone() as Node; }
                if (node.Type == PointTypes.CHORD_MIDDLE) { load = node.Clone() as Node; }

                node = TheStructure.GetNode(beam.End);
                if (node.Type == PointTypes.CHORD_END) { end = node.Clone() as Node; }

                // The scan stops once both chord ends are found. A middle node is kept only if it
                // was met earlier.
                if (start != null && end != null) { break; }
            }

            if (!TheStructure.DLoads.Any())
            {
                TheStructure.AddDLoad(creator.addDLoadToChord(LoadTypes.PERMANENT, Defaults.DEF_PERMANENT, start, end, load));
                TheStructure.AddDLoad(creator.addDLoadToChord(LoadTypes.IMPOSED, Defaults.DEF_IMPOSED, start, end, load));
                TheStructure.AddDLoad(creator.addDLoadToChord(LoadTypes.SNOW, Defaults.DEF_SNOW, start, end, load));
                TheStructure.AddDLoad(creator.addDLoadToChord(LoadTypes.WIND, Defaults.DEF_WIND, start, end, load));
            }
            else
            {
                // Each rebuilt load keeps its type, its value and its Id, so references by Id stay
                // valid after a geometry change.
                for (int i = 0; i < TheStructure.DLoads.Count; i++)
                {
                    int Id = TheStructure.DLoads[i].Id;
                    DLoad newLoad = creator.addDLoadToChord(TheStructure.DLoads[i].Type, TheStructure.DLoads[i].Load, start, end, load);
                    TheStructure.DLoads[i] = newLoad.Clone() as DLoad;
                    TheStructure.DLoads[i].Id = Id;
                }
            }

            // First requires exactly this set of four load types to exist. The fields are written
            // directly, so no setter re-clamps or re-applies the values.
            m_Permanent = TheStructure.DLoads.First(i => i.Type == LoadTypes.PERMANENT).Load;
            m_Imposed = TheStructure.DLoads.First(i => i.Type == LoadTypes.IMPOSED).Load;
            m_Snow = TheStructure.DLoads.First(i => i.Type == LoadTypes.SNOW).Load;
            m_Wind = TheStructure.DLoads.First(i => i.Type == LoadTypes.WIND).Load;

            RaisePropertyChanged(() => Permanent);
            RaisePropertyChanged(() => Imposed);
            RaisePropertyChanged(() => Snow);
            RaisePropertyChanged(() => Wind);
        }

        /// <summary>
        /// A missing load of that type is ignored. The creator is called with zero offsets after
        /// the value is written, and the model is then dirtied and redrawn.
        /// </summary>
        private void UpdateDLoad(LoadTypes LoadType, double value)
        {
            DLoad load = TheStructure.DLoads.FirstOrDefault(i => i.Type == LoadType);
            if (load == null) { return; }

            DLoadCreator creator = new DLoadCreator(TheStructure.InternalHeigth, TheStructure.InternalLength);
            load.Load = value;
            creator.MoveDLoad(load, 0, 0);
            SetDirty(true);
            Redraw(-1, -1, -1, false);
        }

        /// <summary>
        /// Rebuilds one or both row lists with one row per node, in display units. Replacing the
        /// list instead of clearing it, and then raising the property, makes the bound grids
        /// reload.
        /// </summary>
        private void ReadCLoads(bool all, LoadTypes loadType = LoadTypes.PERMANENT)
        {
            bool changePermanent = all || loadType == LoadTypes.PERMANENT;
            bool changeImposed = all || loadType == LoadTypes.IMPOSED;

            if (changePermanent) { PermanentCLoads = new List<CLoadControlModel>(); }
            if (changeImposed) { ImposedCLoads = new List<CLoadControlModel>(); }

            string RowTitle = _resSvc.GetUIString("LowerChord");
            foreach (Node node in TheStructure.Nodes)
            {
                if (changePermanent)
                {
                    CLoad pLoad = TheStructure.CLoads.FirstOrDefault(i => i.NodeId == node.Id && i.Type == LoadTypes.PERMANENT);
                    PermanentCLoads.Add(new CLoadControlModel(node.Id, pLoad == null ? 0 : Units.GetAccDouble(U_Force, Units.I2E(U_Force, pLoad.Load)), RowTitle));
                }

                if (changeImposed)
                {
                    CLoad iLoad = TheStructure.CLoads.FirstOrDefault(i => i.NodeId == node.Id && i.Type == LoadTypes.IMPOSED);
                    ImposedCLoads.Add(new CLoadControlModel(node.Id, iLoad == null ? 0 : Units.GetAccDouble(U_Force, Units.I2E(U_Force, iLoad.Load)), RowTitle));
                }

                // The title switches after the CHORD_END node has been added, so that node and
                // every node before it carry the lower chord title and later nodes carry the upper
                // chord title.
                if(node.Type == PointTypes.CHORD_END) { RowTitle = _resSvc.GetUIString("UpperChord"); }
            }

            if (changePermanent) { RaisePropertyChanged(() => PermanentCLoads); }
            if (changeImposed) { RaisePropertyChanged(() => ImposedCLoads); }
            // The load type argument, PERMANENT when defaulted, becomes the active LoadType in
            // Redraw.
            Redraw(-1, (int)loadType, -1, false);
        }
        /// <summary>
        /// A value of 0 removes every load of that type. Any other value adds a load to each node
        /// that lacks one, and existing loads keep their values. Dirty is set only if something
        /// changed, but the rows are always refreshed.
        /// </summary>
        private void SetCLoads(LoadTypes loadType, double value)
        {
            bool changed = false;
            if (value == 0)
            {
                CLoad[] loads = TheStructure.CLoads.Where(i => i.Type == loadType).ToArray();
                changed = loads.Length > 0;
                foreach (CLoad load in loads) { TheStructure.DeleteCLoad(load); }
            }
            else
            {
                DLoadCreator creator = new DLoadCreator(TheStructure.InternalHeigth, TheStructure.InternalLength);
                foreach (Node node in TheStructure.Nodes)
                {
                    if (TheStructure.CLoads.FirstOrDefault(i => i.NodeId == node.Id && i.Type == loadType) == null)
                    {
                        changed = true;
                        TheStructure.AddLoadToNode(node.Id, creator.CreateCLoad(TheStructure.GetNode(node.Id), loadType, Units.E2I(U_Force, value)));
                    }
                }
            }

            if (changed) { SetDirty(true); }
            ReadCLoads(false, loadType);
        }


        /// <summary>
        /// CopyPreviousData keeps the loads but not their drawn positions, so each load's start and
        /// end are recomputed from its node on the new geometry.
        /// </summary>
        private void ReAssignCLoads()  //When creating a new truss loads are lost
        {   //Reassign loads
            DLoadCreator creator = new DLoadCreator(TheStructure.InternalHeigth, TheStructure.InternalLength);
            foreach (CLoad load in TheStructure.CLoads)
            {
                CLoad newLoad = creator.CreateCLoad(TheStructure.GetNode(load.NodeId), load.Type, load.Load);
                load.Start = newLoad.Start;
                load.End = newLoad.End;
            }

            ReadCLoads(true);
        }

        /// <summary>
        /// Outside expert mode the value is clamped first. A node without a load of this type gets
        /// a new load. An existing load takes the new value and is deleted when the value is 0.
        /// </summary>
        private void CLoadUpdated(CLoadUpdatedMsg obj, bool Reset = false)
        {
            CLoad load = TheStructure.CLoads.FirstOrDefault(i => i.NodeId == obj.Load.Node && i.Type == obj.Type);
            bool limitCorrection = false;

            if (!AdvancedMode)
            {
                limitCorrection = !ValueChecker.IsConLoadInBounds(obj.Load.Value);
                if (limitCorrection)
                {
                    obj.Load.Value = ValueChecker.SetConLoadInBounds(obj.Load.Value);
                }
            }

            if (load == null)
            {
                DLoadCreator creator = new DLoadCreator(TheStructure.InternalHeigth, TheStructure.InternalLength);
                TheStructure.AddLoadToNode(obj.Load.Node, creator.CreateCLoad(TheStructure.GetNode(obj.Load.Node), obj.Type,
                    Units.E2I(U_Force, obj.Load.Value)));
            }
            else
            {
                load.Load = Units.E2I(U_Force, obj.Load.Value);
                if (obj.Load.Value == 0) { TheStructure.DeleteCLoad(load); }
            }

            SetDirty(true);
            Redraw(-1, -1, -1, false);

            // The rows are reloaded when the clamp changed the value or the caller asked for it,
            // so the grid shows what was actually stored.
            if (limitCorrection || Reset)
            {
                ReadCLoads(false, obj.Type);
            }
        }
        /// <summary>
        /// Only permanent and imposed loads can be placed on nodes, so only these put the canvas
        /// into node-picking mode, and only when the message allows selection.
        /// </summary>
        public void SetActiveLoad(SetActiveLoadSMsg obj)
        {
            LoadType = (LoadTypes)obj.Type;
            Redraw(-1, -1, -1, false);

            if (obj.CanSelect && (LoadType == LoadTypes.PERMANENT || LoadType == LoadTypes.IMPOSED))
            {
                Messenger.Default.Send(new CanvasModeMsg(CanvasActionModes.NODAL_LOAD, LoadType));
            }
        }
        #endregion

        #region Solve
        /// <summary>
        /// The argument is parsed as a SolveMode. Any mode other than VERIFY opens the optimizer
        /// dialog, whose choice replaces it, and a negative choice cancels. The solver runs on a
        /// background task and its results are applied on the UI context.
        /// </summary>
        private void Solve(string obj)
        {
            UpdateMsgList(MsgType.Info, string.Empty, true);

            SolveMode mode = (SolveMode)int.Parse(obj);
            if (mode != SolveMode.VERIFY)
            {
                int idx = _winSvc.OpenOptimizerMode();
                if (idx < 0) { return; }
                mode = (SolveMode)idx;
            }

            SetWorking(true);

            // Run and GetResults stay together in one task so the results read belong to this run.
            Task.Run(() => {
                _solveSvc.Run(TheStructure, mode);
                return _solveSvc.GetResults();
            })
            .ContinueWith((t) =>
            {
                // The continuation runs on the captured UI context, so setting results, messages
                // and bound properties here is done on the UI thread.
                TheStructure.UpdateResults(t.Result, true);
                TheStructure.State.Optimized = mode != SolveMode.VERIFY;
                TheStructure.State.AdvancedOpt = mode == SolveMode.OPTIMIZE_ADVANCE;
                RaisePropertyChanged(() => TheStructure);
                UpdateMsgList(TP_Common.Enums.AppTypes.MsgType.Info, string.Empty, true);

                // A missing optimizer section and a solver error show different windows. In both
                // cases processing continues, so the geometry check and result view below still
                // run.
                if (t.Result.ErrorCode == SolverError.OPTIMIZER_NO_MORE_SECTIONS)
                {
                    SetWorking(false);
                    _winSvc.ShowWarningWindow(_resSvc.GetUIString("Solution_Not_Found"));
                }
                else if (t.Result.ErrorCode != SolverError.NO_ERROR)
                {
                    SetWorking(false);
                    if (_settSvc.IsDebugMode())
                    {
                        _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Solver"), "", "Solver returned:" + t.Result.ErrorCode);
                    }
                    else
                    {
                        _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Solver"));
                    }
                }

                //At the end of the solution process: update message list with solution check info
                SectionCompatibility compat = _solveSvc.CheckGeomCompatibility(TheStructure);
                // Unlike CheckModelSections, this check runs synchronously, and a failure clears
                // GeomChk, which disables the report command.
                if (compat != null && !compat.GeometricChk)
                {
                    TheStructure.State.GeomChk = false;
                    Beam beam = TheStructure.GetBeam(compat.Beam1Id);
                    Beam s2 = TheStructure.GetBeam(compat.Beam2Id);
                    if (beam != null && s2 != null && beam.Section != null && s2.Section != null)
                    {
                        UpdateMsgList(MsgType.Info, string.Format("{0}: {1} - {2}", _resSvc.GetUIString("Err_GeometryChk"), beam.Section.Name, s2.Section.Name));
                    }
                }

                SetWorking(false);
                // The result categories are loaded, and the last one is selected, which cascades
                // into the views and a redraw.
                ResetResultView(true);

                // When the results set RatioG1, the message list is replaced by the failure
                // message.
                if (t.Result.RatioG1)
                {
                    _winSvc.ShowWarningWindow(_resSvc.GetUIString("Solution_Failed"));
                    UpdateMsgList(MsgType.Info, _resSvc.GetUIString("Solution_Failed"), true);
                }

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// This handler is raised from the solver's background task. The message is marshalled to
        /// the UI thread, and any exception from marshalling is swallowed.
        /// </summary>
        private void _solveSvc_SolveStepChanged(object sender, string stepInfo)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    UpdateMsgList(MsgType.Solver, stepInfo);
                });
            }
            catch { }
        }
        /// <summary>
        /// The weight is always recomputed. Without results, the selections and lists are nulled.
        /// With results, the categories are reloaded, and selecting the last one loads its views
        /// through the setters.
        /// </summary>
        private void ResetResultView(bool hasResults)
        {
            TheStructure.Weight = _resPresenter.CalculateWeigth(TheStructure);

            if (!hasResults)
            {
                ActiveResCategory = null;
                ActiveResView = null;
                ResultsCategories = null;
                RaisePropertyChanged(() => ResultsCategories);
                ResCategoryViews = null;
                RaisePropertyChanged(() => ResCategoryViews);
                ResultsType = ResultTypes.All;
            }
            else
            {
                ResultsType = ResultTypes.All;
                ResultsCategories = new ObservableCollection<UIResultListItem>(_resPresenter.GetResultCategories());
                RaisePropertyChanged(() => ResultsCategories);
                ActiveResCategory = ResultsCategories.Last();
            }
        }

        /// <summary>
        /// The view list depends on the category, the by-load switch and the solved combinations.
        /// First requires the presenter to return at least one view, and selecting it loads that
        /// view's rows.
        /// </summary>
        private void LoadViewsList()
        {
            List<UIResultListItem> views = _resPresenter.GetCategoryViews(m_ActiveResCategory, m_ByLoad,
               TheStructure.Results != null ? (TheStructure.Results as TP_Models.Results.SolveResults).Combinations : null);

            ResCategoryViews = new ObservableCollection<UIResultListItem>(views);
            RaisePropertyChanged(() => ResCategoryViews);

            ActiveResView = ResCategoryViews.First();
        }
        /// <summary>
        /// Category types 0 to 3 select deflections, reactions, axials and SLS results, and any
        /// other type selects ULS. Each list is replaced, never edited, and then raised. When the
        /// presenter returns null, the replacement is an empty collection.
        /// </summary>
        private void LoadViewResults()
        {
            if (m_ActiveResView == null) { return; }

            if (m_ActiveResCategory.Type == 0)  //Deflections
            {
                Deflections = new ObservableCollection<UIDeflectionResItem>();
                List<UIDeflectionResItem> items = _resPresenter.GetDeflectionResults(TheStructure.Results, m_ActiveResView);

                if (items != null) { Deflections = new ObservableCollection<UIDeflectionResItem>(items); }
                RaisePropertyChanged(() => Deflections);
            }
            else if (m_ActiveResCategory.Type == 1)  //Reactions
            {
                Reactions = new ObservableCollection<UIReactionResItem>();
                List<UIReactionResItem> items = _resPresenter.GetReactionResults(TheStructure.Results, m_ActiveResView);

                if (items != null) { Reactions = new ObservableCollection<UIReactionResItem>(items); }
                RaisePropertyChanged(() => Reactions);
            }
            else if (m_ActiveResCategory.Type == 2)  //Axials
            {
                AxialForces = new ObservableCollection<UIAxialResItem>();
                List<UIAxialResItem> items = _resPresenter.GetAxialsResults(TheStructure.Beams, TheStructure.Results, m_ActiveResView);

                if (items != null) { AxialForces = new ObservableCollection<UIAxialResItem>(items); }
                RaisePropertyChanged(() => AxialForces);
            }
            else if (m_ActiveResCategory.Type == 3)  //SLS
            {
                SLSResults = new ObservableCollection<UISLSResItem>();
                List<UISLSResItem> items = _resPresenter.GetSLSResults(TheStructure.Results, TheStructure.InternalLength, TheStructure.N1, TheStructure.N2);

                if (items != null) { SLSResults = new ObservableCollection<UISLSResItem>(items); }
                RaisePropertyChanged(() => SLSResults);
            }
            else                                    //ULS
            {
                ULSResults = new ObservableCollection<UIULSResItem>();
                List<UIULSResItem> items = _resPresenter.GetULSResults(TheStructure.Beams, TheStructure.Results, m_ActiveResView);

                if (items != null) { ULSResults = new ObservableCollection<UIULSResItem>(items); }
                RaisePropertyChanged(() => ULSResults);
            }

            // The canvas is redrawn for this category so the drawing matches the rows shown.
            Redraw(-1, -1, m_ActiveResCategory.Type, false);
        }
        /// <summary>
        /// Asks for the report level and format, draws and exports the structure image and, for
        /// detailed reports, the two axial result images. The report is then built on a background
        /// task, and the by-load setting and canvas are restored.
        /// </summary>
        public async void CreateReport()
        {
            #region Window Settings
            Tuple<int, bool> repoState = _winSvc.OpenReportLvl();
            if (repoState.Item1 < 0) { return; }
            ReportType repoType = (ReportType)repoState.Item1;

            #endregion
            SetWorking(true);

            bool isByload = _resPresenter.GetByLoad();
            // Images are drawn per combination, so the by-load view is switched off and restored
            // at the end.
            _resPresenter.SetByLoad(false);

            #region Generate images
            _drawSvc.Draw(TheStructure, new RedrawMsg(true) { RenderMode = RenderType.STRUCTURE, DrawNodes = true });
            // Each export waits 200 ms after drawing so the canvas can render before it is
            // captured.
            await Task.Run(() => { System.Threading.Thread.Sleep(200); return true; });
            bool export = _drawSvc.ExportCanvasAsImage(System.IO.Path.Combine(_filesSvc.GetTemplFolderPath(), Defaults.IMG_STRUCTURE_NAME));

            if (repoType == ReportType.Detailed)
            {
                _drawSvc.Draw(TheStructure, new RedrawMsg(true) { RenderMode = RenderType.RESULTS, DrawNodes = true, ResultsMode = ResultTypes.AxialForces, ResultType = 1 });
                await Task.Run(() => { System.Threading.Thread.Sleep(200); return true; });
                export = export && _drawSvc.ExportCanvasAsImage(System.IO.Path.Combine(_filesSvc.GetTemplFolderPath(), Defaults.IMG_AXIAL_MAX_NAME));

                _drawSvc.Draw(TheStructure, new RedrawMsg(true) { RenderMode = RenderType.RESULTS, DrawNodes = true, ResultsMode = ResultTypes.AxialForces, ResultType = 2 });
                await Task.Run(() => { System.Threading.Thread.Sleep(200); return true; });
                export = export && _drawSvc.ExportCanvasAsImage(System.IO.Path.Combine(_filesSvc.GetTemplFolderPath(), Defaults.IMG_AXIAL_MIN_NAME));
            }
            #endregion

            // The Word or PDF implementation is taken from the container by key, based on the
            // dialog's second value.
            _repoSvc = SimpleIoc.Default.GetInstance<IReportsService>(repoState.Item2 ? Defaults.WORD_TYPE : Defaults.PDF_TYPE);

            #region Create Report
            // The solve mode comes from the stored flags: VERIFY unless optimized, then advanced
            // or normal. The report gets current database versions.
            if (!await Task.Run(()=> 
            {
                SolveMode solMode = SolveMode.VERIFY;
                if (TheStructure.State.Optimized) { solMode = TheStructure.State.AdvancedOpt ? SolveMode.OPTIMIZE_ADVANCE : SolveMode.OPTIMIZE_NORMAL; }

                TheStructure.SetDbVersions(_secSvc.GetIDbVersion(), _secSvc.GetSteelDbVersion(), _secSvc.GetLDbVersion());
                return _repoSvc.CreateReport(repoType, TheStructure, solMode, _settSvc.GetAppVersion(), true);
            }))
            {
                SetWorking(false);
                _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_CreateReport"));
            }
            #endregion

            // By-load is restored and the canvas is redrawn for the active category, so a result
            // category must be selected.
            _resPresenter.SetByLoad(isByload);
            SetWorking(false);
            Redraw(-1, -1, m_ActiveResCategory.Type, false);
        }

        #endregion

        #region Draw
        /// <summary>
        /// Each argument can be -1 to keep the current state. activeTab picks the render mode: 1
        /// for loads, 2 for results, anything else for the structure. selectedLoad sets LoadType,
        /// and selectedResult sets the result mode. reset is passed on to the draw service.
        /// </summary>
        public void Redraw(int activeTab, int selectedLoad, int selectedResult, bool reset)
        {
            // No drawing happens while Working, which is why long operations clear the flag before
            // their final Redraw.
            if (Working) { return; }

            if (activeTab >= 0)
            {
                switch (activeTab)
                {
                    case 1:
                        RenderType = RenderType.LOADS;
                        IsColorResAvailable = false;
                        break;
                    case 2:
                        RenderType = RenderType.RESULTS;
                        // On the results tab of a solved model with no result given, all results
                        // are drawn, and the active category and view are then required.
                        if (selectedResult < 0 && TheStructure.State.Solved) { selectedResult = (int)ResultTypes.All; }
                        break;
                    default:
                        RenderType = RenderType.STRUCTURE;
                        IsColorResAvailable = false;
                        break;
                }

                // Changing tabs cancels any node-picking mode.
                Messenger.Default.Send(new CanvasModeMsg(CanvasActionModes.NONE));
            }
            if (selectedLoad >= 0) { LoadType = (LoadTypes)selectedLoad; }
            RedrawMsg msg;

            // Result drawing also sends the active view's combination id and type, so
            // m_ActiveResCategory and m_ActiveResView must both be set on this path.
            if (selectedResult >= 0)
            {
                IsColorResAvailable = false;
                ResultsType = (ResultTypes)selectedResult;
                // Color-coded values are offered only for the category of type 2.
                if (m_ActiveResCategory.Type == 2) { IsColorResAvailable = true; }

                msg = new RedrawMsg(reset)
                {
                    RenderMode = RenderType,
                    LoadsMode = LoadType,
                    ResultsMode = ResultsType,
                    ResByLoad = _resPresenter.GetByLoad(),
                    ResCombinationId = m_ActiveResView.Id,
                    ResultType = m_ActiveResView.Type,
                    DrawBeams = DrawBeams,
                    DrawNodes = DrawNodes,
                    DrawSections = DrawSections,
                    DrawColorRes = DrawColorRes
                };
            }
            else
            {
                msg = new RedrawMsg(reset)
                {
                    RenderMode = RenderType,
                    LoadsMode = LoadType,
                    ResultsMode = ResultsType,
                    DrawBeams = DrawBeams,
                    DrawNodes = DrawNodes,
                    DrawSections = DrawSections,
                    DrawColorRes = DrawColorRes
                };
            }

            RaisePropertyChanged(() => IsColorResAvailable);
            _drawSvc.Draw(TheStructure, msg);
        }
        /// <summary>
        /// The argument is a DrawElement number. Each known element toggles its visibility, which
        /// also redraws. Any other number, or text that is not a number, forces a full redraw with
        /// reset.
        /// </summary>
        public void SetDrawStatus(string DrawElementType)
        {
            int Id = -1;
            if (!int.TryParse(DrawElementType, out Id)) { return; }
            switch ((DrawElement)Id)
            {
                case DrawElement.BEAM:
                    {
                        DrawBeams = !DrawBeams;
                        break;
                    }
                case DrawElement.NODE:
                    {
                        DrawNodes = !DrawNodes;
                        break;
                    }
                case DrawElement.SECTION:
                    {
                        DrawSections = !DrawSections;
                        break;
                    }
                case DrawElement.COLOR_VALUES:
                    {
                        DrawColorRes = !DrawColorRes;
                        break;
                    }
                default:
                    {
                        Redraw(-1, -1, -1, true);
                        break;
                    }
            }
        }
        #endregion
    }
}
