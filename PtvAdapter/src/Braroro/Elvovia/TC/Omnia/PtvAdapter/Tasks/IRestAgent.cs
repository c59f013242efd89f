/*
 * Returns situations as an array through one parameterless call.
 */
using TelroNia;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal interface IRestAgent
    {
        Situation[] GetSituations();
    }
}
