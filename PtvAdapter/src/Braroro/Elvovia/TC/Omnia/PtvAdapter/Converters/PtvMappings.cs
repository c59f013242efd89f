/*
 * Configures one mapping, from the REST micro-simulation result to MicroSimulationResultsDto. Each
 * KPI named here is read from the source's kpis object and written to the DTO member of the same
 * name. Every one of these members follows the same rule: a nullable double that has no value or
 * holds NaN is written as -1, and anything else is copied unchanged. Consumers of the DTO can
 * therefore test for -1 instead of checking for null or NaN.
 */
using System.Linq.Expressions;
using Braroro.Elvovia.TC.Libs.Mapping.AutoMapper;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
using MicroSimulationResult = Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest.MicroSimulationResult;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters
{
    /// <summary>
    /// Mapping profile built on MapperConfigBase; its registrations are made in the
    /// OnRegisterMappings override below.
    /// </summary>
    public class PtvMappings : MapperConfigBase
    {
        /// <summary>
        /// Traced for one member: kpis.SpeedAvgAvg = 42.3 gives 42.3, null gives -1, and NaN gives
        /// -1. HasValue is tested first, so .Value is read only when a value exists. Because -1 is
        /// also an ordinary number, a KPI that really equals -1 looks the same as a missing one
        /// afterwards. Every expression reads through s.kpis, so the source is expected to carry a
        /// kpis object. A new KPI member needs the same HasValue and IsNaN guard to keep the -1
        /// convention consistent.
        /// </summary>
        protected override void OnRegisterMappings()
        {
            //result
            CreateMap<MicroSimulationResult, MicroSimulationResultsDto>()
                .ForMember(d => d.DelayAvgMax,
                    o => o.MapFrom(s => (s.kpis.DelayAvgMax.HasValue && !double.IsNaN(s.kpis.DelayAvgMax.Value) ? s.kpis.DelayAvgMax.Value : -1)))
                .ForMember(d => d.StopsAvgMax,
                    o => o.MapFrom(s => (s.kpis.StopsAvgMax.HasValue && !double.IsNaN(s.kpis.StopsAvgMax.Value) ? s.kpis.StopsAvgMax.Value : -1)))
                .ForMember(d => d.DelayAvgStD,
                    o => o.MapFrom(s => (s.kpis.DelayAvgStD.HasValue && !double.IsNaN(s.kpis.DelayAvgStD.Value) ? s.kpis.DelayAvgStD.Value : -1)))
                .ForMember(d => d.SpeedAvgAvg, o =>
                    o.MapFrom(s => (s.kpis.SpeedAvgAvg.HasValue && !double.IsNaN(s.kpis.SpeedAvgAvg.Value) ? s.kpis.SpeedAvgAvg.Value : -1)))
                .ForMember(d => d.SpeedAvgMin, o =>
                    o.MapFrom(s => (s.kpis.SpeedAvgMin.HasValue && !double.IsNaN(s.kpis.SpeedAvgMin.Value) ? s.kpis.SpeedAvgMin.Value : -1)))
                .ForMember(d => d.StopsAvgStD,
                    o => o.MapFrom(s => (s.kpis.StopsAvgStD.HasValue && !double.IsNaN(s.kpis.StopsAvgStD.Value) ? s.kpis.StopsAvgStD.Value : -1)))
                .ForMember(d => d.DelayTotStD,
                    o => o.MapFrom(s => (s.kpis.DelayTotStD.HasValue && !double.IsNaN(s.kpis.DelayTotStD.Value) ? s.kpis.DelayTotStD.Value : -1)))
                .ForMember(d => d.StopsTotStD,
                    o => o.MapFrom(s => (s.kpis.StopsTotStD.HasValue && !double.IsNaN(s.kpis.StopsTotStD.Value) ? s.kpis.StopsTotStD.Value : -1)))
                .ForMember(d => d.DelayTotMax,
                    o => o.MapFrom(s => (s.kpis.DelayTotMax.HasValue && !double.IsNaN(s.kpis.DelayTotMax.Value) ? s.kpis.DelayTotMax.Value : -1)))
                .ForMember(d => d.StopsTotMax,
                    o => o.MapFrom(s => (s.kpis.StopsTotMax.HasValue && !double.IsNaN(s.kpis.StopsTotMax.Value) ? s.kpis.StopsTotMax.Value : -1)))
                .ForMember(d => d.StopsAvgAvg,
                    o => o.MapFrom(s => (s.kpis.StopsAvgAvg.HasValue && !double.IsNaN(s.kpis.StopsAvgAvg.Value) ? s.kpis.StopsAvgAvg.Value : -1)))
                .ForMember(d => d.StopsAvgMin,
                    o => o.MapFrom(s => (s.kpis.StopsAvgMin.HasValue && !double.IsNaN(s.kpis.StopsAvgMin.Value) ? s.kpis.StopsAvgMin.Value : -1)))
                .ForMember(d => d.DelayAvgAvg,
                    o => o.MapFrom(s => (s.kpis.DelayAvgAvg.HasValue && !double.IsNaN(s.kpis.DelayAvgAvg.Value) ? s.kpis.DelayAvgAvg.Value : -1)))
                .ForMember(d => d.DelayAvgMin,
                    o => o.MapFrom(s => (s.kpis.DelayAvgMin.HasValue && !double.IsNaN(s.kpis.DelayAvgMin.Value) ? s.kpis.DelayAvgMin.Value : -1)))
                .ForMember(d => d.DelayTotAvg,
                    o => o.MapFrom(s => (s.kpis.DelayTotAvg.HasValue && !double.IsNaN(s.kpis.DelayTotAvg.Value) ? s.kpis.DelayTotAvg.Value : -1)))
                .ForMember(d => d.StopsTotAvg,
                    o => o.MapFrom(s => (s.kpis.StopsTotAvg.HasValue && !double.IsNaN(s.kpis.StopsTotAvg.Value) ? s.kpis.StopsTotAvg.Value : -1)))
                .ForMember(d => d.StopsTotMin,
                    o => o.MapFrom(s => (s.kpis.StopsTotMin.HasValue && !double.IsNaN(s.kpis.StopsTotMin.Value) ? s.kpis.StopsTotMin.Value : -1)))
                .ForMember(d => d.DelayTotMin,
                    o => o.MapFrom(s => (s.kpis.DelayTotMin.HasValue && !double.IsNaN(s.kpis.DelayTotMin.Value) ? s.kpis.DelayTotMin.Value : -1)))
                .ForMember(d => d.SpeedAvgMax,
                    o => o.MapFrom(s => (s.kpis.SpeedAvgMax.HasValue && !double.IsNaN(s.kpis.SpeedAvgMax.Value) ? s.kpis.SpeedAvgMax.Value : -1)))
                .ForMember(d => d.SpeedAvgStD,
                    o => o.MapFrom(s => (s.kpis.SpeedAvgStD.HasValue && !double.IsNaN(s.kpis.SpeedAvgStD.Value) ? s.kpis.SpeedAvgStD.Value : -1)));
                      
        }
    }
}
