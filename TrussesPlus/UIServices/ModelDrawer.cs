using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using MathLib.Tools;
using TP_Models.Structural;

namespace TrussesPlus.UIServices
{
    /// <summary>
    /// Renders a truss model onto a WPF Canvas, with zoom kept in _zoom and pan kept in
    /// totalPanX/totalPanY. SetDrawer must run before Draw, otherwise Draw does nothing.
    /// </summary>
    public class ModelDrawer : TP_Services.UI.IDrawService
    {
        /// <summary>
        /// The fitted drawing fills at most 90% of the canvas width and 80% of its height. SetScale
        /// and the fit loop in Draw both read these fractions.
        /// </summary>
        private float CanvasWidthUsage = 0.9f;
        private float CanvasHeightUsage = 0.8f;

        //MouseWheelMonitor
        private TrussesPlus.Controls.Draw.MouseWheelMonitor canvasWheelMonitor;

        //SetDrawer
        private Canvas _canvas;

        //Draw
        private TP_Models.Structural.Structure _model;
        private TP_Models.Messages.RedrawMsg _mode;

        /// <summary>
        /// Each wheel step multiplies or divides _zoom by this factor, so two steps in give 1.21.
        /// </summary>
        private const double ScaleRate = 1.1;
        private double _zoom;
        private double scale_x, scale_y; // Image/Mathematical ratio
        private double totalPanX, totalPanY; // accumulated panning displacement
        private double origPanX, origPanY; // original pan origin
        /// <summary>
        /// Pixel extents of the nodes from the last redraw, kept by CreateNode. Lines, labels and
        /// loads are not counted.
        /// </summary>
        private double drawMaxX;
        private double drawMinY, drawMinX, _maxH;

        //CreateNode,CreateLine
        private SolidColorBrush _brBrush;
        private SolidColorBrush _chBrush;
        private SolidColorBrush _disLBrush;
        private SolidColorBrush _latsBrush;
        private SolidColorBrush _disArrowBrush;
        private SolidColorBrush _conLBrush;
        private SolidColorBrush _nodesBrush;
        private SolidColorBrush _tensionBrush;
        private SolidColorBrush _res04Brush, _res08Brush, _res1Brush, _resG1Brush;
        private SolidColorBrush _deflectionsBrush;

        //DrawSupport
        private System.Windows.Media.Imaging.BitmapImage _sup1, _sup2;

        //Resuts Related
        private TP_Models.Results.UI.UIResultListItem _resItem;
        private TP_Services.UI.IResultsPresenter _resPresenter;
        private TP_Services.UI.IResourcesService _resSvc;

        //Zooming In/Out
        private Point? _mousePoi;

        public ModelDrawer(TP_Services.UI.IResultsPresenter resPresenter, TP_Services.UI.IResourcesService resSvc)
        {
            _resPresenter = resPresenter;
            _resSvc = resSvc;
            _brBrush = Brushes.LightBlue;
            _chBrush = Brushes.LightBlue;
            _disLBrush = Brushes.LightPink;
            _disArrowBrush = Brushes.PaleVioletRed;
            _conLBrush = Brushes.Red;
            _latsBrush = Brushes.Red;
            _nodesBrush = Brushes.MediumTurquoise;
            _tensionBrush = Brushes.Black;
            _res04Brush = Brushes.DeepSkyBlue;
            _res08Brush = Brushes.LawnGreen;
            _res1Brush = Brushes.Orange;
            _resG1Brush = Brushes.Red;
            _deflectionsBrush = Brushes.Red;

            // Pack URIs load the support images from the application assembly's resources, not
            // from disk.
            _sup1 = new BitmapImage(new Uri(@"pack://application:,,,/TrussesPlus;component/InternalResources/Images/sup1.png"));
            _sup2 = new BitmapImage(new Uri(@"pack://application:,,,/TrussesPlus;component/InternalResources/Images/sup2.png"));
        }

        //Set draw parameters
        public void SetDrawer(object canvas)
        {
            // The cast throws if anything other than a Canvas is passed.
            _canvas = (Canvas)canvas;
            SetZoomHandler();
        }

        #region DrawStructure

        //Draw structure from the (IStructureService.StructureModel)
        public void Draw(TP_Models.Structural.Structure Model, TP_Models.Messages.RedrawMsg mode)
        {
            //make sure the canvas is set
            if (_canvas == null) return;

            // The model and mode are stored because later Zoom calls redraw from them without Draw
            // being called.
            _model = Model;
            _mode = mode;

            ///Calculate max tension height
            _maxH = MathLib.Geom.Geometry.GetLoadsHeight(_model.InternalHeigth, _model.InternalLength);

            // calculates the drawing extents 
            _model.MaxX = _model.Nodes.Max(i => i.X);
            // Max throws on an empty Nodes sequence, and this runs outside the try, so the model
            // must hold at least one node.
            _model.MaxY = _model.Nodes.Max(i => i.Y);

            //Get the result type
            _resItem = new TP_Models.Results.UI.UIResultListItem() { Id = mode.ResCombinationId, Type = mode.ResultType };

            // Reset(true) sets _zoom back to 1 before drawing, since SetScale multiplies by _zoom.
            if (mode.Reset)//reset zoom and other drawing attributes if needed
                Reset(true);

            // Any exception in here is swallowed. The canvas keeps whatever was added before the
            // failure, and origPanX/Y keep their earlier values.
            try
            {
                // Results are drawn only for a solved model; otherwise the plain structure is
                // drawn.
                if (mode.RenderMode == global::TP_Common.Enums.AppTypes.RenderType.RESULTS && _model.State.Solved)
                    DrawResults(false);
                else
                    DrawStructure(false);

                //adjust draw and render loads in case model is solved and renderMode allows it
                if (mode.Reset)
                {
                    //zoom out until we see everything
                    while (drawMaxX > _canvas.ActualWidth * CanvasWidthUsage || drawMinY < Math.Floor(_canvas.ActualHeight * (1 - CanvasHeightUsage)))
                        Zoom(true, false);
                    //get a little more out
                    Zoom(false, false);
                }
                // Loads are added after the fit loop because every Zoom call clears the canvas and
                // redraws it.
                if (mode.RenderMode == global::TP_Common.Enums.AppTypes.RenderType.LOADS)
                    DrawLoads(mode.LoadsMode);

                //this means zooming or panning is happening
                Reset(false);
                //fix panning
                Translate(0d, 0d);
                // The pan in force after this draw is recorded as the pan origin.
                origPanX = totalPanX;
                origPanY = totalPanY;
            }
            catch
            {
                //system related draw error
            }
        }

