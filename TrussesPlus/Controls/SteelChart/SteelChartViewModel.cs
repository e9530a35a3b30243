/*
 * Holds the chart data: a step curve of thickness/fy pairs for a material and, optionally, one
 * pair for a chosen section. Two messenger registrations drive it. Each handler replaces both
 * collections, fills them from the sections service and raises Redraw last, so the chart control
 * redraws only from complete data.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using TrussesPlus.ViewModel;
using TPCommon = TP_Common;
using TPModels = TP_Models;
using TPServices = TP_Services;
using TP_Common.Section;
using GalaSoft.MvvmLight.Messaging;

namespace TrussesPlus.Controls.SteelChart {
	#region ThicknessFyPoint
	/// <summary>
	/// A plain pair of a thickness and a yield value; the chart reads the property under the
	/// spelling Thickenss.
	/// </summary>
	public class ThicknessFyPoint {
		public double Thickenss { get; set; }
		public double Fy { get; set; }
		public ThicknessFyPoint(double thickness, double fy) {
			Thickenss = thickness;
			Fy = fy;
		}
	}
	#endregion ThicknessFyPoint

	#region SteelChartViewModel class
	public class SteelChartViewModel : TrussesPlus.ViewModel.ViewModelBase {
		#region Event Handlers
		public event EventHandler Redraw;
		private void OnRedraw() {
			// With no subscriber attached, raising Redraw does nothing.
			if(Redraw != null) Redraw(this, new EventArgs());
		}
		#endregion Event Handlers

		#region Internal Variables
		TPServices.Sections.ISectionsService _secSvc;
		#endregion Internal Variables

		#region Properties
		public String GradeName {
			get { return m_GradeName; }
			// Set returns true only when the value actually changed, so equal assignments raise
			// nothing further.
			set { if(Set<String>(() => this.GradeName, ref m_GradeName, value)) RaisePropertyChanged<String>(() => this.GradeName); }
		}
		String m_GradeName;

		public ObservableCollection<ThicknessFyPoint> ThicknessFyPoints {
			get { return m_ThicknessFyPoints; }
			set { if(Set<ObservableCollection<ThicknessFyPoint>>(() => this.ThicknessFyPoints, ref m_ThicknessFyPoints, value)) RaisePropertyChanged<ObservableCollection<ThicknessFyPoint>>(() => this.ThicknessFyPoints); }
		}
		ObservableCollection<ThicknessFyPoint> m_ThicknessFyPoints;

		public ObservableCollection<ThicknessFyPoint> SectionFyPoints {
			get { return m_SectionFyPoints; }
			set { if(Set<ObservableCollection<ThicknessFyPoint>>(() => this.SectionFyPoints, ref m_SectionFyPoints, value)) RaisePropertyChanged<ObservableCollection<ThicknessFyPoint>>(() => this.SectionFyPoints); }
		}
		ObservableCollection<ThicknessFyPoint> m_SectionFyPoints;
		#endregion Properties

		#region Constructor
		public SteelChartViewModel(TPServices.UI.IWindowService winSvc, TPServices.UI.IResourcesService resSvc, TPServices.Sections.ISectionsService secSvc)
			: base(winSvc, resSvc) {
			// Starting with empty collections means the chart and SetSectionPoints never meet null
			// from a freshly built view model.
			m_ThicknessFyPoints = new ObservableCollection<ThicknessFyPoint>();
			m_SectionFyPoints = new ObservableCollection<ThicknessFyPoint>();

			_secSvc = secSvc;

			// register to receive data
			Messenger.Default.Register<TPModels.Messages.DrawMaterialChartMsg>(this, DrawMaterial);
			Messenger.Default.Register<TPModels.Messages.DrawSectionMaterialChartMsg>(this, DrawSectionMaterial);
		}
		#endregion Constructor

		#region Messenger
		/// <summary>
		/// Order matters: Reset supplies a fresh SectionFyPoints before SetSectionPoints adds to
		/// it, so points never accumulate across messages, and OnRedraw comes last.
		/// </summary>
		private void DrawSectionMaterial(TPModels.Messages.DrawSectionMaterialChartMsg obj) {
			Reset();
			SetMaterialPoints(obj.MatData.iStandard, obj.MatData.Grade, obj.MatData.Curve, obj.MatData.Label);
			SetSectionPoints(obj.Section, obj.MatData.iStandard, obj.MatData.Grade, obj.MatData.Curve, obj.MatData.Label);
			OnRedraw();
		}

		/// <summary>
		/// Reset leaves SectionFyPoints empty, so the chart draws only the material steps and stops
		/// before the green section line.
		/// </summary>
		private void DrawMaterial(TPModels.Messages.DrawMaterialChartMsg obj) {
			Reset();
			SetMaterialPoints(obj.iStandard, obj.Grade, obj.Curve, obj.Label);
			OnRedraw();
		}

		private void Reset() {
			this.ThicknessFyPoints = new ObservableCollection<ThicknessFyPoint>();
			this.SectionFyPoints = new ObservableCollection<ThicknessFyPoint>();
		}
		#endregion Messenger

		#region Private functions
		private void SetMaterialPoints(Int32 iStandard, string Grade, string Curve, string Label) {
			// The parts are ordered grade, label, curve, so Grade "A", Label "B" and Curve "C"
			// give "A - B - C".
			GradeName = String.Format("{0} - {1} - {2}", Grade, Label, Curve);
			ThicknessFyPoints = new ObservableCollection<ThicknessFyPoint>();
			// Points keep the order in which the service returns its Grades, and the chart draws
			// them in that order.
			foreach(TPModels.Sections.SteelGrade sg in _secSvc.GetMaterialData(iStandard, Grade, Curve, Label).Grades)
				ThicknessFyPoints.Add(new ThicknessFyPoint(sg.Thickness, sg.Fy));
		}

		private void SetSectionPoints(TPModels.Sections.Section sec, Int32 iStandard, string Grade, string Curve, string Label) {
			double t = 0;
			double d = _secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[TP_Common.Section.SecAttributes.ISecAttributes.tf], 0, TPCommon.Enums.AppTypes.SectionTypes.I);
			double w = _secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[TP_Common.Section.SecAttributes.ISecAttributes.tw], 0, TPCommon.Enums.AppTypes.SectionTypes.I);
			// Takes the larger of the flange and web thicknesses, both read as I-section
			// attributes.
			t = Math.Max(d, w);

			// If neither value is positive, the thickness is read instead as the t attribute of a
			// DOUBLE_L section.
			if(t <= 0) t = _secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t], 0, TPCommon.Enums.AppTypes.SectionTypes.DOUBLE_L);

			double fy = _secSvc.GetSectionFy(iStandard, Grade, Curve, Label, t);
			// fy is looked up with the unrounded t, but the stored thickness is rounded to one
			// decimal by formatting and reparsing, e.g. 12.36 → "12.4" → 12.4; both steps use the
			// current culture.
			SectionFyPoints.Add(new ThicknessFyPoint(Double.Parse(t.ToString("#.0")), fy));
		}
		#endregion Private functions
	} // end SteelChartViewModel
	#endregion SteelChartViewModel class
} // end TrussesPlus.Controls.SteelChart
