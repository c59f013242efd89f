/*
 * Builds an exchange model holding one scenario that wraps the given situations and KPI ids,
 * tagged with this adapter as provider and client. Country and language are derived from the
 * current UI culture each time a property is read. Because of this, the same call can yield
 * different identifiers on threads with different cultures.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroro.Elvovia.TC.Libs.Abstractions;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation
{
    public class SimulationScenarioBuilder : ISimulationScenarioBuilder
    {
        private CultureInfo UiCulture => CultureInfo.CurrentUICulture;
        /// <summary>
        /// Parses the parent culture name, ignoring case, as the enum. Under "de-DE" the parent
        /// name is "de", so a member matching "de" must exist; otherwise Enum.Parse throws and the
        /// build fails.
        /// </summary>
        private TelroNia.CountryEnum CountryEnum => Enum.Parse<TelroNia.CountryEnum>(
            UiCulture.Parent.Name, 
            true);

        public TelroNia.Orca2Model BuildScenario(
            HashSet<int> kpiExternalIds,
            IEnumerable<TelroNia.Situation> situations,
            string scenarioDescription)
        {
            // The root items are a provider header followed by scenario management. Clock.Now is
            // read separately for the management block and for the payload, so the two times can
            // differ slightly.
            return new TelroNia.Orca2Model
            {
                Items = new object[]
                {
                    new TelroNia.Exchange1 {provider = "PtvAdapter"},
                    new TelroNia.ScenarioManagement
                    {
                        publicationTime = Clock.Now,
                        scenario = new[]
                        {
                            new TelroNia.Scenario
                            {
                                // Supplier and publication creator get the full culture name, for
                                // example "de-DE", as their national identifier, while lang gets
                                // only the parent name "de".
                                description = scenarioDescription,
                                d2Envelope = new TelroNia.D2LogicalModel
                                {
                                    exchange = new TelroNia.Exchange
                                    {
                                        supplierIdentification = new TelroNia.InternationalIdentifier
                                        {
                                            country = CountryEnum,
                                            nationalIdentifier = UiCulture.Name
                                        },
                                        clientIdentification = "PtvAdapter"
                                    },
                                    payloadPublication = new TelroNia.SituationPublication
                                    {
                                        lang = UiCulture.Parent.Name,
                                        publicationCreator = new TelroNia.InternationalIdentifier
                                        {
                                            country = CountryEnum,
                                            nationalIdentifier = UiCulture.Name
                                        },
                                        publicationTime = Clock.Now,
                                        situation = situations.ToArray(),
                                    }
                                },
                                idnoSpecified = false,
                                kpiIDs = kpiExternalIds.ToArray()
                            }
                        },
                    }
                }
            };
        }
    }
}