        //Helper method to set scale
        private void SetScale(double MaxXVal, double MaxYVal)
        {
            // Both scales map model units to pixels. Example: 1000x500 canvas, zoom 1, MaxX 10,
            // MaxY 2 gives scale_x 90 and scale_y 200.
            scale_x = (_canvas.ActualWidth * CanvasWidthUsage * _zoom) / MaxXVal;
            scale_y = _canvas.ActualHeight * CanvasHeightUsage * _zoom / MaxYVal;

            // One scale is used for both axes so the truss is not distorted, and the axis with the
            // larger extent decides it. In the example above, scale_y becomes 90.
            if (MaxXVal > MaxYVal)
                scale_y = scale_x;
            else
                scale_x = scale_y;
        }

        //Draw the actual structure (for canvas, only 2 lines are needed to be plotted, beams and nodes
        //beams are drawn as line (with transformation to project to 2d plane
        //nodes are drawn as rounded rect
        private void DrawStructure(bool isZooming = false)
        {
            //reset values for new canvas drawing
            drawMaxX = double.MinValue;
            // Start values that any node's coordinate will replace, so CreateNode can track the
            // minimum and maximum.
            drawMinY = double.MaxValue;
            drawMinX = double.MaxValue;

            // remove all of the previously drawn lines from the canvas ready for redrawing with new angle
            _canvas.Children.Clear();
            //set the x,y based on max
            SetScale(_model.MaxX, _model.MaxY);

            // Canvas Y grows downward, so model Y is flipped as ActualHeight - Y * scale_y.
            double left, right, top, bottom;
            foreach (var beam in _model.Beams)
            {
                Node nS, nE;
                nS = _model.GetNode(beam.Start);
                nE = _model.GetNode(beam.End);
                left = nS.X * scale_x;
                top = _canvas.ActualHeight - nS.Y * scale_y;
                right = nE.X * scale_x;
                bottom = _canvas.ActualHeight - nE.Y * scale_y;

                // Only BRACING members take _brBrush. Both brushes are currently LightBlue.
                if (beam.Type != global::TP_Common.Enums.AppTypes.MemberType.BRACING)
                    _canvas.Children.Add(CreateLine("b" + beam.Id, left, top, right, bottom, _chBrush, 4));
                else
                    _canvas.Children.Add(CreateLine("b" + beam.Id, left, top, right, bottom, _brBrush, 4));

                //Add texts
                //might need to be translated in case the model flipped 90 on any axis
                if (_mode.DrawSections && !isZooming)
                    TrussesPlus.Controls.Draw.TextToCanvas.AddText(_canvas, beam.Section.Name, 11d, new Point(left, top), new Point(right, bottom), Colors.Black, global::TrussesPlus.Controls.Draw.TextToCanvas.Alignment.Center, false);
                // Labels are skipped while zooming so that repeated wheel redraws stay light.
                if (_mode.DrawBeams && !isZooming)
                    TrussesPlus.Controls.Draw.TextToCanvas.AddText(_canvas, beam.FullName, 11d, new Point(left, top), new Point(right, bottom), Colors.Black, global::TrussesPlus.Controls.Draw.TextToCanvas.Alignment.Center, true);
            }

            //to layout node texts alternatively
            bool isUp = false;

            // Nodes are drawn after beams so the node circles sit on top of the lines.
            foreach (var nd in _model.Nodes)
            {
                // adjust the location of the node to be shown after the graph flip
                // (_canvas.ActualHeight - nd.Y) represents half of flip height projected on Y axis
                // to drive actual node distance (Y) from support, subtract _canvas.ActualHeight - nd.Y 
                // then get away with teh equation.
                left = nd.X * scale_x;
                top = _canvas.ActualHeight - nd.Y * scale_y;

                // Supports are not redrawn while zooming.
                if (nd.IsSupport && !isZooming)
                    DrawSupport(nd.Type == global::TP_Common.Enums.AppTypes.PointTypes.CHORD_END, left, top);

                if (nd.IsLateral)
                    _canvas.Children.Add(CreateNode("n" + nd.Id, left, top, _latsBrush));
                else
                    _canvas.Children.Add(CreateNode("n" + nd.Id, left, top, _nodesBrush));

                //Add texts
                //might need to be translated in case the model flipped 90 on any axis
                if (_mode.DrawNodes && !isZooming)
                {
                    TrussesPlus.Controls.Draw.TextShape tb = new TrussesPlus.Controls.Draw.TextShape();
                    tb.Text = nd.Name;
                    tb.X = nd.X * scale_x;
                    tb.Y = _canvas.ActualHeight - nd.Y * scale_y;
                    // Labels go 16 px above or 5 px below the node. The side flips only after a
                    // CHORD_END node, so the labels between chord ends share one side.
                    if (isUp)
                        tb.Y -= 16d;
                    else
                        tb.Y += 5d;
                    tb.TextColor = Colors.Black;
                    tb.TextHeight = 11d;
                    tb.IsHitTestVisible = false;
                    _canvas.Children.Add(tb);
                    //change alignment
                    if (nd.Type == TP_Common.Enums.AppTypes.PointTypes.CHORD_END)
                        isUp = !isUp;
                }
            }
        }

