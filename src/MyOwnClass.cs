/*
 * Holds the data behind each map polygon. MyOwnClass pairs a point list with the text shown when
 * the mouse is near that polygon. Coordinate keeps longitude and latitude as boxed objects, so
 * callers convert them back to double before doing arithmetic.
 */
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace ThinkGeoExampleMouseOverTooltip
{
    public class MyOwnClass
    {
        private string _TooltipText;
        public string TooltipText
        {
            get { return this._TooltipText; }
            set { this._TooltipText = value; }
        }
        private List<Coordinate> _PolyPtList;
        public List<Coordinate> PolyPtList
        {
            get { return this._PolyPtList; }
            set { this._PolyPtList = value; }
        }

        /// <summary>
        /// The list is stored as given, not copied, so later changes to it show through PolyPtList.
        /// </summary>
        public MyOwnClass(List<Coordinate> Pts, string Tiptxt)
        {
            this.PolyPtList = Pts;
            this.TooltipText = Tiptxt;
        }
    }

    public class Coordinate
    {
        private object _Lat;
        public object Lat
        {
            get { return this._Lat; }
            set { this._Lat = value; }
        }

        private object _Lon;
        public object Lon
        {
            get { return this._Lon; }
            set { this._Lon = value; }
        }
        /// <summary>
        /// Longitude comes first, matching the "lon,lat" order of the parsed strings.
        /// </summary>
        public Coordinate(double lo, double la)
        {
            this.Lon = lo;
            this.Lat = la;
        }
    }
}
