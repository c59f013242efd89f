/*
 * Plain data holder for a device: an integer id, a string Uid, a last update time and a
 * ConsecutiveZerosNumber count.
 */
using Braroro.Elvovia.TC.Libs.DataModels;
using System;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.DTO
{
    public class DeviceDTO
    {
        public int DeviceId { get; set; }
        public string Uid { get; set; }
        public DateTime LastUpdateTime { get; set; }
        public int ConsecutiveZerosNumber { get; set; }
    }
}