        //Draw supports
        private void DrawSupport(bool isFree, double LeftCanvas, double TopCanvas)
        {
            // Support image size in pixels. It is centred horizontally on the node.
            double sz = 25;

            System.Windows.Controls.Image draw = new System.Windows.Controls.Image();
            draw.Source = isFree == true ? _sup2 : _sup1;
            draw.Width = sz;
            draw.Height = sz;
            draw.Opacity = 0.5;

            _canvas.Children.Add(draw);
            System.Windows.Controls.Canvas.SetLeft(draw, LeftCanvas - sz / 2);
            // CHORD_END supports use _sup2 with their top at the node; the others use _sup1 and
            // are lifted by 3 px.
            System.Windows.Controls.Canvas.SetTop(draw, ((isFree == true) ? TopCanvas : TopCanvas - 3));
        }

        #endregion

        #region DrawLoads

        //Just calls DrawDLoads and DrawCLoad
        private void DrawLoads(TP_Common.Enums.AppTypes.LoadTypes loadType)
        {
            // Distributed loads are drawn before nodal loads, so nodal arrows and text sit on top.
            DrawDisLoad(loadType);
            DrawConLoads(loadType);
        }

        //Draw distributed load base on beam start/end points
        private void DrawDisLoad(TP_Common.Enums.AppTypes.LoadTypes loadType)
        {
            //get all loads
            var l = _model.DLoads.First(i => i.Type == loadType);

            //no need to print 0 loads
            if (l.Load == 0)
                return;
            //proceed else
            double left1, top1, right1, bottom1, top;
            // Offset in model units that moves the band's start 0.05 away from the member, toward
            // the side the load's sign points to.
            var pDir = l.Load >= 0 ? 0.05d : -0.05d;
            // Holds the start and end of the previous load, so the next load can close a band with
            // it.
            var Points = new List<Point>();
            ///
            ///Get text block reference
            ///to calculate text width
            var tb = new TextBlock() { FontSize = 11d };

            //Iteration Flag to draw joining load text only once
            double? itrFlag = null;

            // First throws if DLoads has no entry of loadType, so one must exist for every type
            // that is drawn.
            foreach (var cl in l.Loads)
            {
                //offset to have 5 mm beteen tension line and arrow line
                top1 = _canvas.ActualHeight - ((cl.Start.Y + pDir) * scale_y);
                // The band edge uses the offset start (top1). The arrow uses the unoffset start
                // (top) so that it touches the member.
                left1 = cl.Start.X * scale_x;
                //start height without offset
                top = _canvas.ActualHeight - ((cl.Start.Y) * scale_y);
                right1 = cl.End.X * scale_x;
                bottom1 = _canvas.ActualHeight - ((cl.End.Y) * scale_y);

                //load value text
                if (!itrFlag.HasValue || cl.Start.X != itrFlag.Value)
                {
                    // The value label sits 15 px past the load's end point, on the side away from
                    // its start, and is centred on left1 using the width measured with tb.
                    var d1 = new TrussesPlus.Controls.Draw.TextShape()
                    {
                        Text = MathLib.Tools.Units.GetAccString(MathLib.Tools.Units.Defs.U_Pressure, MathLib.Tools.Units.I2E(MathLib.Tools.Units.Defs.U_Pressure, l.Load)),
                        Y = (bottom1 < top1 ? bottom1 - 15d : bottom1 + 15d),
                        TextColor = _disLBrush.Color,
                        TextHeight = 11d,
                        IsHitTestVisible = false
                    };
                    // Subtracting half the measured text width centres the label on the load's
                    // start X.
                    d1.X = left1 - TrussesPlus.Controls.Draw.TextToCanvas.GetTextWidth(d1.Text, tb) / 2d;
                    _canvas.Children.Add(d1);
                }
                //join lines with magicLines (uses same recipe of drawing Polygon
                if (Points.Count > 1)
                {
                    //draw only if joining points are not coincident
                    if (!itrFlag.HasValue || cl.Start.X != itrFlag.Value)
                    {
                        // Previous start, previous end, current end, current start: this order
                        // closes the band without crossing edges.
                        Points.Add(new Point(right1, bottom1));
                        Points.Add(new Point(left1, top1));
                        // No band is drawn when this load starts at the same X as the previous
                        // one, so coincident joints add nothing.
                        _canvas.Children.Add(CreatePolygon(string.Empty, Points, _disLBrush, 0.6, 2));
                    }
                    ///
                    ///Deplete points to draw joining load line again (if there exist another load joint)
                    Points.Clear();
                }
                ///Set itrFlag to point to last X coordinate to draw joining line only for the next load
                itrFlag = cl.Start.X;
                //add arrow lines
                Points.Add(new Point(left1, top1));
                // After any band is drawn, only the current load's two points remain, ready for
                // the next load.
                Points.Add(new Point(right1, bottom1));
                _canvas.Children.Add(CreateArrow(left1, top, right1, bottom1, _disArrowBrush, 0.65));
            }
        }

        //Draw nodal loads
        private void DrawConLoads(TP_Common.Enums.AppTypes.LoadTypes loadType)
        {
            ///
            ///Get the reference of a text block
            ///to calculate text width of replaced value
            var tb = new TextBlock() { FontSize = 11d };
            double left, top, right, bottom;
            // Where, unlike First in DrawDisLoad, lets a type with no nodal loads draw nothing.
            foreach (var cl in _model.CLoads.Where(i => i.Type == loadType))
            {
                left = cl.Start.X * scale_x;
                top = _canvas.ActualHeight - (cl.Start.Y * scale_y);
                right = cl.End.X * scale_x;
                bottom = _canvas.ActualHeight - (cl.End.Y * scale_y);
                _canvas.Children.Add(CreateArrow(left, top, right, bottom, _conLBrush, 0.65));
                var d1 = new TrussesPlus.Controls.Draw.TextShape()
                {
                    Text = MathLib.Tools.Units.GetAccString(MathLib.Tools.Units.Defs.U_Force, MathLib.Tools.Units.I2E(MathLib.Tools.Units.Defs.U_Force, cl.Load)),
                    Y = (bottom < top ? bottom - 15d : bottom + 15d),
                    TextColor = _conLBrush.Color,
                    TextHeight = 11d,
                    IsHitTestVisible = false
                };
                // Centres the force label horizontally on the arrow's start X.
                d1.X = left - TrussesPlus.Controls.Draw.TextToCanvas.GetTextWidth(d1.Text, tb) / 2d;
                _canvas.Children.Add(d1);
            }
        }

