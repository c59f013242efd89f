/*
 * Holds the settings for calling the PtvOptimaRest service: credentials, base address, attempt
 * count, timeout, HTTPS and certificate options, gzip decompression, and a nested
 * PtvOptimaRestEndPoints object with one string per remote operation. IsValid checks that
 * username, password, base address and endpoints are present. It reports every missing item
 * together rather than stopping at the first. Other settings, such as MaxAttempts, Timeout or the
 * certificate path, are not checked by IsValid.
 */
using System;
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("PtvOptimaRest")]
    public class PtvOptimaRestClientConfig : IPtvOptimaRestClientConfig
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public int MaxAttempts { get; set; }

        public string BaseAddress { get; set; }

        /// <summary>
        /// Keeps 100 unless a value is assigned.
        /// </summary>
        public int Timeout { get; set; } = 100;

        public bool BypassHttps { get; set; }

        public bool UseHttps { get; set; }

        public string SecurityCertificationPath { get; set; }

        public string SecurityCertificationPassword { get; set; }

        public PtvOptimaRestEndPoints EndPoints { get; set; }

        public bool UseGzipAutomaticDecompression { get; set; }

        /// <summary>
        /// Collects one ArgumentException per missing item, and whitespace-only strings count as
        /// missing just like null or empty ones. Returns true only when nothing was collected, and
        /// in that case ex is null.
        /// </summary>
        public bool IsValid( out Exception ex)
        {
            ex = null;
            var exceptions = new List<Exception> ();
            if (string.IsNullOrWhiteSpace( this.Username))
            {
                exceptions.Add( new ArgumentException ("Username can't be null", nameof (this.Username)));
            }

            if (string.IsNullOrWhiteSpace(this.Password))
            {
                exceptions.Add( new ArgumentException( "Password can't be null", nameof( this.Password)));
            }

            if (string.IsNullOrWhiteSpace( this.BaseAddress))
            {
                exceptions.Add( new ArgumentException( "BaseAddress can't be null", nameof( this.BaseAddress)));
            }

            if (this.EndPoints == null)
            {
                exceptions.Add( new ArgumentException( "EndPoints can't be null", nameof( this.EndPoints)));
            }

            // Shapes the error by count: none gives null, a single error is returned as is, and
            // two or more are wrapped in one AggregateException. For example, missing Username and
            // Password together give an AggregateException holding both.
            ex = exceptions.Count switch
            {
                0 => null,
                1 => exceptions[0],
                _ => new AggregateException( exceptions)
            };

            return ex == null;
        }
    }

    /// <summary>
    /// One string per remote operation. IsValid only requires that this object exists, not that any
    /// of its strings are set.
    /// </summary>
    public class PtvOptimaRestEndPoints
    {
        public string Login { get; set; }

        public string Logout { get; set; }

        public string PushMeasurements { get; set; }

        public string PushPlateTags { get; set; }

        public string PushInterstageData { get; set; }

        public string PushEvents { get; set; }

        public string GetHarmonized { get; set; }

        public string GetShortTermSimulationStatus { get; set; }
        public string GetMidTermSimulationStatus { get; set; }
        public string GetTermForecasts { get; set; }

        public string GetSituationPublications { get; set; }

        // Scenario
        public string PushScenario { get; set; }

        public string DeleteScenario { get; set; }

        // Simulation Group
        public string DeleteSimulationGroup { get; set; }

        public string DeleteEvent { get; set; }

        public string PushSimulationGroup { get; set; }

        public string GetKpis { get; set; }

        public string GetKpi { get; set; }

        public string GetKpiResultsBySimulationGroup { get; set; }

        //Kpis
        public string GetKpiResultsByProviderId { get; set; }

        public string GetTreEngine { get; set; }
        public string ForceTreEngineSim { get; set; }
    }
}
