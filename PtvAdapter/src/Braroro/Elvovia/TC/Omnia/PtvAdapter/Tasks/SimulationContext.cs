using System.Collections.Generic;
using System.Linq;

using Braroro.Elvovia.TC.Libs.Abstractions.Configuration;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    /// <summary>
    /// Context for PTV Simulation
    /// </summary>
    internal class SimulationContext
    {
        /// <summary>
        /// Base SimulationId
        /// </summary>
        public int BaseSimulationId { get; set; }

        /// <summary>
        /// Microsimulation _Id assigned by ptvClient to this simulation
        /// </summary>
        public string MicroSimulationId { get; set; }

        /// <summary>
        /// Is Simulation Group Complete
        /// </summary>
        public bool IsSimGroupSimulationCompleted { get; set; }

        /// <summary>
        /// Simulation Group Id
        /// </summary>
        public int SimulationGroupId { get; set; }

        /// <summary>
        /// Simulation Group Description
        /// </summary>
        public string SimulationGroupDescription { get; set; }

        /// <summary>
        /// Context for Scenarios
        /// </summary>
        public Dictionary<int, ScenarioSimulationContext> ScenarioSimulationsByScenarioId { get; set; } = new Dictionary<int, ScenarioSimulationContext>();

        /// <summary>
        /// Ids for all scenarios
        /// </summary>
        public IReadOnlyList<int> AllScenarioIds => this.ScenarioSimulationsByScenarioId.Keys.ToList();

        /// <summary>
        /// Kpi Ids (used to get simulation result from Optima) 
        /// </summary>
        public IReadOnlyList<int> ExternalKpiIds { get; set; }

        #region [ Computed fields ]

        /// <summary>
        /// Simulation Group Completion Date
        /// </summary>
        public System.DateTime? SimulationGroupReadyDate { get; set;}
        #endregion
    }
}