        #endregion

        #region DrawResults

        //Just an entry point
        private void DrawResults(bool isZooming = false)
        {
            // Modes not listed here draw the bare structure.
            switch (_mode.ResultsMode)
            {
                case global::TP_Common.Enums.AppTypes.ResultTypes.Deflections:
                    {
                        // Deflected shapes are added only on full redraws, not during wheel
                        // zooming.
                        DrawStructure(isZooming);
                        if (!isZooming)
                            DrawDefelctions();
                        break;
                    }
                case global::TP_Common.Enums.AppTypes.ResultTypes.AxialForces:
                    {
                        //no need to draw section
                        bool sectFlag = _mode.DrawSections;
                        // Section names are turned off for axial drawings, then restored so other
                        // modes keep the user's setting.
                        _mode.DrawSections = false;
                        if (_mode.DrawColorRes)
                        {
                            DrawColoredAxials(isZooming);
                            DrawAxialColorTable();
                        }
                        else
                        {
                            DrawStructure(isZooming);
                            if (!isZooming)
                                DrawAxials();
                        }
                        //restore previous value
                        _mode.DrawSections = sectFlag;
                        break;
                    }
                case global::TP_Common.Enums.AppTypes.ResultTypes.ULS:
                    {
                        // The ULS legend is redrawn even while zooming, because DrawULS clears the
                        // canvas.
                        DrawULS(isZooming);
                        DrawULSColorTable();
                        break;
                    }
                default: { DrawStructure(isZooming); break; }
            }
        }

        //Helper for calculating legend text size and generating it correctly
        private TextBlock GetTextBlock(string text, string name, double fontSize, Brush txtColor, Brush backColor)
        {
            TextBlock tb = new TextBlock();
            if (!string.IsNullOrEmpty(name))
                tb.Name = name;
            tb.FontSize = fontSize;
            tb.Text = text;
            tb.Foreground = txtColor;
            tb.Background = backColor;
            // Fixed 60 px wide with centred text. DrawAxialColorTable widens its own boxes
            // afterwards.
            tb.Width = 60;
            tb.Padding = new Thickness(0, 5, 0, 5);
            tb.TextAlignment = TextAlignment.Center;
            tb.IsHitTestVisible = false;
            return tb;
        }

        //Draw ULS color table
        private void DrawULSColorTable()
        {
            double stepWidth = 75d;
            // Four boxes, 75 px apart, centred. Example: width 1000 gives lefts of 350, 425, 500
            // and 575.
            double step = (_canvas.ActualWidth - (stepWidth * 4)) / 2d;

            // Legend names must keep the "coloTbl" prefix; Translate leaves those elements
            // unpanned so the legend stays fixed at the top.
            TextBlock tb = GetTextBlock("0 - 0.4", "coloTbl04", 12d, Brushes.Black, _res04Brush);
            _canvas.Children.Add(tb);
            System.Windows.Controls.Canvas.SetLeft(tb, step); System.Windows.Controls.Canvas.SetTop(tb, 20);

            tb = GetTextBlock("0.4 - 0.8", "coloTbl08", 12d, Brushes.Black, _res08Brush);
            _canvas.Children.Add(tb);
            System.Windows.Controls.Canvas.SetLeft(tb, step += stepWidth); System.Windows.Controls.Canvas.SetTop(tb, 20);

            tb = GetTextBlock("0.8 - 1.0", "coloTbl1", 12d, Brushes.Black, _res1Brush);
            _canvas.Children.Add(tb);
            System.Windows.Controls.Canvas.SetLeft(tb, step += stepWidth); System.Windows.Controls.Canvas.SetTop(tb, 20);

            tb = GetTextBlock("> 1.0", "coloTblg1", 12d, Brushes.Black, _resG1Brush);
            _canvas.Children.Add(tb);
            System.Windows.Controls.Canvas.SetLeft(tb, step += stepWidth); System.Windows.Controls.Canvas.SetTop(tb, 20);
        }

        //Draw Axial color table
        private void DrawAxialColorTable()
        {
            TextBlock tb = GetTextBlock(_resSvc.GetUIString("Tension"), "coloTbltension", 12d, Brushes.Black, _res08Brush);
            TextBlock tbc = GetTextBlock(_resSvc.GetUIString("Compression"), "coloTblcomp", 12d, Brushes.Black, _resG1Brush);

            // The box width is the wider label plus 20 px padding.
            double width = Math.Max(global::TrussesPlus.Controls.Draw.TextToCanvas.GetTextWidth(_resSvc.GetRepString("Tension"), tb), global::TrussesPlus.Controls.Draw.TextToCanvas.GetTextWidth(_resSvc.GetRepString("Compression"), tbc)) + 20;

            tb.Width = width; tbc.Width = width;
            // Two boxes with a 20 px gap, centred across the canvas width.
            double step = (_canvas.ActualWidth - (width + 20) * 2) / 2d;

            _canvas.Children.Add(tb);
            System.Windows.Controls.Canvas.SetLeft(tb, step); System.Windows.Controls.Canvas.SetTop(tb, 20);

            _canvas.Children.Add(tbc);
            System.Windows.Controls.Canvas.SetLeft(tbc, step += (width + 20)); System.Windows.Controls.Canvas.SetTop(tbc, 20);
        }

