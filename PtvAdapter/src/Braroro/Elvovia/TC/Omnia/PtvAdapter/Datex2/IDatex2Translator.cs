/*
 * Translates to DATEX II pieces: a situation record from two strings, locations from a data-model
 * record, and a severity from an int.
 */
using TelroNia;
using DataModel = Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Datex2
{
    internal interface IDatex2Translator
    {
        SituationRecord ToSituationRecord(
            string datexDob, string datexPhr);

        GroupOfLocations GetLocations(DataModel.SituationRecord src);

        SeverityEnum ToSeverityEnum(int value);
    }
}
