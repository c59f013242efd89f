/*
 * Declares lookups over cached assets. Detection units are found by IP address, external ID or
 * integer ID, and detectors by associated asset or external ID. Detectors linked to a detection
 * unit are found by that unit's integer ID. Data is loaded in two ways: synchronously as a
 * dictionary of detection units keyed by string, and asynchronously as a concurrent dictionary of
 * asset arrays keyed by integer. Two members return pairs of IP address and detection unit.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataLayer.Omnia;
using Braroro.Elvovia.TC.Libs.DataModels;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.WorkerCache
{
    public interface IDetectorsCache
    {
        Asset GetDetectorUnit(string ipAddress);
        Asset GetDetectorByAssociatedAsset(string AssociatedAsset);
        Asset GetDetectionUnitByExternalId(string externalId);
        Dictionary<string, Asset[]> GetDetectors();
        Asset GetDetectorByExternalId(string externalId);
        (string IpAddress, Asset DetectionUnit)[] GetDetectorUnits();
        (string IpAddress, Asset DetectionUnit)[] GetDetectionUnits();
        Asset GetDetectorUnitById(int Id);
        Dictionary<string, Asset> LoadDetectionUnits();
        Task<ConcurrentDictionary<int, Asset[]>> LoadTrafficDetectorsAsync();
        List<Asset> GetDetectionUnitDetectors(int detectionUnitId);
        Asset GetAssociatedDetector(int id, string code);
        bool HasDetectorsAssociated(int id);
        Asset[] GetAssociatedDetectors(int id);
    }
}