        #region Deflection Modelling

        //How to model visual deflection,
        //seems ok when modeling nodal elevations and then the take a curve
        private void DrawDefelctions()
        {
            double left, top, right, bottom;
            // Deflections are exaggerated tenfold. Example: W_Orig of 5 mm becomes 0.005 m, drawn
            // as 0.05 model units.
            double magScl = 10;
            var deflRes = _resPresenter.GetDeflectionResults(_model.Results, _resItem);

            //first draw member deflected shape as a tiny curve
            TP_Models.Results.UI.UIDeflectionResItem res1, res2;
            Node n1, n2;
            foreach (var beam in _model.Beams)
            {
                n1 = _model.GetNode(beam.Start);
                n2 = _model.GetNode(beam.End);
                //get the item
                res1 = deflRes[beam.Start - 1].Node == beam.Start ? deflRes[beam.Start - 1] : deflRes.First(i => i.Node == beam.Start);
                res2 = deflRes[beam.Start - 1].Node == beam.End ? deflRes[beam.End - 1] : deflRes.First(i => i.Node == beam.End);
                left = (n1.X + Units.ConvertTo(Units.Types.MM, res1.DX_Orig, Units.Types.M) * 10) * scale_x;
                bottom = _canvas.ActualHeight - (n1.Y + Units.ConvertTo(Units.Types.MM, res1.W_Orig, Units.Types.M) * magScl) * scale_y;

                right = (n2.X + Units.ConvertTo(Units.Types.MM, res2.DX_Orig, Units.Types.M) * magScl) * scale_x;
                top = _canvas.ActualHeight - (n2.Y + Units.ConvertTo(Units.Types.MM, res2.W_Orig, Units.Types.M) * magScl) * scale_y;

                // Each member becomes a straight line between its two displaced end nodes.
                System.Windows.Shapes.Path curve = CreateLine(string.Empty, left, bottom, right, top, _deflectionsBrush, 2d);
                curve.Opacity = 0.5;
                _canvas.Children.Add(curve);
            }
            //then draw node deflection (diameter: 7 mm to match node size)
            foreach (var res in deflRes)
            {
                n1 = _model.GetNode(res.Node);
                left = (n1.X + Units.ConvertTo(Units.Types.MM, res.DX_Orig, Units.Types.M) * magScl) * scale_x;
                bottom = _canvas.ActualHeight - (n1.Y + Units.ConvertTo(Units.Types.MM, res.W_Orig, Units.Types.M) * magScl) * scale_y;
                // Each displaced node gets a circle the same size as the normal node circles.
                System.Windows.Shapes.Path node = CreateNode(string.Empty, left, bottom, _deflectionsBrush);
                node.Opacity = 0.5;
                _canvas.Children.Add(node);
            }
        }

        #endregion

        #region ULS Modelling

        private Brush GetBeamULSColor(global::TP_Models.Results.UI.UIULSResItem resItem)
        {
            // Band upper bounds are inclusive: 0.4 gives DeepSkyBlue and only values above 1 give
            // red. Zero and negative values fall in the first band.
            if (resItem.MaxValue <= 0.4)
                return _res04Brush;
            if (resItem.MaxValue <= 0.8)
                return _res08Brush;
            if (resItem.MaxValue <= 1)
                return _res1Brush;
            return _resG1Brush;
        }

        private void DrawULS(bool isZooming)
        {
            //reset values for new canvas drawing
            drawMaxX = double.MinValue;
            // Start values that any node's coordinate will replace, so CreateNode can track the
            // minimum and maximum.
            drawMinY = double.MaxValue;
            drawMinX = double.MaxValue;

            //remove all previously drawn lines and create a new set
            _canvas.Children.Clear();
            //set the x,y based on max
            SetScale(_model.MaxX, _model.MaxY);

            double left, right, top, bottom;

            //Get group and their respective beams
            var groups = _resPresenter.GetULSResults(_model.Beams, _model.Results, _resItem);

            Node n1, n2;
            foreach (var beam in _model.Beams)
            {
                n1 = _model.GetNode(beam.Start);
                n2 = _model.GetNode(beam.End);

                left = n1.X * scale_x;
                bottom = _canvas.ActualHeight - n1.Y * scale_y;
                right = n2.X * scale_x;
                top = _canvas.ActualHeight - n2.Y * scale_y;

                //get node of beam
                _canvas.Children.Add(CreateLine("b" + beam.Id, left, bottom, right, top, GetBeamULSColor(groups.First(i => i.Beams.Contains(beam.Id))), 4));

                //Add texts
                //might need to be translated in case the model flipped 90 on any axis
                if (_mode.DrawSections && !isZooming)
                    TrussesPlus.Controls.Draw.TextToCanvas.AddText(_canvas, beam.Section.Name, 11d, new Point(left, bottom), new Point(right, top), Colors.Black, global::TrussesPlus.Controls.Draw.TextToCanvas.Alignment.Center, false);
                // Unlike section names, beam names are drawn even during zooming.
                if (_mode.DrawBeams)
                    TrussesPlus.Controls.Draw.TextToCanvas.AddText(_canvas, beam.FullName, 11d, new Point(left, bottom), new Point(right, top), Colors.Black, global::TrussesPlus.Controls.Draw.TextToCanvas.Alignment.Center, true);
            }

            //to layout node texts alternatively
            bool isUp = false;

            foreach (var nd in _model.Nodes)
            {
                // adjust the location of the node to be shown after the graph flip
                // (_canvas.ActualHeight - nd.Y) represents half of flip height projected on Y axis
                // to drive actual node distance (Y) from support, subtract _canvas.ActualHeight - nd.Y 
                // then get away with teh equation.
                left = nd.X * scale_x;
                top = _canvas.ActualHeight - nd.Y * scale_y;

                if (nd.IsSupport && !isZooming)
                    DrawSupport(nd.Type == global::TP_Common.Enums.AppTypes.PointTypes.CHORD_END, left, top);

                if (nd.IsLateral)
                    _canvas.Children.Add(CreateNode("n" + nd.Id, left, top, _latsBrush));
                else
                    _canvas.Children.Add(CreateNode("n" + nd.Id, left, top, _nodesBrush));

                //Add texts
                //might need to be translated in case the model flipped 90 on any axis
                if (_mode.DrawNodes && !isZooming)
                {
                    TrussesPlus.Controls.Draw.TextShape tb = new TrussesPlus.Controls.Draw.TextShape();
                    tb.Text = nd.Name;
                    tb.X = nd.X * scale_x;
                    tb.Y = _canvas.ActualHeight - nd.Y * scale_y;
                    if (isUp)
                        tb.Y -= 16d;
                    else
                        tb.Y += 5d;
                    tb.TextColor = Colors.Black;
                    tb.TextHeight = 11d;
                    tb.IsHitTestVisible = false;
                    _canvas.Children.Add(tb);
                    //change alignment
                    if (nd.Type == TP_Common.Enums.AppTypes.PointTypes.CHORD_END)
                        isUp = !isUp;
                }
            }
        }

