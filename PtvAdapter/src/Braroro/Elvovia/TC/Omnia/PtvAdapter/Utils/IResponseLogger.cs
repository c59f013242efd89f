/*
 * Logs a harmonized XML response together with its request time.
 */
using System;
using System.Xml;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
    internal interface IResponseLogger
    {
        void LogHarmonized(XmlDocument xml, DateTime requestTime);
    }
}
