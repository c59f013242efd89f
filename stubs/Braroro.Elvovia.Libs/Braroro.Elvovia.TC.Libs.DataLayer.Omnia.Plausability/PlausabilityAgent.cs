// Stand-in for the platform's plausibility database: the table "Plausability" is a JSON file (see JsonFileTable).
using System;
using System.Collections.Generic;
using System.Linq;
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataAccess;
using Braroro.Elvovia.TC.Libs.DataLayer.Plausability;
using Braroro.Elvovia.TC.Libs.DataModels.Plausability;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Braroro.Elvovia.TC.Libs.DataLayer.Omnia.Plausability
{
    public static class PlausabilityRegistrationExtensions
    {
        /// <summary>Registers the plausibility data layer.</summary>
        public static void UseDataLayerPlausability(this DependencyFactoryBase factory)
            => factory.Services.AddSingleton<IPlausabilityAgent, PlausabilityAgent>();
    }

    public class PlausabilityAgent : IPlausabilityAgent
    {
        private readonly JsonFileTable<PlausabilityData> table;

        public PlausabilityAgent(IConfiguration configuration)
        {
            table = new JsonFileTable<PlausabilityData>(configuration, "Plausability");
        }

        public IEnumerable<PlausabilityData> GetOpenPlausability(string detectorIds)
        {
            var ids = detectorIds.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(int.Parse).ToHashSet();
            return table.Select(r => r.EndTime == null && ids.Contains(r.DetectorID));
        }

        public bool SetPlausability(PlausabilityData data)
        {
            return table.Change(rows =>
            {
                var index = rows.FindIndex(r => r.Id == data.Id);
                if (data.Id == 0 || index < 0)
                {
                    data.Id = rows.Count == 0 ? 1 : rows.Max(r => r.Id) + 1;
                    rows.Add(JsonFileTable<PlausabilityData>.Copy(data));
                }
                else
                {
                    rows[index] = JsonFileTable<PlausabilityData>.Copy(data);
                }

                return true;
            });
        }

        public bool ClosePlausability(PlausabilityData data)
        {
            return table.Change(rows =>
            {
                var row = rows.FirstOrDefault(r => r.Id == data.Id && r.EndTime == null);
                if (row != null)
                {
                    row.EndTime = Clock.Now.ToLocalTime();
                }

                return row != null;
            });
        }

        /// <summary>
        /// The database procedure maintains gaps and zero streaks from the measurement tables, which this stand-in
        /// does not hold: it logs the call and reports the open rows it would look at.
        /// </summary>
        public int SetPlausabilityGapAndConsecutiveZeros(string detectorIds)
        {
            var open = table.Select(r => r.EndTime == null).Count;
            Logger.Info($"SetPlausabilityGapAndConsecutiveZeros('{detectorIds}'): {open} open plausibility row(s).");
            return open;
        }
    }
}