        #endregion

        #region Axials Modelling

        private void DrawAxials()
        {
            double left, top, right, bottom, left1, top1, right1, bottom1, magScl;

            //start with getting tension from the max compression res
            var axRes = _resPresenter.GetAxialsResults(_model.Beams, _model.Results, _resItem);
            // The largest absolute axial force is the reference, so that member's band reaches the
            // full _maxH.
            double AXRefVal = Math.Abs(axRes.Max(i => Math.Abs(i.N)));

            //now loop
            foreach (var item in axRes)
            {
                //get beam nodes
                var ns = _model.GetNode(_model.GetBeam(item.BeamId).Start);
                var ne = _model.GetNode(_model.GetBeam(item.BeamId).End);

                // Band depth in model units, with its sign following N. Example: _maxH 2 and N
                // half of the reference give 1.
                magScl = _maxH * (item.N / AXRefVal);

                //set a small magnitude to tiny items
                if (item.N != 0d && Math.Abs(magScl) < _maxH * 0.05)
                    magScl = magScl < 0 ? _maxH * -0.05 : _maxH * 0.05;

                left1 = ns.X * scale_x;
                top1 = _canvas.ActualHeight - ns.Y * scale_y;
                right1 = ne.X * scale_x;
                bottom1 = _canvas.ActualHeight - ne.Y * scale_y;

                var Pts = MathLib.Geom.Geometry.GetEndPerpendicular(new MathLib.Geom.Point(ns.X, ns.Y), new MathLib.Geom.Point(ne.X, ne.Y), magScl, magScl);
                // The two calls swap the end nodes. Pts pairs with the end node and Pst with the
                // start node to close the band.
                var Pst = MathLib.Geom.Geometry.GetEndPerpendicular(new MathLib.Geom.Point(ne.X, ne.Y), new MathLib.Geom.Point(ns.X, ns.Y), magScl, magScl);

                //get tension line part
                right = Pts.X * scale_x;
                bottom = _canvas.ActualHeight - Pts.Y * scale_y;
                left = Pst.X * scale_x;
                top = _canvas.ActualHeight - Pst.Y * scale_y;

                //create a draw tension
                System.Windows.Shapes.Polygon axls = CreatePolygon(string.Empty,
                                                      new List<Point>() { new Point(left1, top1), new Point(right1, bottom1), new Point(right, bottom), new Point(left, top) },
                                                      _disLBrush, 0.6, 2);
                // The band runs from the member line out to the offset corners.
                _canvas.Children.Add(axls);
                //add axil value
                TrussesPlus.Controls.Draw.TextToCanvas.AddText(_canvas, item.N.ToString(), 11d, new Point(right, bottom), new Point(left, top), _disLBrush.Color, global::TrussesPlus.Controls.Draw.TextToCanvas.Alignment.Center, magScl >= 0, 5);
            }
        }

