// Stand-in for the map library: the map control and its overlays; it keeps what it is given and draws nothing.
using System.Windows.Controls;
using System.Windows.Media;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.WpfDesktopEdition
{
    public class LayerOverlay
    {
        public GeoCollection<Layer> Layers { get; } = new GeoCollection<Layer>();
    }

    public class WpfMap : UserControl
    {
        public WpfMap()
        {
            // With a background the empty control takes hit tests, so mouse moves reach MouseMove.
            Background = Brushes.Transparent;
        }

        public GeographyUnit MapUnit { get; set; }
        public RectangleShape CurrentExtent { get; set; }
        public GeoCollection<LayerOverlay> Overlays { get; } = new GeoCollection<LayerOverlay>();

        public void Refresh()
        {
            InvalidateVisual();
        }

        // The layer added under key to any overlay, or null where there is none.
        public FeatureLayer FindFeatureLayer(string key)
        {
            foreach (LayerOverlay overlay in Overlays)
            {
                Layer layer;
                if (overlay.Layers.TryGetValue(key, out layer) && layer is FeatureLayer)
                {
                    return (FeatureLayer)layer;
                }
            }
            return null;
        }
    }
}
