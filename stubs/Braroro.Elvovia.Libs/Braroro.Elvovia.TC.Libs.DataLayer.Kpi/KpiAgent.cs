// Stand-in for the platform's KPI database: its tables are JSON files (see JsonFileTable).
using System.Linq;
using Braroro.Elvovia.TC.Libs.DataAccess;
using Braroro.Elvovia.TC.Libs.DataModels.Kpi;
using Microsoft.Extensions.Configuration;

namespace Braroro.Elvovia.TC.Libs.DataLayer.Kpi
{
    public interface IKpiAgent
    {
        void InsertOrUpdateSimulation(Simulation simulation);

        void UpdateSimulation(Simulation simulation);

        void InsertSimulationGroup(SimulationGroup group);

        bool InsertMeasurement(KpiMeasurement measurement);

        /// <summary>The measurement type of a KPI, or null.</summary>
        string SelectTypeByExternalId(string externalId);

        void UpdateStrategyMicrosim(int strategyId, string microSimulationId);

        StrategyInfo GetResponsePlanStrategyInfo(int strategyId, int actionSetId, int serviceLevelId);

        StrategyMicrosim GetStrategyMicrosimulation(int strategyId);
    }

    /// <summary>
    /// Tables Kpi.Simulation, Kpi.SimulationGroup, Kpi.KpiMeasurement and Kpi.StrategyMicrosim, written here, and
    /// Kpi.KpiType and Kpi.StrategyInfo, which other systems write (seed them by hand).
    /// </summary>
    public class KpiAgent : IKpiAgent
    {
        private readonly JsonFileTable<Simulation> simulations;
        private readonly JsonFileTable<SimulationGroup> groups;
        private readonly JsonFileTable<KpiMeasurement> measurements;
        private readonly JsonFileTable<KpiType> types;
        private readonly JsonFileTable<StrategyInfo> strategies;
        private readonly JsonFileTable<StrategyMicrosim> microsims;

        public KpiAgent(IConfiguration configuration)
        {
            simulations = new JsonFileTable<Simulation>(configuration, "Kpi.Simulation");
            groups = new JsonFileTable<SimulationGroup>(configuration, "Kpi.SimulationGroup");
            measurements = new JsonFileTable<KpiMeasurement>(configuration, "Kpi.KpiMeasurement");
            types = new JsonFileTable<KpiType>(configuration, "Kpi.KpiType");
            strategies = new JsonFileTable<StrategyInfo>(configuration, "Kpi.StrategyInfo");
            microsims = new JsonFileTable<StrategyMicrosim>(configuration, "Kpi.StrategyMicrosim");
        }

        public void InsertOrUpdateSimulation(Simulation simulation)
        {
            simulations.Change(rows =>
            {
                rows.RemoveAll(r => r.ExternalId == simulation.ExternalId && r.GroupId == simulation.GroupId);
                rows.Add(JsonFileTable<Simulation>.Copy(simulation));
                return true;
            });
        }

        /// <summary>Sets the status of the stored simulation.</summary>
        public void UpdateSimulation(Simulation simulation)
        {
            simulations.Change(rows =>
            {
                foreach (var row in rows.Where(r => r.ExternalId == simulation.ExternalId && r.GroupId == simulation.GroupId))
                {
                    row.Status = simulation.Status;
                }

                return true;
            });
        }

        public void InsertSimulationGroup(SimulationGroup group)
            => groups.Change(rows => { rows.Add(JsonFileTable<SimulationGroup>.Copy(group)); return true; });

        public bool InsertMeasurement(KpiMeasurement measurement)
            => measurements.Change(rows => { rows.Add(JsonFileTable<KpiMeasurement>.Copy(measurement)); return true; });

        public string SelectTypeByExternalId(string externalId)
            => types.Select(t => t.ExternalId == externalId).FirstOrDefault()?.Type;

        public void UpdateStrategyMicrosim(int strategyId, string microSimulationId)
        {
            microsims.Change(rows =>
            {
                rows.RemoveAll(r => r.StrategyId == strategyId);
                rows.Add(new StrategyMicrosim { StrategyId = strategyId, MicrosimulationId = microSimulationId });
                return true;
            });
        }

        public StrategyInfo GetResponsePlanStrategyInfo(int strategyId, int actionSetId, int serviceLevelId)
            => strategies.Select(s => s.StrategyId == strategyId && s.ActionSetId == actionSetId && s.ServiceLevelId == serviceLevelId).FirstOrDefault();

        public StrategyMicrosim GetStrategyMicrosimulation(int strategyId)
            => microsims.Select(s => s.StrategyId == strategyId).FirstOrDefault();
    }
}