        private void DrawColoredAxials(bool isZooming)
        {
            //reset values for new canvas drawing
            drawMaxX = double.MinValue;
            drawMinY = double.MaxValue;
            drawMinX = double.MaxValue;

            //remove all previously drawn lines and create a new set
            _canvas.Children.Clear();
            //set the x,y based on max
            SetScale(_model.MaxX, _model.MaxY);

            double left, top, right, bottom;
            var axRes = _resPresenter.GetAxialsResults(_model.Beams, _model.Results, _resItem);
            bool isTension;

            Node n1, n2;
            foreach (var beam in _model.Beams)
            {
                n1 = _model.GetNode(beam.Start);
                n2 = _model.GetNode(beam.End);
                left = n1.X * scale_x;
                bottom = _canvas.ActualHeight - n1.Y * scale_y;
                right = n2.X * scale_x;
                top = _canvas.ActualHeight - n2.Y * scale_y;
                // Negative N is drawn as tension (LawnGreen) and anything else in red. The direct
                // index assumes 1-based ids in order; the First search covers other orders.
                isTension = axRes[beam.Id - 1].Id == beam.Id ? axRes[beam.Id - 1].N < 0 : axRes.First(i => i.Id == beam.Id).N < 0;

                _canvas.Children.Add(CreateLine("b" + beam.Id, left, bottom, right, top, isTension ? _res08Brush : _conLBrush, 4));

                //Add texts
                //might need to be translated in case the model flipped 90 on any axis
                if (_mode.DrawSections && !isZooming)
                    TrussesPlus.Controls.Draw.TextToCanvas.AddText(_canvas, beam.Section.Name, 11d, new Point(left, bottom), new Point(right, top), Colors.Black, global::TrussesPlus.Controls.Draw.TextToCanvas.Alignment.Center, false);
                if (_mode.DrawBeams)
                    TrussesPlus.Controls.Draw.TextToCanvas.AddText(_canvas, beam.FullName, 11d, new Point(left, bottom), new Point(right, top), Colors.Black, global::TrussesPlus.Controls.Draw.TextToCanvas.Alignment.Center, true);
            }

            //to layout node texts alternatively
            bool isUp = false;

            foreach (var nd in _model.Nodes)
            {
                // adjust the location of the node to be shown after the graph flip
                // (_canvas.ActualHeight - nd.Y) represents half of flip height projected on Y axis
                // to drive actual node distance (Y) from support, subtract _canvas.ActualHeight - nd.Y 
                // then get away with teh equation.
                left = nd.X * scale_x;
                top = _canvas.ActualHeight - nd.Y * scale_y;

                if (nd.IsSupport && !isZooming)
                    DrawSupport(nd.Type == global::TP_Common.Enums.AppTypes.PointTypes.CHORD_END, left, top);

                if (nd.IsLateral)
                    _canvas.Children.Add(CreateNode("n" + nd.Id, left, top, _latsBrush));
                else
                    _canvas.Children.Add(CreateNode("n" + nd.Id, left, top, _nodesBrush));

                //Add texts
                //might need to be translated in case the model flipped 90 on any axis
                if (_mode.DrawNodes && !isZooming)
                {
                    TrussesPlus.Controls.Draw.TextShape tb = new TrussesPlus.Controls.Draw.TextShape();
                    tb.Text = nd.Name;
                    tb.X = nd.X * scale_x;
                    tb.Y = _canvas.ActualHeight - nd.Y * scale_y;
                    if (isUp)
                        tb.Y -= 16d;
                    else
                        tb.Y += 5d;
                    tb.TextColor = Colors.Black;
                    tb.TextHeight = 11d;
                    tb.IsHitTestVisible = false;
                    _canvas.Children.Add(tb);
                    //change alignment
                    if (nd.Type == TP_Common.Enums.AppTypes.PointTypes.CHORD_END)
                        isUp = !isUp;
                }
            }
        }
        #endregion
        #endregion

        //Only needed when image set!
        private TrussesPlus.Controls.Draw.ArrowLine CreateArrow(double x1, double y1, double x2, double y2, Brush fill, double opacity = 0.65d)
        {
            // The arrowhead is drawn at the (x1, y1) end.
            return new global::TrussesPlus.Controls.Draw.ArrowLine() { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Stroke = fill, StrokeThickness = 1, IsArrowClosed = true, Fill = fill, Opacity = opacity, ArrowEnds = TrussesPlus.Controls.Draw.ArrowEnds.Start };
        }

        //create node easily
        private System.Windows.Shapes.Path CreateNode(string name, double X, double Y, Brush fill)
        {
            // A 3.5 px radius gives a 7 px circle.
            double rad = 3.5;

            //used as an expant check after drawing
            drawMaxX = Math.Max(X, drawMaxX);
            drawMinX = Math.Min(X, drawMinX);
            drawMinY = Math.Min(Y, drawMinY);

            EllipseGeometry ellipse = new EllipseGeometry(new Point(X, Y), rad, rad);
            System.Windows.Shapes.Path node = new System.Windows.Shapes.Path { Data = ellipse };
            node.Fill = fill;
            node.StrokeThickness = 1;
            node.Stroke = Brushes.Black;
            // WPF element names must be valid identifiers, which is why only the id prefixed by
            // "n" or "b" is used.
            if (!string.IsNullOrEmpty(name)) node.Name = name.Trim();
            return node;
        }

        //create beam easily
        private System.Windows.Shapes.Path CreateLine(string name, double X1, double Y1, double X2, double Y2, Brush fill, double Width = 4)
        {
            LineGeometry lineData = CreateLineGeom(X1, Y1, X2, Y2);
            System.Windows.Shapes.Path line = new System.Windows.Shapes.Path { Data = lineData };
            line.Stroke = fill;
            line.StrokeThickness = Width;
            line.IsHitTestVisible = false;
            if (!string.IsNullOrEmpty(name)) line.Name = name;
            return line;
        }

        //create line geometry easily
        private LineGeometry CreateLineGeom(double X1, double Y1, double X2, double Y2)
        {
            return new LineGeometry(new Point(X1, Y1), new Point(X2, Y2));
        }

        //create polygon based on list of points
        private Polygon CreatePolygon(string name, List<global::System.Windows.Point> points, Brush fill, double opacity = 0.6, double Width = 2)
        {
            Polygon poly = new Polygon();
            for (int i = 0; i < points.Count; i++)
                poly.Points.Add(points[i]);
            poly.Opacity = opacity;
            poly.Fill = fill;
            poly.IsHitTestVisible = false;
            if (!string.IsNullOrEmpty(name)) poly.Name = name;
            poly.Stroke = fill;
            poly.StrokeThickness = Width;
            return poly;
        }

        //Translate the drawing (using matrix or transforms)
        public void Translate(double X, double Y)
        {
            // The pan is cumulative, and each child gets the total as a fresh transform, not an
            // added step. Freshly redrawn children have no transform, so Translate(0, 0) is needed
            // after every redraw.
            totalPanX += X;
            totalPanY += Y;

            foreach (System.Windows.UIElement child in _canvas.Children)
            {
                // Rotated text keeps its rotation by composing rotate then translate into one
                // matrix. A plain TranslateTransform would drop the angle.
                if (child is global::TrussesPlus.Controls.Draw.CanvasTextBlock && (child as global::TrussesPlus.Controls.Draw.CanvasTextBlock).Angle != 0)
                {
                    Matrix matrix = new Matrix();
                    matrix.Rotate((child as TrussesPlus.Controls.Draw.CanvasTextBlock).Angle);
                    matrix.Translate(totalPanX, totalPanY);

                    (child as global::TrussesPlus.Controls.Draw.CanvasTextBlock).RenderTransform = new MatrixTransform(matrix);
                }
                else if (!(child is TextBlock && (child as TextBlock).Name.Length > 0 && (child as TextBlock).Name.Contains("coloTbl")))
                {
                    ((System.Windows.UIElement)child).RenderTransform = new TranslateTransform(totalPanX, totalPanY);
                }
            }
        }

