// Replaces the framework's geography serializer (not in the repo) with NetTopologySuite's WKB reader.
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace Braroro.Elvovia.TC.Libs.Abstractions.SpatialReference
{
    public interface IGeographyPoint
    {
        double Latitude { get; }

        double Longitude { get; }
    }

    public interface IGeographyPointSerializer
    {
        /// <summary>Reads a WGS84 point (x = longitude, y = latitude) from well-known binary.</summary>
        IGeographyPoint Deserialize(byte[] wkb);
    }

    public class GeographyPointSerializer : IGeographyPointSerializer
    {
        public IGeographyPoint Deserialize(byte[] wkb)
        {
            var point = (Point)new WKBReader().Read(wkb);
            return new GeographyPoint(point.Y, point.X);
        }

        private sealed class GeographyPoint : IGeographyPoint
        {
            public GeographyPoint(double latitude, double longitude)
            {
                Latitude = latitude;
                Longitude = longitude;
            }

            public double Latitude { get; }

            public double Longitude { get; }
        }
    }
}
