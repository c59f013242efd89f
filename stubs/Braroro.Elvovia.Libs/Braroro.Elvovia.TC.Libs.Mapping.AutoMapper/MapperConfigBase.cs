// Replaces the framework's mapping implementation (not in the repo) with AutoMapper.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AutoMapper;
using Braroro.Elvovia.TC.Libs.Abstractions.Mapping;
using Braroro.Elvovia.TC.Libs.DataLayer.Mistic.Measuring;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Libs.Mapping.AutoMapper
{
    /// <summary>An AutoMapper profile whose maps are made in <see cref="OnRegisterMappings"/>.</summary>
    public abstract class MapperConfigBase : Profile, IMapperConfig
    {
        protected MapperConfigBase()
        {
            OnRegisterMappings();
        }

        protected abstract void OnRegisterMappings();
    }

    /// <summary>The framework's own maps: a simulated measurement to its day-table row, and rows to DataRows.</summary>
    public class FrameworkMappings : MapperConfigBase
    {
        protected override void OnRegisterMappings()
        {
            CreateMap<Measurement, MeasurementSimulatedPredictedBulkDto>()
                .ForMember(d => d.Id_Arc, o => o.Ignore())
                .ForMember(d => d.Id_Simulation, o => o.MapFrom(s => s.GetSimulationId()))
                .ForMember(d => d.Measure_Time, o => o.MapFrom(s => s.MeasurementTime))
                .ForMember(d => d.Speed, o => o.MapFrom(s => s.GetSampleValue<double?>(SampleType.SpeedKmH)))
                .ForMember(d => d.Flow, o => o.MapFrom(s => s.GetSampleValue<double?>(SampleType.VehicleCount)))
                .ForMember(d => d.Density, o => o.MapFrom(s => s.GetSampleValue<double?>(SampleType.VehicleCountPerHundredMeter)))
                .ForMember(d => d.Travel_Time, o => o.MapFrom(s => s.GetSampleValue<double?>(SampleType.TravelTime)));
            CreateMap<MeasurementSimulatedPredictedBulkDto, DataRow>().ConvertUsing((source, row) =>
            {
                foreach (var property in typeof(MeasurementSimulatedPredictedBulkDto).GetProperties())
                {
                    row[property.Name] = property.GetValue(source) ?? DBNull.Value;
                }

                return row;
            });
        }
    }

    public class MapperResolver : IMapperResolver
    {
        private readonly IMapper mapper;

        public MapperResolver(IEnumerable<IMapperConfig> configs)
        {
            mapper = new MapperConfiguration(c =>
            {
                c.AddProfile(new FrameworkMappings());
                foreach (var profile in configs.OfType<Profile>())
                {
                    c.AddProfile(profile);
                }
            }).CreateMapper();
        }

        public TDestination Map<TDestination>(object source) => mapper.Map<TDestination>(source);

        public object Map(object source, object destination, Type sourceType, Type destinationType)
            => mapper.Map(source, destination, sourceType, destinationType);
    }
}