        //Zoom function
        public void Zoom(bool isZooming, bool zoomIn)
        {
            Point? mouseCanvasPosition = null;
            Point? mouseModelPosition = null;

            //_zoom factor (1.1 => 110%)
            if (isZooming)
            {
                if (_mousePoi.HasValue)
                {
                    // The mouse position is divided by the old scale, so it can be rescaled after
                    // the redraw.
                    mouseCanvasPosition = new Point(_mousePoi.Value.X / scale_x, _mousePoi.Value.Y / scale_y);
                }
                if (zoomIn)
                    _zoom *= ScaleRate;
                else
                    _zoom /= ScaleRate;
            }

            // Extents from before the redraw, used to offset the pan for the change in drawing
            // size.
            double _drawMaxXb = drawMaxX, _drawMinYb = drawMinY;

            //redraw again
            if (_mode.RenderMode == TP_Common.Enums.AppTypes.RenderType.RESULTS && _model.State.Solved)
                DrawResults(isZooming);
            else
                DrawStructure(isZooming);

            // Loads are left out while the wheel is moving and come back on the stop redraw.
            if (_mode.RenderMode == TP_Common.Enums.AppTypes.RenderType.LOADS && !isZooming)
                DrawLoads(_mode.LoadsMode);

            if (mouseCanvasPosition.HasValue)
            {
                //reapply the current panning to the redrawn elements
                Translate(0d, 0d);

                // Where the point under the mouse lands under the new scale.
                mouseModelPosition = new Point(mouseCanvasPosition.Value.X * scale_x, mouseCanvasPosition.Value.Y * scale_y);

                double valuex, valuey;

                if (zoomIn)
                {
                    // Shifts the drawing so the point under the cursor roughly stays there.
                    // Example: mouse X 300, scale 90 then 99 gives 330, and -30 + (-30 * 300/330)
                    // is about -57.3.
                    valuex = _mousePoi.Value.X - mouseModelPosition.Value.X + ((_mousePoi.Value.X - mouseModelPosition.Value.X) * (_mousePoi.Value.X / mouseModelPosition.Value.X));
                    valuey = _mousePoi.Value.Y - mouseModelPosition.Value.Y - (drawMinY - _drawMinYb);
                }
                else
                {
                    valuex = _mousePoi.Value.X - mouseModelPosition.Value.X + ((_mousePoi.Value.X - mouseModelPosition.Value.X) * (mouseModelPosition.Value.X / _mousePoi.Value.X));
                    valuey = _mousePoi.Value.Y - mouseModelPosition.Value.Y + (_drawMinYb - drawMinY) / 2d;
                }

                Translate(valuex, valuey);
            }
            else if (isZooming)
            {
                // Without a mouse anchor, the view recentres by half the width change and a tenth
                // of the top shift.
                Translate((_drawMaxXb - drawMaxX) / 2d, (drawMinY - _drawMinYb) * 0.1d);
            }
            else
                Translate(0d, 0d);
        }

        //set zoom handler
        private void SetZoomHandler()
        {
            //monitor canvas mouse wheel
            canvasWheelMonitor = new TrussesPlus.Controls.Draw.MouseWheelMonitor(_canvas, 200);
            //zooming in and out as approach
            canvasWheelMonitor.MouseWheel += new EventHandler<System.Windows.Input.MouseWheelEventArgs>((s, e) =>
            {
                // The mouse position is kept so Zoom can anchor the zoom at the cursor.
                _mousePoi = new Point(e.GetPosition(_canvas).X, e.GetPosition(_canvas).Y);
                Zoom(true, e.Delta > 0);
            });
            // When the wheel stops, the anchor is cleared and one full redraw restores labels,
            // supports and loads.
            canvasWheelMonitor.MouseWheelStopped += new EventHandler<EventArgs>((s, e) =>
            {
                _mousePoi = null;
                Zoom(false, false);

            });
        }

        //Reset all zooming initial values
        public void Reset(bool full = true)
        {
            if (full)
            {
                // Only a full reset returns to 100% zoom and drops the mouse anchor.
                _zoom = 1;
                _mousePoi = null;
            }

            // A 5% left margin, so the 90% width usage leaves 5% on each side. Example: width 1000
            // gives 50.
            totalPanX = Math.Floor(_canvas.ActualWidth * 0.05d);
            // Lifts the drawing by the load height in pixels plus 20, so load graphics above the
            // truss stay on the canvas. It uses the scale_y from the last draw.
            totalPanY = -Math.Floor((_maxH * scale_y) + 20);
        }

        //Allow image export from canvas
        public bool ExportCanvasAsImage(string imgFullPath)
        {
            try
            {
                // At 96 dpi, one bitmap pixel equals one device-independent unit. Sizes are
                // truncated to whole pixels.
                RenderTargetBitmap bmp = new RenderTargetBitmap
                  ((int)_canvas.RenderSize.Width, (int)_canvas.RenderSize.Height,
                    96d, 96d, PixelFormats.Default);
                // The bitmap captures the current pan transforms, so the image matches the screen.
                bmp.Render(_canvas);

                // Crop out just the element you want using CroppedBitmap
                CroppedBitmap cb = new CroppedBitmap(bmp,
                    new Int32Rect(0, 0, (int)_canvas.RenderSize.Width, (int)_canvas.RenderSize.Height));

                // PngBitmapEncode for saving to disk
                BitmapEncoder imageEncoder = new PngBitmapEncoder();
                imageEncoder.Frames.Add(BitmapFrame.Create(cb));
                ///Save with stream
                using (var ms = File.Create(imgFullPath))
                    imageEncoder.Save(ms);

                // Any failure, including file creation, is reported as false and not thrown.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
