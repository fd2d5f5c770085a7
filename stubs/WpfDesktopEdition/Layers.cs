// Stand-in for the map library: layers and the in-memory feature store with its nearest-feature search; no shape file is read.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ThinkGeo.MapSuite.Core
{
    public class GeoCollection<T> : Collection<T>
    {
        private readonly Dictionary<string, T> itemsByKey = new Dictionary<string, T>();

        public void Add(string key, T item)
        {
            itemsByKey.Add(key, item);
            Add(item);
        }

        internal bool TryGetValue(string key, out T item)
        {
            return itemsByKey.TryGetValue(key, out item);
        }
    }

    public class Layer
    {
    }

    public class BackgroundLayer : Layer
    {
        /// <summary>
        /// The brush is dropped in this stub, unlike the library, where a background layer paints
        /// the map with it.
        /// </summary>
        public BackgroundLayer(GeoSolidBrush backgroundBrush)
        {
        }
    }

    public class FeatureLayer : Layer
    {
        public ZoomLevelSet ZoomLevelSet { get; } = new ZoomLevelSet();
    }

    public class ShapeFileFeatureLayer : FeatureLayer
    {
        public ShapeFileFeatureLayer(string shapePathFilename)
        {
        }
    }

    public class InMemoryFeatureLayer : FeatureLayer
    {
        public InMemoryFeatureLayer()
        {
            EditTools = new EditTools(FeatureSource);
        }

        public FeatureSource FeatureSource { get; } = new FeatureSource();
        public EditTools EditTools { get; }
        public Collection<Feature> InternalFeatures { get { return FeatureSource.InternalFeatures; } }

        public void Open()
        {
            FeatureSource.Open();
        }

        public void Close()
        {
            FeatureSource.Close();
        }
    }

    public class FeatureSource
    {
        private bool isOpen;

        internal Collection<Feature> InternalFeatures { get; } = new Collection<Feature>();

        public void Open()
        {
            isOpen = true;
        }

        public void Close()
        {
            isOpen = false;
        }

        // The features within searchRadius meters of the point, nearest first, at most maxItemsToFind.
        public Collection<Feature> GetFeaturesNearestTo(PointShape targetShape, GeographyUnit unitOfData, int maxItemsToFind, IEnumerable<string> returningColumnNames, double searchRadius, DistanceUnit unitOfSearchRadius)
        {
            RequireOpen();
            // In this stub unitOfData, returningColumnNames and unitOfSearchRadius are ignored, so
            // searchRadius always counts as meters and each feature comes back whole, unlike the
            // library, which reads the radius in unitOfSearchRadius.
            return new Collection<Feature>(InternalFeatures
                .Select(feature => new { Feature = feature, Meters = feature.Shape.GetDistanceInMeters(targetShape) })
                .Where(found => found.Meters <= searchRadius)
                .OrderBy(found => found.Meters)
                .Take(maxItemsToFind)
                .Select(found => found.Feature)
                .ToList());
        }

        internal void RequireOpen()
        {
            if (!isOpen)
            {
                throw new InvalidOperationException("The feature source is not open.");
            }
        }
    }

    // Features added in a transaction land in the layer's InternalFeatures on commit.
    public class EditTools
    {
        private readonly FeatureSource featureSource;
        private readonly List<Feature> pending = new List<Feature>();

        internal EditTools(FeatureSource featureSource)
        {
            this.featureSource = featureSource;
        }

        public void BeginTransaction()
        {
            featureSource.RequireOpen();
            pending.Clear();
        }

        public void Add(Feature feature)
        {
            pending.Add(feature);
        }

        public void CommitTransaction()
        {
            foreach (Feature feature in pending)
            {
                featureSource.InternalFeatures.Add(feature);
            }
            pending.Clear();
        }
    }
}
