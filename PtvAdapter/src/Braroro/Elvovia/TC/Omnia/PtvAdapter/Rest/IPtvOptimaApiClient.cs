using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelroNia;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;
using System.Xml;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    /// <summary>
    /// Client for the remote traffic simulation and forecasting service.
    /// </summary>
    internal interface IPtvOptimaApiClient
    {
        /// <summary>
        /// The task gives back a string result from the login.
        /// </summary>
        Task<string> LoginAsync();

        /// <summary>
        /// Logout is synchronous, unlike login.
        /// </summary>
        void Logout();

        /// <summary>
        /// Returns true if the forced simulation request succeeds.
        /// </summary>
        bool ForceTreEngineSim();

        /// <summary>
        /// Sends measurements already serialised as XML text; returns true on success.
        /// </summary>
        bool PushMeasurements(string xmlDocument);

        /// <summary>
        /// Sends measurements as an XML document; returns true on success.
        /// </summary>
        bool PushMeasurements(XmlDocument xmlDocument);

        /// <summary>
        /// Pushes the interstage data information as text to the remote server.
        /// </summary>
        /// <param name="xmlDocument">
        /// The xml document.
        /// </param>
        /// <returns>
        /// `true` if the request was successful.
        /// </returns>
        bool PushInterstageData(string xmlDocument);

        /// <summary>
        /// Plate tags go as CSV text, not XML.
        /// </summary>
        bool PushPlateTags(string csvDocument);

        /// <summary>
        /// Gives back the raw response so the caller can read the status and body.
        /// </summary>
        IRestResponse PushEvents(string xmlDocument, bool publish);

        /// <summary>
        /// Takes a typed model and gives back a parsed result rather than a raw response.
        /// </summary>
        PtvOptimaApiPushEventsResultDto PushEvents(D2LogicalModel logicalModel, bool publish);

        /// <summary>
        /// Delete situation.
        /// Delete a individual situation or the complete set of situations available for this ptvid.
        /// </summary>
        /// <param name="id">
        /// Id (Required) -> traffic situation ID /// Wildcard &#x27;all&#x27; can be used to delete all situations of a PTVID
        /// </param>
        /// <returns>
        /// true if situation(s) successfully deleted
        /// </returns>
        bool DeleteEvent(string id);

        /// <summary>
        /// Harmonized object.
        /// Gets the harmonized object for this PTVID in this period.
        /// </summary>
        /// <param name="startTime">
        /// start of the requested period (optional)
        /// </param>
        /// <param name="endTime">
        /// end of the requested period (optional)
        /// </param>
        /// <returns>
        /// The harmonized object in xml format.
        /// </returns>
        XmlDocument GetHarmonized(DateTime? startTime, DateTime? endTime);

        /// <summary>
        /// Gets the short term simulation status.
        /// Gets the actual simulation status
        /// </summary>
        /// <returns>
        /// The short-term simulation status in xml format
        /// </returns>
        XmlDocument GetShortTermSimulationStatus();

        /// <summary>
        /// Gets the midterm simulation status.
        /// Gets the actual simulation status
        /// </summary>
        /// <returns>
        /// Midterm traffic simulation status in XML format
        /// </returns>
        XmlDocument GetMidTermSimulationStatus();

        /// <summary>
        /// Gets traffic forecasts.
        /// Get the traffic forecast data (Optima-XFCDP_v2.0 format) for the requested period.
        /// </summary>
        /// <param name="startTime">
        /// start of the requested period
        /// </param>
        /// <param name="endTime">
        /// end of the requested period
        /// </param>
        /// <param name="simulationId">
        /// 0 for base scenario or -1 for the optimum scenario (optional)
        /// </param>
        /// <returns>
        /// Forecast xml document with base or optimal scenario
        /// </returns>
        XmlDocument GetShortTermForecasts(DateTime startTime, DateTime endTime, int? simulationId = null);

        /// <summary>
        /// Gets the available kpis.
        /// </summary>
        /// <returns>
        /// An xml list of available kpis.
        /// </returns>
        XmlDocument GetAvailableKpis();

        /// <summary>
        /// Gets the value of a single KPI by id.
        /// </summary>
        XmlDocument GetKpiValue(string id);

        /// <summary>
        /// Gets traffic forecasts.
        /// Get the traffic forecast data (Optima-XFCDP_v2.0 format) for the requested period.
        /// </summary>
        /// <param name="startTime">
        /// start of the requested period
        /// </param>
        /// <param name="endTime">
        /// end of the requested period
        /// </param>
        /// <returns>
        /// Forecast xml document with base or optimal scenario
        /// </returns>
        XmlDocument GetMidTermForecasts(DateTime startTime, DateTime endTime);

        /// <summary>
        /// Returns true if the green percentage samples were accepted.
        /// </summary>
        bool PushGreenPercentageSamples(XmlDocument xmlDocument);

        /// <summary>
        /// Gives back the service's XML reply for the pushed scenario.
        /// </summary>
        XmlDocument PushScenario(XmlDocument xmlDocument);

        /// <summary>
        /// Gives back the service's XML reply for the pushed simulation group.
        /// </summary>
        XmlDocument PushSimulationGroup(XmlDocument xmlDocument);

        /// <summary>
        /// Deletes a scenario by id; returns true on success.
        /// </summary>
        bool DeleteScenario(int id);

        /// <summary>
        /// Deletes a simulation group by id; returns true on success.
        /// </summary>
        bool DeleteSimulationGroup(int id);

        XmlDocument GetTrcEngineStatus();

        XmlDocument StartTreEngine();

        /// <summary>
        /// Gets KPI results for one simulation group.
        /// </summary>
        KpiResult[] GetKpiResults(int simulationGroupId);

        /// <summary>
        /// Gets KPI results by provider; onlyBase limits them to the base scenario.
        /// </summary>
        KpiResult[] GetKpiResults(int providerId, bool onlyBase);

        XmlDocument GetAllSimulationsGroups();

        XmlDocument GetAllScenarios();

        /// <summary>
        /// Gets every situation publication the service holds.
        /// </summary>
        Task<D2LogicalModel> GetAllSituationPublicationsAsync();

        /// <summary>
        /// Gets situation records for one arc, given its street and tail node.
        /// </summary>
        Task<IEnumerable<SituationRecord>> GetAllSituationPublicationsByArcAsync(string streetId, string tailStreetNodeId);

        List<Subnetwork> GetSubnetworks();
        List<MicroSimulationGroup> GetMicroSimulationGroups();
        MicroSimulationResult GetMicroSimulationResult(string simulationGuid);
        RequestMicroSimulationCmdResult RequestMicroSimulation(RequestMicroSimulationCmd cmd);
        /// <summary>
        /// Gets the simulation package as raw bytes.
        /// </summary>
        byte[] GetSimulationPackage(string simulationGuid);
        
        /// <summary>
        /// Gets the status of a simulation group.
        /// </summary>
        XmlDocument GetSimGroupStatus(int simGroupId);
        /// <summary>
        /// Gets the data of a simulation group.
        /// </summary>
        XmlDocument GetSimGroupData(int simGroupId);
    }
}
