/*
 * Exposes HTTP endpoints for KPI and micro-simulation work, mostly thin pass-throughs to the PTV
 * Optima client that log the call and turn any exception into a 500 carrying the exception
 * message. KPI simulation requests go instead to the simulation carrier, which reports failure
 * through the returned event args rather than by throwing. Strategy results first resolve a
 * micro-simulation id through the KPI agent. The "last results" endpoint joins micro-simulation
 * groups, per-simulation results, mapped DTOs and the subnetwork list into one summary per subnet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.Mapping;
using Braroro.Elvovia.TC.Libs.DataLayer.Kpi;
using Braroro.Elvovia.TC.Libs.DataModels.Kpi;
using Braroro.Elvovia.TC.Libs.Hosting.AspNetCore;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation
{
    internal class KpiSimulationController: HostedControllerBase
    {
        private readonly IKpiSimulationCarrier eventCarrier;
        private readonly IPtvOptimaApiClient ptvOptima;
        private readonly IMapperResolver mapper;
        private readonly IJsonSerializer jsonSerializer;
        private readonly IKpiAgent kpiAgent;

        public KpiSimulationController(IKpiSimulationCarrier eventCarrier, IPtvOptimaApiClient ptvOptima,
            IMapperResolver mapper, IJsonSerializer jsonSerializer, IKpiAgent kpiAgent)
        {
            // Only the carrier is checked for null here; the other dependencies are stored as
            // given.
            this.eventCarrier = eventCarrier ?? throw new ArgumentNullException(nameof(eventCarrier));
            this.ptvOptima = ptvOptima;
            this.mapper = mapper;
            this.jsonSerializer = jsonSerializer;
            this.kpiAgent = kpiAgent;
        }

        [HttpGet]
        [Route("api/ping")]
        [ProducesResponseType(200, Type = typeof(string))]
        public ActionResult<string> Ping()
        {
            return OnPing();
        }

        [HttpPost]
        [Route("api/requestKpiSimulation")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(KpiSimulationRequest))]
        [EnableCors("allowAny")]
        public async Task<IActionResult> ProcessKpiSimulation([FromBody] KpiSimulationRequest kpiSimulationRequest)
        {
            // A body that is missing or fails to bind leaves the parameter null, so the request is
            // rejected with 400 before anything is logged or forwarded.
            if (kpiSimulationRequest == null)
            {
                return BadRequest();
            }
            
            Logger.Info("Received new simulation request "+ jsonSerializer.Serialize(kpiSimulationRequest));
            try
            {
                var eventArgs = await eventCarrier.ProcessKpiSimulation(kpiSimulationRequest);
                // The carrier signals failure by setting ErrorMessage, not by throwing, so a
                // non-null message becomes a 500 with that text as the body; otherwise the result
                // list is returned.
                return eventArgs.ErrorMessage == null? Ok(eventArgs.Result) : StatusCode(500, eventArgs.ErrorMessage);
            }catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }

        [HttpPost]
        [Route("api/forceTreEngineSim")]
        [ProducesResponseType(200, Type = typeof(bool))]
        [EnableCors("allowAny")]
        public ActionResult<bool> ForceTreEngineSim()
        {
            Logger.Info("Received ForceTreEngineSim");
            try
            {
                var result = ptvOptima.ForceTreEngineSim();
                // Wrapping the value in an anonymous object makes the JSON body an object with a
                // single result property instead of a bare boolean.
                return Ok(new { result });
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }
        
        [HttpGet]
        [Route("api/getSubnetworks")]
        [ProducesResponseType(200, Type = typeof(List<Subnetwork>))]
        [EnableCors("allowAny")]
        public ActionResult<List<Subnetwork>> GetSubnetworks()
        {
            Logger.Info("Received GetSubnetworks");
            try
            {
                var result = ptvOptima.GetSubnetworks();
                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }

        [HttpGet]
        [Route("api/getMicroSimulationGroups")]
        [ProducesResponseType(200, Type = typeof(List<MicroSimulationGroup>))]
        [EnableCors("allowAny")]
        public ActionResult<List<MicroSimulationGroup>> GetMicroSimulationGroups()
        {
            Logger.Info("Received GetMicroSimulationGroups");
            try
            {
                var result = ptvOptima.GetMicroSimulationGroups();
                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }
        
        [HttpGet]
        [Route("api/getMicroSimulationResult")]
        [ProducesResponseType(200, Type = typeof(MicroSimulationResult))]
        [EnableCors("allowAny")]
        public ActionResult<MicroSimulationResult> GetMicroSimulationResult(string simulationGuid)
        {
            Logger.Info("Received GetMicroSimulationResult " + simulationGuid);
            try
            {
                var result = ptvOptima.GetMicroSimulationResult(simulationGuid);
                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }
        
        [HttpPost]
        [Route("api/requestMicroSimulation")]
        [ProducesResponseType(200, Type = typeof(RequestMicroSimulationCmdResult))]
        [EnableCors("allowAny")]
        public ActionResult<RequestMicroSimulationCmdResult> RequestMicroSimulation(
            [FromBody] RequestMicroSimulationCmd cmd)
        {
            Logger.Info("Received RequestMicroSimulation " + jsonSerializer.Serialize(cmd));
            try
            {
                var result = ptvOptima.RequestMicroSimulation(cmd);
                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }
        
        [HttpGet]
        [Route("api/getSimulationPackage")]
        [ProducesResponseType(200, Type = typeof(FileContentResult))]
        [EnableCors("allowAny")]
        public FileContentResult GetSimulationPackage(string simulationGuid)
        {
            Logger.Info("Received GetSimulationPackage " + simulationGuid);
            // Exceptions are not caught here, unlike the other endpoints; the raw bytes are sent
            // as a download named after the simulation id with a .zip extension.
            var result = ptvOptima.GetSimulationPackage(simulationGuid);
            return new FileContentResult(result, "application/octet-stream")
            {
                FileDownloadName = $"microSimulation_{simulationGuid}.zip"
            };
        }
        
        
        
        [HttpGet]
        [Route("api/getLastMicroSimulationResults")]
        [ProducesResponseType(200, Type = typeof(IEnumerable<MicroSimulationResultsDto>))]
        [EnableCors("allowAny")]
        public ActionResult<IEnumerable<MicroSimulationResultsDto>> GetLastMicroSimulationResults()
        {
            Logger.Info("Received GetLastMicroSimulationResults");
            // Only the first micro-simulation of each group counts, and only if its status is
            // "FINISHED"; a missing entry or status is dropped by the null-conditional fallback to
            // false. Per subnet, the entry with the latest lastUpdate wins. For example, subnet 1
            // with finished "x" at t=10 and "y" at t=20, plus subnet 2 whose first entry is
            // running, yields just {"y"}. ToDictionary throws if two kept entries share a
            // micro-simulation id.
            var lastSimulationsPerSubnet = ptvOptima.GetMicroSimulationGroups()
                .Select(g => new {g.subnetId, microsimulation = g.microSimulations.FirstOrDefault()})
                .Where(l => l.microsimulation?.status.Equals("FINISHED") ?? false)
                .ToLookup(l => l.subnetId).Select(g => g.OrderBy(s => s.microsimulation.lastUpdate).Last())
                .Select(s => s.microsimulation)
                .ToDictionary(s => s.microSimulationId);

            try
            {
                var msResults = new List<MicroSimulationResult>();
                // Makes one result call per selected simulation, so the number of remote calls
                // grows with the number of subnets.
                foreach (var id in lastSimulationsPerSubnet.Keys)
                {
                    msResults.Add(ptvOptima.GetMicroSimulationResult(id));
                }
                var result = mapper.Map<List<MicroSimulationResultsDto>>(msResults);
                foreach (var item in result)
                {
                    // The mapped DTO takes its timestamp from the group entry. The lookup throws
                    // if the mapper yields an id that is not among the selected keys.
                    item.LastUpdate = lastSimulationsPerSubnet[item.microSimulationId].lastUpdate;
                }
                
                //add subnetworks with no microsimulation
                foreach (var subnetId in ptvOptima.GetSubnetworks().Select(sn => sn.subnetId))
                {
                    // Subnets already covered by a finished simulation are skipped, so each subnet
                    // appears at most once from this loop.
                    if (!result.Exists(d => d.subnetId == subnetId))
                    {
                        // Placeholder row for a subnet with no finished latest simulation: it is
                        // reported as "FINISHED" at the current local time with every KPI value
                        // left null.
                        result.Add(new MicroSimulationResultsDto{ subnetId = subnetId, LastUpdate = Clock.Now.ToLocalTime(), status = "FINISHED"});
                    }
                }
                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }

        [HttpGet]
        [Route("api/getStrategyMicroSimulationResult")]
        [ProducesResponseType(200, Type = typeof(MicroSimulationResult))]
        [EnableCors("allowAny")]
        public ActionResult<MicroSimulationResult> GetStrategyMicroSimulationResult(int strategyId)
        {
            Logger.Info($"Received GetStrategyMicroSimulationResult {strategyId}");
            try
            {
                // The strategy id is first resolved to its micro-simulation id through the KPI
                // agent, and that id is then used to fetch the result from the PTV client.
                var strategyMicroSimulation = kpiAgent.GetStrategyMicrosimulation(strategyId);
                var result = ptvOptima.GetMicroSimulationResult(strategyMicroSimulation.MicrosimulationId);
                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }
    }
}
