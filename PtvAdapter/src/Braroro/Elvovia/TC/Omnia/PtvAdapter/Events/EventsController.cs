/*
 * Exposes three JSON POST endpoints that each take a batch of road events and pass it to the
 * matching handler. Lane-opened batches go to the lane handler, while speed-reduction and
 * speed-limit-deleted batches both go to the speed-reduction handler. Each action answers a
 * missing body with 400 and the handler's per-event results with 200. Any exception is logged and
 * turned into a 500 whose body is the exception message.
 */
using Microsoft.AspNetCore.Mvc;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Hosting.AspNetCore;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    /// <summary>
    /// Both handlers come in through constructor injection, and the controller keeps no other
    /// state, so each request's outcome depends only on its body and the handlers.
    /// </summary>
    internal class EventsController : HostedControllerBase
    {
        private readonly ILaneOpenedEvtHandler laneOpenedEvtHandler;
        private readonly ISpeedReductionEvtHandler speedReductionEvtHandler;

        public EventsController(
            ILaneOpenedEvtHandler laneOpenedEvtHandler,
            ISpeedReductionEvtHandler speedReductionEvtHandler
        ) {
            this.laneOpenedEvtHandler = laneOpenedEvtHandler;
            this.speedReductionEvtHandler = speedReductionEvtHandler;
        }

        [Microsoft.AspNetCore.Mvc.HttpPost]
        [Microsoft.AspNetCore.Mvc.Route("api/events/notifyLaneOpened")]
        [Microsoft.AspNetCore.Mvc.Consumes(@"application/json")]
        public async Task<ActionResult<IEnumerable<LaneOpenedEvtProcessResult>>> NotifyLaneOpened([Microsoft.AspNetCore.Mvc.FromBody] LaneOpenedEvts req)
        {
            // A request with no body binds to null and is rejected here before any handler call.
            if (req == null) {
                return this.BadRequest();
            }

            try
            {
                // Only the Evts collection is passed on. Refused deletes or pushes come back as
                // error strings inside the results, so they still yield a 200 rather than a 500.
                var result = await laneOpenedEvtHandler.ProcessLaneOpenedEvt(req.Evts);
                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }

        [Microsoft.AspNetCore.Mvc.HttpPost]
        [Microsoft.AspNetCore.Mvc.Route("api/events/notifySpeedReduction")]
        [Microsoft.AspNetCore.Mvc.Consumes(@"application/json")]
        public async Task<ActionResult<IEnumerable<LaneOpenedEvtProcessResult>>> NotifySpeedReduction([Microsoft.AspNetCore.Mvc.FromBody] SpeedReductionEvts req)
        {
            if (req == null) {
                return this.BadRequest();
            }

            try
            {
                // The speed-reduction handler's results are returned with 200 just like lane
                // results.
                var result = await speedReductionEvtHandler.ProcessSpeedReductionEvt(req.Evts);
                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }


        [Microsoft.AspNetCore.Mvc.HttpPost]
        [Microsoft.AspNetCore.Mvc.Route("api/events/notifySpeedLimitDeleted")]
        [Microsoft.AspNetCore.Mvc.Consumes(@"application/json")]
        public async Task<ActionResult<IEnumerable<SpeedLimitDeletedEvtProcessResult>>> NotifySpeedLimitDeleted([Microsoft.AspNetCore.Mvc.FromBody] SpeedLimitDeletedEvts req)
        {
            if (req == null)
            {
                return this.BadRequest();
            }

            try
            {
                // Deletion of speed limits goes through the speed-reduction handler because both
                // of its operations select existing records on the arc by the presence of an
                // impact extension.
                var result = await speedReductionEvtHandler.ProcessSpeedLimitDeletedEvt(req.Evts);
                return Ok(result);
            }
            catch (Exception ex)
            {
                // Logging happens before the message is copied into the response, so the full
                // exception is kept even though the caller sees only its message.
                Logger.Error(ex);
                return StatusCode(500, ex.Message);
            }
        }
    }
}
