/*
 * Code-behind for the main window, which sets the culture, language resources, localized
 * result-grid headers, unit-dependent input masks and the recent-files menu. Messenger
 * registrations re-run the unit, recent-file and language updates and switch the canvas mode when
 * other parts of the program send messages. Canvas mouse handlers share StartX, StartY and
 * isInCanvas to pan the drawing through the draw service, or, in an action mode, hit-test node
 * ellipses and hand the node id to the view model. Tab changes away from tab 0 are refused while
 * the topology is invalid, and closing waits for the view model's save prompt.
 */
#region Using Directives

using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Infragistics.Controls.Menus;
using Infragistics.Windows.Controls;
using MathLib.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using static TP_Common.Enums.AppTypes;
using TP_Common.Tools;
using TP_Models.Messages;
using TP_Services.Files;
using TP_Services.UI;
using TrussesPlus.UIServices;
using TrussesPlus.ViewModel;
using TrussesPlus.Windows.Settings;

#endregion


namespace TrussesPlus
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Read from the DataContext that the XAML sets, so it is only available after
        /// InitializeComponent.
        /// </summary>
        private MainViewModel _vm;
        /// <summary>
        /// True from a left press that did not pick a node until release or leave; mouse moves pan
        /// only while it is set.
        /// </summary>
        private Boolean isInCanvas = false;
        /// <summary>
        /// Last pointer position in canvas coordinates, moved forward on each pan step so Translate
        /// always receives the increment since the previous event.
        /// </summary>
        private double StartX = 0.0d;
        private double StartY = 0.0d;
        /// <summary>
        /// Filled by MyHitTestResult during one hit test and cleared before each test.
        /// </summary>
        List<HitTestResult> _hitResultsList;
        /// <summary>
        /// NONE means a left press pans; any other mode makes a press try to pick a node first.
        /// </summary>
        private CanvasActionModes _ActionMode = CanvasActionModes.NONE;
        /// <summary>
        /// Assigned only in mainCanvas_Loaded; the pan handler uses it.
        /// </summary>
        private IDrawService _drawer;
        /// <summary>
        /// Index of the last accepted tab, compared in the selection handler to ignore the event
        /// raised when the selection is forced back.
        /// </summary>
        private int _ActiveTab;
        /// <summary>
        /// Set on the first close request so that the second Close call made after a save answer of
        /// 1 passes straight through.
        /// </summary>
        private bool _asked = false;

        /// <summary>
        /// The language dictionary and culture are set before InitializeComponent so the XAML
        /// resolves its resources against them.
        /// </summary>
        public MainWindow() : base()
        {
            this.Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            InitializeCultures();

            InitializeComponent();
            _vm = this.DataContext as MainViewModel;

            _vm.MessagesUpdated += _vm_MessagesUpdated;
            ReadUnits();

            _hitResultsList = new List<HitTestResult>();
            // Headers below join a localized name with a fixed unit suffix; if
            // GetUIString("WValue") returned "w", the label would be "w(mm)". Field indexes are
            // column positions in each grid's first field layout.
            IResourcesService resourcer = SimpleIoc.Default.GetInstance<IResourcesService>();
            _ActiveTab = 0;
            //Fix deflection DataGrid UI string 
            deflectionsDG.FieldLayouts[0].Fields[1].Label = string.Format("{0}(mm)", resourcer.GetUIString("DXValue"));
            deflectionsDG.FieldLayouts[0].Fields[2].Label = string.Format("{0}(mm)", resourcer.GetUIString("WValue"));

            // Fix reactions Dta Grid
            reactionsDG.FieldLayouts[0].Fields[1].Label = string.Format("{0}(kN)", resourcer.GetUIString("RValue"));

            // Fix Axialsa DatraGrid
            axialsDG.FieldLayouts[0].Fields[2].Label = string.Format("{0}(kN)", resourcer.GetUIString("NValue"));

            // Fix SLS Results
            slsResDG.FieldLayouts[0].Fields[2].Label = string.Format("{0}(mm)", resourcer.GetUIString("WValue"));
            // Limit column header of the form name <= length/divisor, all three parts localized.
            slsResDG.FieldLayouts[0].Fields[3].Label = string.Format("{0} <= {1}/{2}", resourcer.GetUIString("WValue"), resourcer.GetUIString("LValue"), resourcer.GetUIString("N1"));
            slsResDG.FieldLayouts[0].Fields[4].Label = string.Format("{0}(mm)", resourcer.GetUIString("W3Value"));
            slsResDG.FieldLayouts[0].Fields[5].Label = string.Format("{0} <= {1}/{2}", resourcer.GetUIString("W3Value"), resourcer.GetUIString("LValue"), resourcer.GetUIString("N2"));

            //Fix Version label String
            FileVersionInfo ver = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            // Shows major.minor.build of the executing assembly's file version; the revision part
            // is dropped.
            lblAppVersion.Content = string.Format("v{0}.{1}.{2}", ver.FileMajorPart, ver.FileMinorPart, ver.FileBuildPart);

            //Fix Managment of recently open files
            UpdateRecentFiles();

            //Register to events for external action
            Messenger.Default.Register<UpdateRecentMsg>(this, obj => UpdateRecentFiles());
            // Each registration uses this window as recipient and repeats the matching constructor
            // step when the message arrives.
            Messenger.Default.Register<UnitsChangedMsg>(this, obj => ReadUnits());
            Messenger.Default.Register<CanvasModeMsg>(this, SetCanvasMode);
            Messenger.Default.Register<ResetLanguageMsg>(this, ResetLanguage);
        }

        /// <summary>
        /// Reloads the language resources and relabels grid columns from view-model label
        /// properties.
        /// </summary>
        private void ResetLanguage(ResetLanguageMsg obj)
        {
            // Clearing removes every merged dictionary of the window, not only the language one,
            // before the current language dictionary is added back.
            this.Resources.MergedDictionaries.Clear();
            this.Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            // Only the columns without a unit suffix are relabelled here; the unit-suffixed
            // headers set in the constructor keep their text.
            lateralDataGrid.FieldLayouts[0].Fields[0].Label = _vm.NodeLbl;
            lateralDataGrid.FieldLayouts[0].Fields[1].Label = _vm.RestrainedLbl;
            lateralDataGrid.FieldLayouts[0].Fields[2].Label = _vm.SupportLbl;

            //Fix deflection DataGrid UI string 
            deflectionsDG.FieldLayouts[0].Fields[0].Label = _vm.NodeLbl;
            deflectionsDG.FieldLayouts[0].Fields[3].Label = _vm.LoadingCaseLbl;


            // Fix reactions Dta Grid
            reactionsDG.FieldLayouts[0].Fields[0].Label = _vm.NodeLbl;
            reactionsDG.FieldLayouts[0].Fields[2].Label = _vm.LoadingCaseLbl;

            // Fix Axialsa DatraGrid
            axialsDG.FieldLayouts[0].Fields[0].Label = _vm.NumberLbl;
            axialsDG.FieldLayouts[0].Fields[1].Label = _vm.BeamLbl;
            axialsDG.FieldLayouts[0].Fields[3].Label = _vm.LoadingCaseLbl;

            // Fix SLS Results
            slsResDG.FieldLayouts[0].Fields[1].Label = _vm.LoadingCaseLbl;

            // Fix ULS Results
            ulsResDG.FieldLayouts[0].Fields[1].Label = _vm.NumberLbl;
            ulsResDG.FieldLayouts[0].Fields[2].Label = _vm.MemberLbl;
            ulsResDG.FieldLayouts[0].Fields[3].Label = _vm.SectionLbl;
            ulsResDG.FieldLayouts[0].Fields[4].Label = _vm.MaxValueLbl;
            ulsResDG.FieldLayouts[0].Fields[5].Label = _vm.ClassLbl;
            ulsResDG.FieldLayouts[0].Fields[6].Label = _vm.SectionCheckLbl;
            ulsResDG.FieldLayouts[0].Fields[7].Label = _vm.MemberCheckLbl;
            ulsResDG.FieldLayouts[0].Fields[8].Label = _vm.LoadingCaseLbl;
        }

        /// <summary>
        /// Fixes en-US for formatting and parsing on this thread and for the Language of every
        /// FrameworkElement, whatever the system culture.
        /// </summary>
        private void InitializeCultures()
        {
            var ci = new System.Globalization.CultureInfo("en-Us");
            Thread.CurrentThread.CurrentCulture = ci;

            Thread.CurrentThread.CurrentUICulture = ci;

            // OverrideMetadata may be called only once per type in a process, so this path is
            // meant to run a single time.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(ci.IetfLanguageTag)));
        }

        /// <summary>
        /// Keeps the newest message visible by scrolling the list to the end whenever the view
        /// model reports new messages.
        /// </summary>
        private void _vm_MessagesUpdated(object sender, EventArgs e)
        {
            if (msglistView.Items.Count > 0)
            {
                // Relies on the list's template having a Border as first child with a ScrollViewer
                // inside it.
                Border border = (Border)VisualTreeHelper.GetChild(msglistView, 0);
                ScrollViewer scrollViewer = (ScrollViewer)VisualTreeHelper.GetChild(border, 0);
                scrollViewer.ScrollToBottom();
            }
        }

        /// <summary>
        /// This method reads the units settings and updates UI strings
        /// </summary>
        private void ReadUnits()
        {
            //Updates length numeric editor mask
            string stypeL = "Mask" + Units.LenAcc + "DigitsNonNegative";
            // The style key comes from the length accuracy, for example LenAcc 2 gives
            // "Mask2DigitsNonNegative"; a key missing from the application resources yields a null
            // style.
            numLenLength.Style = Application.Current.Resources[stypeL] as Style;
            numLenHeight.Style = Application.Current.Resources[stypeL] as Style;
            numLenD.Style = Application.Current.Resources[stypeL] as Style;
            numLenBay.Style = Application.Current.Resources[stypeL] as Style;

            //Update Force numeric editor mask
            int numDig = 3;
            // Five decimals for kN unless length is in ft, or for lb with length in in; every
            // other pair keeps 3, so kN with ft gives "Mask3Digits".
            if (Units.Force == Units.SystemUnits.KN && Units.Length != Units.SystemUnits.ft)
            {
                numDig = 5;
            }
            else if (Units.Force == Units.SystemUnits.lb && Units.Length == Units.SystemUnits.in_)
            {
                numDig = 5;
            }

            string stypeF = "Mask" + numDig + "Digits";
            numPress0.Style = Application.Current.Resources[stypeF] as Style;
            numPress1.Style = Application.Current.Resources[stypeF] as Style;
            numPress2.Style = Application.Current.Resources[stypeF] as Style;
            numPress3.Style = Application.Current.Resources[stypeF] as Style;
        }

        //Method to manage recently open files
        private void UpdateRecentFiles()
        {
            // Rebuilds the menu from scratch so repeated calls do not duplicate entries.
            mnRecent.Items.Clear();
            ISaveLoadService filer = SimpleIoc.Default.GetInstance<ISaveLoadService>();
            foreach (string filePath in filer.LoadLast(false))
            {
                XamMenuItem item = new XamMenuItem();
                // The header shows only the file name, while the tooltip and the load command
                // parameter carry the full path.
                item.Header = System.IO.Path.GetFileName(filePath);
                item.Command = _vm.CmdLoad;
                item.CommandParameter = filePath;
                item.ToolTip = filePath;
                mnRecent.Items.Add(item);
            }
        }

        /// <summary>
        /// This method is the event handler for changing tabs.
        /// This methods performs canvas actions for each tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xamTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

            // Also absorbs the second selection event raised when the index is forced back to 0
            // below, since _ActiveTab is still 0 then.
            if (_ActiveTab == xamTabControl.SelectedIndex)
            {
                return;
            }


            // Leaving tab 0 is refused while the view model reports an invalid topology, and the
            // selection snaps back to it.
            if (_ActiveTab == 0 && !(this.DataContext as MainViewModel).IsTopologyValid())
            {
                e.Handled = true;
                xamTabControl.SelectedIndex = 0;
                return;
            }
            _ActiveTab = xamTabControl.SelectedIndex;
            // Redraws the canvas for the newly active tab.
            _vm.Redraw(xamTabControl.SelectedIndex, -1, -1, false);
        }

        /// <summary>
        /// This method closes the app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// THis method opens the configuration window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnConfig_Click(object sender, EventArgs e)
        {
            ConfigurationWin op = new ConfigurationWin();
            op.Owner = this;
            op.ShowDialog();

        }

        /// <summary>
        /// This method opens the units configuration window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnUnits_Click(object sender, EventArgs e)
        {
            UnitsWin op = new UnitsWin();
            op.Owner = this;
            op.ShowDialog();
        }

        /// <summary>
        /// THis method shows the help file if exists.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnHelpTopics_Click(object sender, EventArgs e)
        {
            SimpleIoc.Default.GetInstance<IWindowService>().OpenHelpFile();
        }

        /// <summary>
        /// This method shows the dialog related to app credits.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnAbout_Click(object sender, EventArgs e)
        {
            AboutWin op = new AboutWin();
            op.Owner = this;
            op.ShowDialog();
        }

        /// <summary>
        /// This method sets units configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnit_Click(object sender, RoutedEventArgs e)
        {
            UnitsWin op = new UnitsWin();
            op.Owner = this;
            op.ShowDialog();
        }

        /// <summary>
        /// This method opens the app calculations webpage.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgAMLogo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Shell execute lets the link from settings open in the system's default handler;
                // any failure is swallowed.
                Process p = System.Diagnostics.Process.Start(new ProcessStartInfo(Properties.Settings.Default.AMLink) { UseShellExecute = true });
            }
            catch { }
        }

        /// <summary>
        /// This method opens the app base webpage.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgVELRANEXLogo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process p = System.Diagnostics.Process.Start(new ProcessStartInfo(Properties.Settings.Default.VELRANEXLink) { UseShellExecute = true });
            }
            catch { }
        }

        /// <summary>
        /// This method sets a min Height when window Loads to prevent
        /// crash when res reports tab gets to short
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each tab grid's current rendered height becomes its minimum, so later resizing
            // cannot shrink it further.
            tabItemEx1Grid.MinHeight = tabItemEx1Grid.ActualHeight;
            tabItemEx2Grid.MinHeight = tabItemEx2Grid.ActualHeight;
            tabItemEx3Grid.MinHeight = tabItemEx3Grid.ActualHeight;
        }

        /// <summary>
        /// This method asks to user close or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Window_Closing(object sender, CancelEventArgs e)
        {
            
            if (_asked)
            {
                return;
            }
            // Closing is cancelled up front because the save prompt is awaited and cannot hold the
            // event open.
            e.Cancel = true;

            _asked = true;
            int Ask = await _vm.AskSave();
            // An answer of 1 calls Close again, and that second closing event returns at the guard
            // above; a negative answer leaves the window open.
            _asked = Ask == 1;
            if(Ask < 0)
            {
                return;
            }
            if (_asked)
            {
                Close();
            }
            else
            {
                e.Cancel = false;
            }
        }
        /// <summary>
        /// Sending the mode already active toggles only LATERAL back to NONE; repeating any other
        /// mode leaves it unchanged, and a different mode replaces the current one.
        /// </summary>
        private void SetCanvasMode(CanvasModeMsg obj)
        {
            if (_ActionMode == obj.Mode)
            {
                if (_ActionMode == CanvasActionModes.LATERAL)
                {
                    _ActionMode = CanvasActionModes.NONE;
                }
            }
            else
            {
                _ActionMode = obj.Mode;
            }

            // The lateral-node button gets the active color only in LATERAL mode, converted
            // channel by channel from System.Drawing to a WPF color.
            System.Drawing.Color color = TP_Common.Tools.Colors.GetColorFromString(Application.Current.Resources["BtnDefaultColor"].ToString());
            if (_ActionMode == CanvasActionModes.LATERAL)
            {
                color = TP_Common.Tools.Colors.GetColorFromString(Application.Current.Resources["BtnActiveColor"].ToString());
            }

            btnLateralNode.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
            // The hand cursor signals that a press will try to pick a node instead of panning.
            if (_ActionMode == CanvasActionModes.NONE)
            {
                mainCanvas.Cursor = Cursors.Arrow;
            }
            else
            {
                mainCanvas.Cursor = Cursors.Hand;
            }
        }

        private void mainCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isInCanvas = true;

            StartX = e.GetPosition(mainCanvas).X;
            StartY = e.GetPosition(mainCanvas).Y;

            // Outside NONE mode the press point is hit-tested; a node hit cancels panning for this
            // press.
            if (_ActionMode != CanvasActionModes.NONE)
            {
                _hitResultsList.Clear();
                VisualTreeHelper.HitTest(mainCanvas, null, new HitTestResultCallback(MyHitTestResult),
                    new PointHitTestParameters(new System.Windows.Point(StartX, StartY)));
                if (_hitResultsList.Count > 0)
                {
                    isInCanvas = false;
                    int id = -1;
                    // Node shapes are named "n" plus the id, so "n12" gives 12; every "n" is
                    // removed, and a name that does not parse sends nothing.
                    if(int.TryParse((_hitResultsList[0].VisualHit as Path).Name.Replace("n", string.Empty), out id))
                    {
                        _vm.SetNode(_ActionMode, id);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Collects only Path shapes whose geometry is an ellipse, which node markers use, and ends
        /// the walk once the canvas itself is reached.
        /// </summary>
        private HitTestResultBehavior MyHitTestResult(HitTestResult result)
        {
            if (result.VisualHit is Canvas)
            {
                return HitTestResultBehavior.Stop;
            }
            else if (result.VisualHit is Path && (result.VisualHit as Path).Data is EllipseGeometry)
            {
                _hitResultsList.Add(result);
            }

            return HitTestResultBehavior.Continue;
        }

        private void mainCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ends panning; the next press starts a new drag.
            isInCanvas = false;
        }

        private void mainCanvas_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!isInCanvas)
            {
                return;
            }

            // Example: start (100, 50) and pointer at (103, 48) translate the drawing by (3, -2),
            // and (103, 48) becomes the new start.
            double newX = e.GetPosition(mainCanvas).X;
            double newY = e.GetPosition(mainCanvas).Y;

            _drawer.Translate(newX - StartX, newY - StartY);
            StartX = newX;
            StartY = newY;
        }

        private void mainCanvas_Loaded(object sender, RoutedEventArgs e)
        {
            // Copies the view model's beam, node and section drawing flags, binds the draw service
            // to this canvas and draws the current structure.
            RedrawMsg msg = new RedrawMsg(true);
            msg.DrawBeams = _vm.DrawBeams;
            msg.DrawNodes = _vm.DrawNodes;
            msg.DrawSections = _vm.DrawSections;
            _drawer = SimpleIoc.Default.GetInstance<IDrawService>();
            _drawer.SetDrawer(this.mainCanvas);
            _drawer.Draw(_vm.TheStructure, msg);
            
        }

        private void disPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Panels are named "panel" plus the load index, so "panel2" selects load 2; a
            // non-numeric suffix makes int.Parse throw.
            string index = (sender as StackPanel).Name.Replace("panel", string.Empty);
            Messenger.Default.Send(new SetActiveLoadSMsg(int.Parse(index), false));

        }

        private void disLoad_GotFocus(object sender, RoutedEventArgs e)
        {
            // Same naming rule with the "numPress" prefix, matching editors numPress0 to
            // numPress3.
            string index = (sender as Infragistics.Controls.Editors.XamNumericInput).Name.Replace("numPress", string.Empty);
            Messenger.Default.Send(new SetActiveLoadSMsg(int.Parse(index), false));
        }

        private void mainCanvas_MouseLeave(object sender, MouseEventArgs e)
        {
            // Stops panning when the pointer leaves, since a button release outside the canvas
            // would not reach mainCanvas_MouseLeftButtonUp.
            isInCanvas = false;
        }
    }
}
