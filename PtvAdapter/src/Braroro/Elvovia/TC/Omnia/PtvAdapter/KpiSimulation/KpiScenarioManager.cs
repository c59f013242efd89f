/*
 * Builds an ORCA2 scenario XML document for a KPI simulation request. Starting from the request's
 * action set, it gathers the action points, then the event-scenario situation GUIDs and the
 * (controller, plan progress) pairs linked to them. It loads the matching situation records and
 * controller plans and converts both, through the DATEX II manager, into one situation
 * publication. KPI external ids resolved from the request's GUIDs are recorded in the caller's
 * dictionary and embedded in the scenario. The model is serialized with fixed namespace prefixes
 * and reparsed into an XmlDocument.
 */
using System;
using System.Collections.Generic;
using TelroNia;
using System.IO;
using System.Linq;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Datex2;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataLayer.ControllerPlans;
using Braroro.Elvovia.TC.Libs.DataLayer.ActionPoints;
using Braroro.Elvovia.TC.Libs.DataLayer.Situation;
using Braroro.Elvovia.TC.Libs.DataLayer.Kpi;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;
using Braroro.Elvovia.TC.Libs.Abstractions;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation
{
    internal class KpiScenarioManager : IKpiScenarioManager
    {
        /// <summary>
        /// Created once per instance and reused by every SerializeOrca2Model call.
        /// </summary>
        private readonly XmlSerializer xsOrca2Model = new XmlSerializer(typeof(Orca2Model));
        private readonly IDatex2Manager datex2Manager = null;
        private readonly IActionPointAgent actionPointsAgent = null;
        private readonly ISituationAgent situationAgent = null;
        private readonly IControllerPlansAgent controllerPlansAgent = null;
        private readonly IKpiAgent kpiAgent = null;

        public KpiScenarioManager(IDatex2Manager datex2Manager, IActionPointAgent actionPointsAgent , ISituationAgent situationAgent, IControllerPlansAgent controllerPlansAgent, IKpiAgent kpiAgent)
        {
            this.datex2Manager = datex2Manager ?? throw new ArgumentNullException(nameof(datex2Manager));
            this.actionPointsAgent = actionPointsAgent ?? throw new ArgumentNullException(nameof(actionPointsAgent));
            this.situationAgent = situationAgent ?? throw new ArgumentNullException(nameof(situationAgent));
            this.controllerPlansAgent = controllerPlansAgent ?? throw new ArgumentNullException(nameof(controllerPlansAgent));
            this.kpiAgent = kpiAgent ?? throw new ArgumentNullException(nameof(kpiAgent));
        }

        public XmlDocument CreateScenario(Dictionary<int,List<int>> actionSetIdToKPIExternalIds, KpiSimulationRequestDetails kpiSimulationRequest)
        {
            // Throws when the action set has no action points, so nothing later runs for an empty
            // set.
            var actionPointIds = GetActionPointsIdByActionSet(kpiSimulationRequest.ActionSetId.Value);
            var eventsSituationsGUIDs = GetEventScenariosByActionPoints(actionPointIds);
            var controllerPlansProgressIds = GetControllerPlansByActionPoints(actionPointIds);
            var controllerPlans = GetDynamicInterstageRecords(controllerPlansProgressIds);
            // Throws when no KPI matches the GUIDs, before any situation records are read.
            var kpiExternalIds = GetKpiExternalIdByGUID(kpiSimulationRequest.KpiGUIDs);
            var situationRecords = GetSituationRecords(eventsSituationsGUIDs);

            // Fails only when both sources are empty; if just one is null, that null is passed on
            // to ToSituationPublication.
            if (situationRecords == null && controllerPlans == null )
            {
                throw new ArgumentException("No Event Models and Controller plans found");
            }

            // Dictionary.Add throws if this action set id is already present, so one dictionary
            // cannot take the same action set twice.
            actionSetIdToKPIExternalIds.Add(kpiSimulationRequest.ActionSetId.Value, kpiExternalIds);

            var situationPublication = datex2Manager.ToSituationPublication(situationRecords, controllerPlans);

            Orca2Model orca2Model = new Orca2Model
            {
                Items = new object[] {
                    new Exchange1() { provider= "elvovia"},
                    new ScenarioManagement()
                    {
                        publicationTime=Clock.Now,
                        scenario= new Scenario[] {
                            new Scenario(){
                                description="New scenario",
                                d2Envelope=situationPublication,
                                idnoSpecified=false,
                                kpiIDs = kpiExternalIds.ToArray()
                            }
                        },
                    }
                }
            };

            // Serialized to a string, then loaded into an XmlDocument for the caller.
            var orca2ModelXML = SerializeOrca2Model(orca2Model, Encoding.UTF8);
            var doc = new XmlDocument();
            doc.LoadXml(orca2ModelXML);

            return doc;
        }


        private List<int> GetActionPointsIdByActionSet(int actionSetId)
        {
            var actionPoints = actionPointsAgent.SelectByActionSetId(actionSetId);

            var actionPointIds = actionPoints.Select(x => x.ActionPointId).ToList();
            // An action set without action points is an error rather than an empty scenario.
            if (!actionPointIds.Any())
            {
                throw new Exception($"Cannot find any Action Point associated to Action Set Id {actionSetId}");
            }
            return actionPointIds;
        }

        private List<Tuple<int, int>> GetControllerPlansByActionPoints(List<int> actionPointIds)
        {
            var cpsByAPIds = actionPointsAgent.GetControllerPlansByActionPointId(actionPointIds);
            return cpsByAPIds.Select(x => Tuple.Create(x.ControllerId, x.PlanProgressId)).ToList();
        }

        private List<string> GetEventScenariosByActionPoints(List<int> actionPointIds)
        {
            // Only action points of type "EVENT_SCENARIO" contribute, and their GUID is used as
            // the situation GUID.
            var apsByTypesAndAPIds = actionPointsAgent.SelectByType("EVENT_SCENARIO", actionPointIds);
            return apsByTypesAndAPIds.Select(x => x.GUID).ToList();
        }

        private List<int> GetKpiExternalIdByGUID(string[] kpiGuids)
        {
            // Each KPI ExternalId must be an integer string; any other value throws
            // FormatException.
            var kpiExternalIds = kpiAgent.Select(kpiGuids).Select(k => int.Parse(k.ExternalId)).ToList();
            if (!kpiExternalIds.Any())
            {
                throw new Exception("KPIs not found for Kpi Guids: " + string.Join(",", kpiGuids));
            }
            return kpiExternalIds;
        }

        private SituationRecord[] GetSituationRecords(List<string> eventSituationsGUIDs)
        {
            Logger.Debug($"Get situation records from database");
            var situationRecords = situationAgent.Select(eventSituationsGUIDs.ToArray());
            // Returns null rather than an empty array, which the null check in CreateScenario
            // relies on.
            if (!situationRecords.Any())
            {
                return null;
            }

            Logger.Debug($"Found {situationRecords.Count()} situations plans");

            if (!situationRecords.Any())
                return null;

            return datex2Manager.ToSituationRecords(situationRecords.ToList());
        }

        private DynamicInterStageProgram[] GetDynamicInterstageRecords(List<Tuple<int, int>> progressIdAndControllers)
        {
            // No controller-plan pairs means no query and a null result.
            if (!progressIdAndControllers.Any())
            {
                return null;
            }

            Logger.Debug($"Get controller plans from database");
            var controllerPlans = controllerPlansAgent.Select(progressIdAndControllers).ToList();
            if (!controllerPlans.Any())
            {
                return null;
            }
            Logger.Debug($"Found {controllerPlans.Count} controller plans. Get dynamic interstage program records");

            return datex2Manager.GetDynamicInterstageProgramRecords(controllerPlans);
        }

        private string SerializeOrca2Model(Orca2Model orca2Model, Encoding encoding)
        {
            using (var memoryStream = new MemoryStream())
            {
                var namespaces = new XmlSerializerNamespaces();
                // Fixed prefixes for the ORCA2 and DATEX II namespaces in the output.
                namespaces.Add("orca2", "http://sistemaits.com/orca2/1");
                namespaces.Add("D2LogicalModel", "http://datex2.eu/schema/2/2_0");
                xsOrca2Model.Serialize(memoryStream, orca2Model, namespaces);
                // Decodes the serialized bytes with the given encoding to produce the XML string.
                return encoding.GetString(memoryStream.ToArray());
            }
        }

    }
}
