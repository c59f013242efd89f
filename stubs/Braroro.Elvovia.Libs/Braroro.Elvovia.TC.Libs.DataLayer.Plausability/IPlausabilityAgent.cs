// Replaces the platform's plausibility data-access agent interface (not in the repo).
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.DataModels.Plausability;

namespace Braroro.Elvovia.TC.Libs.DataLayer.Plausability
{
    public interface IPlausabilityAgent
    {
        /// <summary>The open rows of the detectors in a comma-separated id list.</summary>
        IEnumerable<PlausabilityData> GetOpenPlausability(string detectorIds);

        /// <summary>Inserts a row (Id 0) or updates the row with its Id.</summary>
        bool SetPlausability(PlausabilityData data);

        bool ClosePlausability(PlausabilityData data);

        /// <summary>The database's periodic gap and consecutive-zero procedure; returns the rows it touched.</summary>
        int SetPlausabilityGapAndConsecutiveZeros(string detectorIds);
    }
}
