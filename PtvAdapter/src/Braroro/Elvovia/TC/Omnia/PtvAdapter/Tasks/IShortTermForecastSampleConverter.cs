/*
 * Turns short-term forecast XML into read-only lists of ShortTermForecastSample through two
 * overloads.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal interface IShortTermForecastSampleConverter
    {
        /// <summary>
        /// This overload takes a step index, the period start and an optional simulation id filter.
        /// </summary>
        IReadOnlyList<ShortTermForecastSample> GetDataAndConvert(XmlDocument xml, int stepIndex,
            DateTime currentPeriodStart, int? simulationIdFilter);
        /// <summary>
        /// This overload takes a nowcast time, a request period in seconds, a simulation context
        /// and a flag for base simulation data.
        /// </summary>
        IReadOnlyList<ShortTermForecastSample> GetDataAndConvert(
            XmlDocument xml, DateTime currentPeriodStart, DateTime simulationNowcast, int requestPeriodSeconds, SimulationContext simulationContext, bool convertBaseSimData);
    }
}
