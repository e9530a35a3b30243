/*
 * Draws a thickness-versus-fy step chart on canvasChart from the SteelChartViewModel that is
 * rootGrid's data context. The view model raises Redraw after each message it handles. The handler
 * then rebuilds the whole canvas from ThicknessFyPoints and, if SectionFyPoints has an entry, adds
 * one green marker for the first one. Close detaches the handler and drops the view model
 * reference.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Shapes;
using TPCommon = TP_Common;
using TPServices = TP_Services;
using TrussesPlus.ViewModel;
using TPModels = TP_Models;
using System.Xml.Serialization;
using System.IO.Compression;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using TrussesPlus.Controls.Draw;

namespace TrussesPlus.Controls.SteelChart {
	/// <summary>
	/// Interaction logic for SteelChartControl.xaml
	/// </summary>
	public partial class SteelChartControl : UserControl {

		#region Data Objects
		SteelChartViewModel _vm;
		#endregion Data Objects

		#region Constructor
		public SteelChartControl() {
			Resources.MergedDictionaries.Add(UIServices.UIResourcer.GetUILanguageDictionary());
			this.InitializeComponent();
			_vm = (SteelChartViewModel)rootGrid.DataContext;
			// Redraw is the only path from the view model to drawing, so every chart message ends
			// in DrawData.
			_vm.Redraw += _vm_Redraw;
		}
		#endregion Constructor

		#region Event Handlers
		void _vm_Redraw(object sender, EventArgs e) {
			DrawData();
		}
		#endregion Event Handlers

		#region Draw
		private void DrawData() {
			try {
				double H = canvasChart.ActualHeight;
				double W = canvasChart.ActualWidth;

				// Any exception is swallowed. Max throws on an empty ThicknessFyPoints before
				// Children.Clear runs, so an empty list leaves the previous drawing on the canvas.
				double maxx = _vm.ThicknessFyPoints.Max(i => i.Thickenss);
				double maxy = _vm.ThicknessFyPoints.Max(i => i.Fy);
				// The largest thickness lands 0.75·W right of the origin at 0.1·W, and the largest
				// fy lands 0.70·H above the baseline at 0.9·H, both inside the axes; e.g. W = 400
				// and maxx = 100 give xmult = 3, so t = 40 sits at x = 40 + 120 = 160.
				double xmult = (W * 0.75) / maxx;
				double ymult = (H * 0.70) / maxy;

				double xx = 0.1 * W;
				double endXX = 0.9 * W;
				// Canvas y grows downward, so endYY is the baseline and values are subtracted from
				// it; the Y axis arrow therefore runs from endYY up to yy.
				double yy = 0.1 * H;
				double endYY = 0.90 * H;

				canvasChart.Children.Clear();

				#region X Axis
				ArrowLine xA = new ArrowLine();
				xA.X1 = xx;
				xA.Y1 = endYY;
				xA.X2 = endXX;
				xA.Y2 = endYY;
				xA.Stroke = System.Windows.Media.Brushes.Black;
				xA.StrokeThickness = 1;
				xA.IsArrowClosed = true;
				xA.Fill = Brushes.Black;
				#endregion X Axis

				#region Y Axis
				ArrowLine yA = new ArrowLine();
				yA.X1 = xx;
				yA.Y1 = endYY;
				yA.X2 = xx;
				yA.Y2 = yy;
				yA.Stroke = System.Windows.Media.Brushes.Black;
				yA.StrokeThickness = 1;
				yA.IsArrowClosed = true;
				yA.Fill = Brushes.Black;
				#endregion Y Axis

				// add the X-Y axis
				canvasChart.Children.Add(xA);
				canvasChart.Children.Add(yA);

				// text on the Y axis
				TextToCanvas.AddTextNoAngle(canvasChart, "fy(MPa)", 12.0, new Point(yA.X1, yA.Y1), new Point(yA.X2, yA.Y2), Colors.Black, TextToCanvas.Alignment.Right, 0, 10, 0);

				// text on the X axis
				TextToCanvas.AddTextNoAngle(canvasChart, "t(mm)", 12.0, new Point(xA.X1, xA.Y1), new Point(xA.X2, xA.Y2), Colors.Black, TextToCanvas.Alignment.Right, 0, 0, 10);



				// add the first point
				double startXX = 3.0;
				// The first step starts at a fixed thickness of 3, labelled on the baseline;
				// lastXX always holds the left edge of the next step.
				double lastXX = xx + startXX * xmult;
				double lastX = 0;
				// lastY stays on the baseline for the whole method, while lastFy is the height of
				// the current step.
				double lastY = endYY;
				double lastFy = 0;
				TextToCanvas.AddTextPoint(canvasChart, startXX.ToString(), 10.0, new Point(lastXX, lastY), false);

				// Each point draws one step: a black vertical at the previous x up to this fy, an
				// orange horizontal across to this thickness, and a black vertical back down, with
				// the fy value centred above the horizontal. The steps join left to right only
				// when the points come in ascending thickness order.
				for(int i = 0; i < _vm.ThicknessFyPoints.Count; i++) {
					// get the x and y points
					lastX = xx + _vm.ThicknessFyPoints[i].Thickenss * xmult;
					lastFy = lastY - _vm.ThicknessFyPoints[i].Fy * ymult;

					// create the point
					TextToCanvas.AddTextPoint(canvasChart, _vm.ThicknessFyPoints[i].Thickenss.ToString(), 10.0, new Point(lastX, lastY), false);

					// create the line
					Line lineV = new Line();
					lineV.X1 = lastXX;
					lineV.Y1 = endYY;
					lineV.X2 = lastXX;
					lineV.Y2 = lastFy;
					lineV.Stroke = System.Windows.Media.Brushes.Black;
					lineV.StrokeThickness = 1;

					Line lineH = new Line();
					lineH.X1 = lastXX;
					lineH.Y1 = lastFy;
					lineH.X2 = lastX;
					lineH.Y2 = lastFy;
					lineH.Stroke = System.Windows.Media.Brushes.Orange;
					lineH.StrokeThickness = 1;

					Line lineV2 = new Line();
					lineV2.X1 = lastX;
					lineV2.Y1 = lastFy;
					lineV2.X2 = lastX;
					lineV2.Y2 = endYY;
					lineV2.Stroke = System.Windows.Media.Brushes.Black;
					lineV2.StrokeThickness = 1;

					canvasChart.Children.Add(lineV);
					canvasChart.Children.Add(lineH);
					canvasChart.Children.Add(lineV2);

					TextToCanvas.AddTextNoAngle(canvasChart, _vm.ThicknessFyPoints[i].Fy.ToString(), 12.0, new Point(lastXX, lastFy), new Point(lastX, lastFy), Colors.Black, TextToCanvas.Alignment.Center, 0, -10, 0);

					// This point's x becomes the left edge of the next step.
					lastXX = lastX;
				} // end for i

				// any sections should be drawn now
				if(_vm.SectionFyPoints == null || _vm.SectionFyPoints.Count == 0) return;

				// get t for section
				lastXX = lastX = xx + _vm.SectionFyPoints.First().Thickenss * xmult;
				// Only the first section point is used, and its height is measured from the same
				// baseline as the steps.
				lastFy = endYY - _vm.SectionFyPoints.First().Fy * ymult;

				// create the text
				TextToCanvas.AddSectionText(canvasChart, _vm.SectionFyPoints.First().Thickenss.ToString(), 10.0, new Point(lastX, lastY), true);

				// create a vertical line
				Line lineSection = new Line();
				// Green vertical at the section's thickness, from the baseline up to its fy
				// height.
				lineSection.X1 = lastXX;
				lineSection.Y1 = endYY;
				lineSection.X2 = lastXX;
				lineSection.Y2 = lastFy;
				lineSection.Stroke = System.Windows.Media.Brushes.Green;
				lineSection.StrokeThickness = 1;

				// add it to the canvas
				canvasChart.Children.Add(lineSection);
			} catch { }
		}
		#endregion Draw

		#region Close
		public void Close() {
			// The handler is removed before the reference is dropped, so later Redraw events no
			// longer reach DrawData.
			_vm.Redraw -= _vm_Redraw;
			_vm = null;
		}
		#endregion Close
	} // end SteelChartControl
} // end TrussesPlus.Controls.SteelChart
