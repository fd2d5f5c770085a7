/*
 * Draws a base map and a set of blue polygons, then shows a text box beside the cursor whenever
 * the mouse is near one of them. On load, each string in data becomes a MyOwnClass holding its
 * points and tooltip text. Each MyOwnClass is then turned into a polygon feature whose Tag points
 * back to it, and the feature is stored in an in-memory layer named "MyIMFL". On every mouse move,
 * that layer is searched by name for the feature nearest the cursor, and the Tag supplies the text
 * for tblMouseOver. The mouse handler relies on MainWindow_Loaded having built that layer first;
 * until then the lookup finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.WpfDesktopEdition;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
namespace ThinkGeoExampleMouseOverTooltip
{
		public partial class MainWindow : Window
		{
			public MainWindow()
			{
				// The handler is attached before InitializeComponent, and the two fields are
				// created here, so both exist by the time Loaded fires.
				this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
				mcList = new List<MyOwnClass>();
				mylayerOverlay = new LayerOverlay();
				InitializeComponent();
			}


			private List<MyOwnClass> mcList;
			private LayerOverlay mylayerOverlay;
			/// <summary>
			/// Each string is one closed ring of "lon,lat" points separated by '|', with the first
			/// point repeated as the last.
			/// </summary>
			private string[] data = new string[] 
			{
	"-108.23383861838,39.0712527532655|-108.234043557072,39.0709825075325|-108.244067248711,39.0754724744459|-108.243759878114,39.0758778692177|-108.23383861838,39.0712527532655",
	"-108.243759878114,39.0758778692177|-108.244067248711,39.0754724744459|-108.254092215917,39.0799615831286|-108.253682438409,39.0805021443843|-108.243759878114,39.0758778692177",
	"-108.253682438409,39.0805021443843|-108.254092215917,39.0799615831286|-108.264118458811,39.0844498333339|-108.263606299413,39.0851255785164|-108.253682438409,39.0805021443843",
	"-108.263606299413,39.0851255785164|-108.264118458811,39.0844498333339|-108.274145977515,39.0889372248152|-108.273531461275,39.0897481713651|-108.263606299413,39.0851255785164",
	"-108.273531461275,39.0897481713651|-108.274145977515,39.0889372248152|-108.284174772154,39.0934237573258|-108.283457924142,39.0943699226814|-108.273531461275,39.0897481713651",
	"-108.283457924142,39.0943699226814|-108.284174772154,39.0934237573258|-108.294204842848,39.0979094306188|-108.293385688163,39.0989908322162|-108.283457924142,39.0943699226814",
	"-108.293385688163,39.0989908322162|-108.294204842848,39.0979094306188|-108.304236189719,39.1023942444475|-108.303314753486,39.1036108997204|-108.293385688163,39.0989908322162",
	"-108.303314753486,39.1036108997204|-108.304236189719,39.1023942444475|-108.31426881289,39.106878198565|-108.313245120259,39.108230124945|-108.303314753486,39.1036108997204",
	"-108.313245120259,39.108230124945|-108.31426881289,39.106878198565|-108.324302712482,39.1113612927245|-108.323176788629,39.1128485076407|-108.313245120259,39.108230124945",
	"-108.323176788629,39.1128485076407|-108.324302712482,39.1113612927245|-108.334337888617,39.1158435266791|-108.333109758743,39.1174660475584|-108.323176788629,39.1128485076407",
	"-108.333109758743,39.1174660475584|-108.334337888617,39.1158435266791|-108.344374341416,39.1203249001818|-108.343044030749,39.1220827444487|-108.333109758743,39.1174660475584",
	"-108.402677010747,39.1497652082542|-108.404619874934,39.147195057875|-108.414665267768,39.151670401297|-108.412620400109,39.1543759969709|-108.402677010747,39.1497652082542",
	"-109.011613547312,39.4294679227024|-109.019731134636,39.4186038439661|-109.029854676671,39.4230261254371|-109.021636685421,39.4340267067314|-109.011613547312,39.4294679227024",
	"-109.021636685421,39.4340267067314|-109.029854676671,39.4230261254371|-109.03997950336,39.4274475293303|-109.031661135225,39.4385846304353|-109.021636685421,39.4340267067314",
	"-109.031661135225,39.4385846304353|-109.03997950336,39.4274475293303|-109.050105614813,39.4318680553964|-109.04168689686,39.4431416935619|-109.031661135225,39.4385846304353",
	"-109.111903971054,39.475017018099|-109.121024377582,39.462787137739|-109.131160771089,39.4672006322041|-109.121940232247,39.4795671875267|-109.111903971054,39.475017018099",
	"-109.121940232247,39.4795671875267|-109.131160771089,39.4672006322041|-109.141298450342,39.4716132465954|-109.131977806496,39.4841164941062|-109.121940232247,39.4795671875267"
			};
			private void MainWindow_Loaded(object sender, RoutedEventArgs e)
			{
				// Coordinates below are plain longitude and latitude, so the map works in decimal
				// degrees.
				this.wpfMap1.MapUnit = GeographyUnit.DecimalDegree;

				ShapeFileFeatureLayer sfl = new ShapeFileFeatureLayer(@"C:\Program Files (x86)\ThinkGeo\Map Suite Wpf Desktop Evaluation Edition 7.0\Samples\VB Samples\SampleData\Data\Countries02.shp");
				sfl.ZoomLevelSet.ZoomLevel01.DefaultAreaStyle = AreaStyles.Country1;
				sfl.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;

				ShapeFileFeatureLayer sfl2 = new ShapeFileFeatureLayer(@"C:\Program Files (x86)\ThinkGeo\Map Suite Wpf Desktop Evaluation Edition 7.0\Samples\VB Samples\SampleData\Data\WorldCapitals.shp");
				sfl2.ZoomLevelSet.ZoomLevel01.DefaultPointStyle = PointStyles.Capital3;
				sfl2.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;

				LayerOverlay BaseLayerOverlay = new LayerOverlay();
				BaseLayerOverlay.Layers.Add(new BackgroundLayer(new GeoSolidBrush(GeoColor.GeographicColors.ShallowOcean)));
				BaseLayerOverlay.Layers.Add(sfl);
				BaseLayerOverlay.Layers.Add(sfl2);

				// Added first, so the base map is drawn beneath the polygon overlay.
				this.wpfMap1.Overlays.Add(BaseLayerOverlay);

				foreach (string s in this.data)
				{
					string[] pairs = s.Split('|');
					List<Coordinate> l = new List<Coordinate>();
					foreach (string pair in pairs)
					{
						// Each pair is read as longitude first, then latitude, matching the
						// Coordinate constructor order, with a dot as the decimal separator whatever
						// the culture; a point with fewer than two comma parts throws here.
						Coordinate c = new Coordinate(double.Parse(pair.Split(',')[0], CultureInfo.InvariantCulture), double.Parse(pair.Split(',')[1], CultureInfo.InvariantCulture));
						l.Add(c);
					}
					// The tooltip is built from the ring's first point only. For the first string
					// it reads Lat: 39.0712527532655, then a line break, then Lon:
					// -108.23383861838. The values are boxed doubles, so the late-bound
					// concatenation turns them into text.
					MyOwnClass mc = new MyOwnClass(l, Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("Lat:", l[0].Lat), Environment.NewLine), "Lon: "), l[0].Lon)));
					mcList.Add(mc);

				}
				// The overlay is registered while still empty. The layer is added to this same
				// object below, and Refresh then draws it.
				this.wpfMap1.Overlays.Add("MyOverlay", mylayerOverlay);
				//  MyInMemoryOverlay
				InMemoryFeatureLayer imfl = new InMemoryFeatureLayer();
				imfl.ZoomLevelSet.ZoomLevel01.DefaultAreaStyle = AreaStyles.CreateSimpleAreaStyle(GeoColor.StandardColors.Blue);
				imfl.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
				// Edits must happen between Open and Close and inside a transaction. The features
				// become part of the layer only at CommitTransaction.
				imfl.Open();
				imfl.EditTools.BeginTransaction();

				foreach (MyOwnClass MyOwnClassObj in mcList)
				{
					RingShape rs = new RingShape();
					foreach (Coordinate c in MyOwnClassObj.PolyPtList)
						rs.Vertices.Add(new Vertex(Conversions.ToDouble(c.Lon), Conversions.ToDouble(c.Lat)));
					PolygonShape ps = new PolygonShape();
					ps.OuterRing = rs;
					Feature f = new Feature(ps);
					// The mouse handler reads this Tag back and casts it to MyOwnClass to get the
					// tooltip text.
					f.Tag = MyOwnClassObj;
					imfl.EditTools.Add(f);
				}
				imfl.EditTools.CommitTransaction();
				imfl.Close();

				// Adding Layers to LayerOverlay
				this.mylayerOverlay.Layers.Add("MyIMFL", imfl);

				// Upper-left corner (-109.5, 40) and lower-right corner (-108, 39). Every point in
				// data falls inside this box.
				this.wpfMap1.CurrentExtent = new RectangleShape(-109.5, 40, -108, 39);
				this.wpfMap1.Refresh();
			}

			private void WpfMap1_MouseMove(object sender, MouseEventArgs e)
			{
				// If no layer has this name, nothing below runs and the tooltip keeps whatever
				// visibility it had.
				InMemoryFeatureLayer mylayer = (InMemoryFeatureLayer)wpfMap1.FindFeatureLayer("MyIMFL");
				if (mylayer != null)
				{
					// In the next step we setup the initial settings for using the FindFeaturesNearestTo method.
					int tolerance = 5; // In Screen Pixels

					ScreenPointF mousePoint = new ScreenPointF(Conversions.ToSingle(e.GetPosition(wpfMap1).X), Conversions.ToSingle(e.GetPosition(wpfMap1).Y));
					// A second point 5 pixels to the right lets the pixel tolerance be measured as
					// a ground distance in meters at the current zoom. A smaller zoom, where each
					// pixel covers more ground, gives a larger search distance.
					ScreenPointF point = new ScreenPointF(mousePoint.X + tolerance, mousePoint.Y);
					double searchDistanceInWorld = ExtentHelper.GetWorldDistanceBetweenTwoScreenPoints(wpfMap1.CurrentExtent, mousePoint, point, (float)wpfMap1.ActualWidth, (float)wpfMap1.ActualHeight, wpfMap1.MapUnit, DistanceUnit.Meter);

					if (mylayer.InternalFeatures.Count > 0)
					{
						List<string> returningColumnNames = new List<string>();
						returningColumnNames.Add("dummy");

						// This is the cursor in map coordinates, the centre of the nearest-feature
						// search.
						PointShape targetPoint = ExtentHelper.ToWorldCoordinate(wpfMap1.CurrentExtent, new ScreenPointF((float)e.GetPosition(wpfMap1).X, (float)e.GetPosition(wpfMap1).Y), (float)wpfMap1.ActualWidth, (float)wpfMap1.ActualHeight);
						Collection<Feature> rFeature;
						// Locking the layer makes the Open, query and Close sequence run as one
						// step for anyone else locking the same object.
						lock (mylayer)
						{
							mylayer.FeatureSource.Open();
							// At most one feature is asked for, and only within
							// searchDistanceInWorld meters of the cursor. Farther polygons give an
							// empty result and hide the tooltip.
							rFeature = mylayer.FeatureSource.GetFeaturesNearestTo(targetPoint, wpfMap1.MapUnit, 1, returningColumnNames, searchDistanceInWorld, DistanceUnit.Meter);
							mylayer.FeatureSource.Close();
						}
						if (rFeature.Count > 0)
						{
							Feature rF = rFeature[0];
							MyOwnClass moc = (MyOwnClass)rF.Tag;
							this.tblMouseOver.Text = moc.TooltipText;
							// The margins are measured from Border2's margins. They put the box's
							// left edge 3 pixels right of the cursor and its bottom edge 3 pixels
							// above it. For example, with zero Border2 margins, the cursor at
							// (100, 50) and a box 20 high, the margins are left 103, top 27, right
							// -103 and bottom -27.
							this.tblMouseOver.Margin = new Thickness(this.Border2.Margin.Left + e.GetPosition(wpfMap1).X + 3, this.Border2.Margin.Top + e.GetPosition(wpfMap1).Y - 3 - this.tblMouseOver.ActualHeight, this.Border2.Margin.Right - e.GetPosition(wpfMap1).X - 3, this.Border2.Margin.Bottom - e.GetPosition(wpfMap1).Y + 3 + this.tblMouseOver.ActualHeight);
							this.tblMouseOver.Visibility = System.Windows.Visibility.Visible;
						}
						else
						{
							// Hidden rather than Collapsed keeps the box in layout, so its
							// ActualHeight stays measured for the next placement.
							this.tblMouseOver.Visibility = System.Windows.Visibility.Hidden;
						}
					}
					else
					{
						this.tblMouseOver.Visibility = System.Windows.Visibility.Hidden;
					}
				}            
			}
		}
		
	
}
