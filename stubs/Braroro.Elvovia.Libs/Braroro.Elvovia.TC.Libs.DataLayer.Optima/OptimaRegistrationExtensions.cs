// Replaces the platform's Optima data-layer registration (not in the repo) with the database stand-ins.
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.DataAccess;
using Braroro.Elvovia.TC.Libs.DataAccess.SqlServerClient;
using Braroro.Elvovia.TC.Libs.DataLayer.Kpi;
using Braroro.Elvovia.TC.Libs.DataLayer.Measuring;
using Microsoft.Extensions.DependencyInjection;

namespace Braroro.Elvovia.TC.Libs.DataLayer.Optima
{
    public static class OptimaRegistrationExtensions
    {
        /// <summary>Registers the KPI and measurement data access.</summary>
        public static void UseDataLayerOptima(this DependencyFactoryBase factory)
        {
            factory.Services.AddSingleton<IKpiAgent, KpiAgent>();
            factory.Services.AddSingleton<IMeasurementAgent, MeasurementAgent>();
            factory.Services.AddTransient<ISqlServerLink, SqlServerLink>();
            factory.RegisterConfig<IDatabaseConfig, DatabaseConfig>();
        }
    }
}
