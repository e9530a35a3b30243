/*
 * Exposes a project's descriptive data, two numeric values N1 and N2, material constants and a
 * list of safety factors as WPF dependency properties that a host can bind to. The control's own
 * state lives in a ProjectViewModel that the XAML sets as rootGrid's data context, and the
 * constructor captures it once InitializeComponent has run. Of these properties, only Factors has
 * callbacks, and they pass each assigned list on to that view model. The control also listens for
 * a language reset message and swaps its string resources in place.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using TPCommon = TP_Common;
using TPServices = TP_Services;
using TrussesPlus.ViewModel;
using TPModels = TP_Models;
using System.Xml.Serialization;
using System.IO.Compression;

namespace TrussesPlus.Controls.Project {
	/// <summary>
	/// Interaction logic for ProjectControl.xaml
	/// </summary>
	public partial class ProjectControl : UserControl {
		#region Dependency properties
		// strings
		public static readonly DependencyProperty ProjectNameProperty = DependencyProperty.Register("ProjectName", typeof(String), typeof(ProjectControl), new PropertyMetadata(""));
		public String ProjectName {
			get { return (String)GetValue(ProjectNameProperty); }
			set { SetValue(ProjectNameProperty, value); }
		}

		public static readonly DependencyProperty EngineerProperty = DependencyProperty.Register("Engineer", typeof(String), typeof(ProjectControl), new PropertyMetadata(""));
		public String Engineer {
			get { return (String)GetValue(EngineerProperty); }
			set { SetValue(EngineerProperty, value); }
		}

		// dates
		public static readonly DependencyProperty ProjectDateProperty = DependencyProperty.Register("ProjectDate", typeof(DateTime), typeof(ProjectControl), new PropertyMetadata(DateTime.Now.Date));
		/// <summary>
		/// The default DateTime.Now.Date is evaluated once, when the static field is initialized,
		/// so every instance created afterwards defaults to that same day.
		/// </summary>
		public DateTime ProjectDate {
			get { return (DateTime)GetValue(ProjectDateProperty); }
			set { SetValue(ProjectDateProperty, value); }
		}

		// databases
		public static readonly DependencyProperty ProjectHDBProperty = DependencyProperty.Register("ProjectHDB", typeof(String), typeof(ProjectControl), new PropertyMetadata(String.Empty));
		public String ProjectHDB {
			get { return (String)GetValue(ProjectHDBProperty); }
			set { SetValue(ProjectHDBProperty, value); }
		}

		public static readonly DependencyProperty ProjectLDBProperty = DependencyProperty.Register("ProjectLDB", typeof(String), typeof(ProjectControl), new PropertyMetadata(string.Empty));
		public String ProjectLDB {
			get { return (String)GetValue(ProjectLDBProperty); }
			set { SetValue(ProjectLDBProperty, value); }
		}

		public static readonly DependencyProperty ProjectSteelDBProperty = DependencyProperty.Register("ProjectSteelDB", typeof(String), typeof(ProjectControl), new PropertyMetadata(string.Empty));
		public String ProjectSteelDB {
			get { return (String)GetValue(ProjectSteelDBProperty); }
			set { SetValue(ProjectSteelDBProperty, value); }
		}

		// comments
		public static readonly DependencyProperty CommentsProperty = DependencyProperty.Register("Comments", typeof(String), typeof(ProjectControl), new PropertyMetadata(""));
		public String Comments {
			get { return (String)GetValue(CommentsProperty); }
			set { SetValue(CommentsProperty, value); }
		}

		// N1
		public static readonly DependencyProperty N1Property = DependencyProperty.Register("N1", typeof(Double), typeof(ProjectControl), new PropertyMetadata(250.0));
		/// <summary>
		/// The defaults are double literals because WPF requires a metadata default to match the
		/// registered type; writing 250 or 200 as integers would make the registration throw.
		/// </summary>
		public double N1 {
			get { return (double)GetValue(N1Property); }
			set { SetValue(N1Property, value); }
		}

		// N2
		public static readonly DependencyProperty N2Property = DependencyProperty.Register("N2", typeof(double), typeof(ProjectControl), new PropertyMetadata(200.0));
		public double N2 {
			get { return (double)GetValue(N2Property); }
			set { SetValue(N2Property, value); }
		}

		// Edit Material
		public static readonly DependencyProperty CanEditMaterialProperty = DependencyProperty.Register("CanEditMaterial", typeof(Boolean), typeof(ProjectControl), new PropertyMetadata(false));
		public Boolean CanEditMaterial {
			get { return (Boolean)GetValue(CanEditMaterialProperty); }
			set { SetValue(CanEditMaterialProperty, value); }
		}

		// E
		public static readonly DependencyProperty EProperty = DependencyProperty.Register("E", typeof(Double), typeof(ProjectControl), new PropertyMetadata(0.0));
		public Double E {
			get { return (Double)GetValue(EProperty); }
			set { SetValue(EProperty, value); }
		}

		// v
		public static readonly DependencyProperty vProperty = DependencyProperty.Register("v", typeof(Double), typeof(ProjectControl), new PropertyMetadata(0.0));
		public Double v {
			get { return (Double)GetValue(vProperty); }
			set { SetValue(vProperty, value); }
		}

		// rho
		public static readonly DependencyProperty rhoProperty = DependencyProperty.Register("rho", typeof(Double), typeof(ProjectControl), new PropertyMetadata(0.0));
		public Double rho {
			get { return (Double)GetValue(rhoProperty); }
			set { SetValue(rhoProperty, value); }
		}

		/// <summary>
		/// WPF runs the coerce callback OnFactorsUpdate on every assignment, before OnFactorsSet.
		/// OnFactorsSet runs only when the effective value changes, so assigning the same list
		/// again reaches SetPartialFactors but not SetFactors.
		/// </summary>
		public static readonly DependencyProperty FactorsProperty = DependencyProperty.Register("Factors", typeof(List<TPModels.Structural.SafetyFactor>), typeof(ProjectControl), new PropertyMetadata(null, new PropertyChangedCallback(OnFactorsSet), new CoerceValueCallback(OnFactorsUpdate)));
		public List<TPModels.Structural.SafetyFactor> Factors {
			get { return (List<TPModels.Structural.SafetyFactor>)GetValue(FactorsProperty); }
			set { SetValue(FactorsProperty, value); }
		}
		/// <summary>
		/// Used only for its side effect. It hands the list to the view model, or null if the value
		/// is not a List of SafetyFactor, and returns baseValue unchanged, so no coercion takes
		/// place.
		/// </summary>
		private static object OnFactorsUpdate(DependencyObject d, Object baseValue) {
			((ProjectControl)d)._vm.SetPartialFactors(baseValue as List<TPModels.Structural.SafetyFactor>);
			return baseValue;
		}
		private static void OnFactorsSet(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((ProjectControl)d)._vm.SetFactors(e.NewValue as List<TPModels.Structural.SafetyFactor>);
		}

		#endregion Dependency properties

		#region Data objects
		/// <summary>
		/// Created by the XAML, not by this class, and null until the constructor assigns it; both
		/// Factors callbacks dereference it.
		/// </summary>
		ProjectViewModel _vm;
		#endregion Data objects

		#region Constructor
		/// <summary>
		/// The language dictionary is merged before InitializeComponent so resource lookups made
		/// while the XAML loads can find its entries.
		/// </summary>
		public ProjectControl() {
			Resources.MergedDictionaries.Add(UIServices.UIResourcer.GetUILanguageDictionary());
			InitializeComponent();
			// rootGrid and its DataContext exist only after InitializeComponent, so this cast must
			// follow it.
			_vm = (ProjectViewModel)rootGrid.DataContext;
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<TPModels.Messages.ResetLanguageMsg>(this, ResetLanguage);
		}
		#endregion Constructor

		#region Event Handlers
		/// <summary>
		/// Clears every merged dictionary, not only the language one, and then merges a freshly
		/// fetched one; without Clear, each reset would stack another dictionary.
		/// </summary>
		void ResetLanguage(TPModels.Messages.ResetLanguageMsg obj) {
			this.Resources.MergedDictionaries.Clear();
			this.Resources.MergedDictionaries.Add(UIServices.UIResourcer.GetUILanguageDictionary());
		}
		#endregion Event Handlers
	} // end ProjectControl class
} // end TrussesPlus.Controls.Project
