// Stand-in for the map library: the shapes, screen points and extent arithmetic that the hover search needs.
using System;
using System.Collections.ObjectModel;

namespace ThinkGeo.MapSuite.Core
{
    public struct Vertex
    {
        public Vertex(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }

    public struct ScreenPointF
    {
        public ScreenPointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }
        public float Y { get; }
    }

    public class PointShape
    {
        /// <summary>
        /// This constructor is internal here, while the library's PointShape(x, y) constructor is
        /// public.
        /// </summary>
        internal PointShape(double x, double y)
        {
            X = x;
            Y = y;
        }

        internal double X { get; }
        internal double Y { get; }
    }

    public class RectangleShape
    {
        public RectangleShape(double minX, double maxY, double maxX, double minY)
        {
            MinX = minX;
            MaxY = maxY;
            MaxX = maxX;
            MinY = minY;
        }

        internal double MinX { get; }
        internal double MaxY { get; }
        internal double MaxX { get; }
        internal double MinY { get; }
    }

    public class RingShape
    {
        public Collection<Vertex> Vertices { get; } = new Collection<Vertex>();
    }

    public class PolygonShape
    {
        public RingShape OuterRing { get; set; }

        // 0 for a point inside the outer ring, else the meters to the ring's nearest edge.
        internal double GetDistanceInMeters(PointShape point)
        {
            Collection<Vertex> v = OuterRing.Vertices;
            bool inside = false;
            double nearest = double.MaxValue;
            for (int i = 0, j = v.Count - 1; i < v.Count; j = i++)
            {
                if ((v[i].Y > point.Y) != (v[j].Y > point.Y) && point.X < (v[j].X - v[i].X) * (point.Y - v[i].Y) / (v[j].Y - v[i].Y) + v[i].X)
                {
                    inside = !inside;
                }
                nearest = Math.Min(nearest, GetMetersToEdge(point, v[j], v[i]));
            }
            return inside ? 0 : nearest;
        }

        // The nearest point of the edge is found on a plane laid flat around the point, where a
        // degree of longitude is cos(latitude) as long as one of latitude.
        private static double GetMetersToEdge(PointShape point, Vertex a, Vertex b)
        {
            double scale = Math.Cos(point.Y * Math.PI / 180);
            double dx = (b.X - a.X) * scale, dy = b.Y - a.Y;
            double lengthSquared = dx * dx + dy * dy;
            double t = lengthSquared == 0 ? 0 : ((point.X - a.X) * scale * dx + (point.Y - a.Y) * dy) / lengthSquared;
            t = Math.Max(0, Math.Min(1, t));
            return ExtentHelper.GetMeters(point, new PointShape(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y)));
        }
    }

    public class Feature
    {
        public Feature(PolygonShape shape)
        {
            Shape = shape;
        }

        internal PolygonShape Shape { get; }
        public object Tag { get; set; }
    }

    public static class ExtentHelper
    {
        private const double EarthRadiusInMeters = 6371008.8;

        // Linear over the extent: screen y grows downward, world y upward.
        public static PointShape ToWorldCoordinate(RectangleShape worldExtent, ScreenPointF screenPoint, float screenWidth, float screenHeight)
        {
            return new PointShape(worldExtent.MinX + screenPoint.X * (worldExtent.MaxX - worldExtent.MinX) / screenWidth,
                worldExtent.MaxY - screenPoint.Y * (worldExtent.MaxY - worldExtent.MinY) / screenHeight);
        }

        public static double GetWorldDistanceBetweenTwoScreenPoints(RectangleShape worldExtent, ScreenPointF screenPoint1, ScreenPointF screenPoint2, float screenWidth, float screenHeight, GeographyUnit worldExtentUnit, DistanceUnit distanceUnit)
        {
            // In this stub worldExtentUnit and distanceUnit are ignored, so the world points are
            // always read as decimal degrees and the result is always great-circle meters, unlike
            // the library, which returns the distance in distanceUnit.
            return GetMeters(ToWorldCoordinate(worldExtent, screenPoint1, screenWidth, screenHeight), ToWorldCoordinate(worldExtent, screenPoint2, screenWidth, screenHeight));
        }

        // Great-circle distance between two decimal-degree positions.
        internal static double GetMeters(PointShape from, PointShape to)
        {
            double lat1 = from.Y * Math.PI / 180, lat2 = to.Y * Math.PI / 180;
            double sinHalfLat = Math.Sin((lat2 - lat1) / 2), sinHalfLon = Math.Sin((to.X - from.X) * Math.PI / 360);
            double h = sinHalfLat * sinHalfLat + Math.Cos(lat1) * Math.Cos(lat2) * sinHalfLon * sinHalfLon;
            return 2 * EarthRadiusInMeters * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }
    }
}
