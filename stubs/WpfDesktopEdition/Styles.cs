// Stand-in for the map library: units, colours, styles and zoom levels as plain value holders; nothing draws.
namespace ThinkGeo.MapSuite.Core
{
    public enum GeographyUnit { DecimalDegree }

    public enum DistanceUnit { Meter }

    public enum ApplyUntilZoomLevel { Level20 = 20 }

    public class GeoColor
    {
        public static class GeographicColors
        {
            public static GeoColor ShallowOcean { get { return new GeoColor(); } }
        }

        public static class StandardColors
        {
            public static GeoColor Blue { get { return new GeoColor(); } }
        }
    }

    public class GeoSolidBrush
    {
        public GeoSolidBrush(GeoColor fillColor)
        {
        }
    }

    public class AreaStyle
    {
    }

    public class PointStyle
    {
    }

    public static class AreaStyles
    {
        public static AreaStyle Country1 { get { return new AreaStyle(); } }

        /// <summary>
        /// In this stub fillColor is ignored, unlike the library, whose simple area style fills
        /// with that colour.
        /// </summary>
        public static AreaStyle CreateSimpleAreaStyle(GeoColor fillColor)
        {
            return new AreaStyle();
        }
    }

    public static class PointStyles
    {
        public static PointStyle Capital3 { get { return new PointStyle(); } }
    }

    public class ZoomLevel
    {
        public AreaStyle DefaultAreaStyle { get; set; }
        public PointStyle DefaultPointStyle { get; set; }
        public ApplyUntilZoomLevel ApplyUntilZoomLevel { get; set; }
    }

    public class ZoomLevelSet
    {
        public ZoomLevel ZoomLevel01 { get; } = new ZoomLevel();
    }
}
