/*
 * Records one license-plate sighting: its tag, time and WGS84 position. GetCsvDocument joins tag,
 * UTC time text, longitude and latitude with commas, longitude before latitude. It writes the
 * coordinates in invariant culture, so decimals always use a point.
 */
using System.Globalization;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public class LicensePlateSample
    {
        public int Id { get; set; }
        public string Tag { get; set; }
        public System.DateTime TimeStamp { get; set; }
        public double WGS84Latitude { get; set; }
        public double WGS84Longitude { get; set; }
        public string AssetGuid { get; set; }

        public string GetCsvDocument()
        {
            // No quoting is applied, so a tag that contains a comma would shift the following
            // columns.
            return Tag + "," + TimeStamp.ToStringUtc() + "," + WGS84Longitude.ToString(CultureInfo.InvariantCulture) +
                   "," + WGS84Latitude.ToString(CultureInfo.InvariantCulture);
        }
    }
}
