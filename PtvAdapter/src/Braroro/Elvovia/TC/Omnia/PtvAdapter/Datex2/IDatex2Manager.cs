/*
 * Builds a DATEX II publication in steps: plans become dynamic interstage programs, data-model
 * records become TelroNia records, and ToSituationPublication joins both into one D2LogicalModel.
 */
using System.Collections.Generic;
using TelroNia;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Datex2
{
    internal interface IDatex2Manager
    {
        DynamicInterStageProgram[] GetDynamicInterstageProgramRecords(
            List<ControllerPlan> plans);

        /// <summary>
        /// Both record types are fully qualified because TelroNia and the data model namespace each
        /// declare SituationRecord.
        /// </summary>
        TelroNia.SituationRecord[] ToSituationRecords(
            List<Braroro.Elvovia.TC.Libs.DataModels.SituationRecord> records);

        D2LogicalModel ToSituationPublication(
            TelroNia.SituationRecord[] records,
            DynamicInterStageProgram[] controllerPlans);
    }
}
