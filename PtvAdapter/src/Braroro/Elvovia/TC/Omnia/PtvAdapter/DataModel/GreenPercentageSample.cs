/*
 * Holds one green-percentage sample, identified by id, type, time and asset, whose value is a raw
 * byte array. ToString lists every field except the byte payload Value.
 */
using System;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public class GreenPercentageSample
    {
        public int Id { get; set; }
        public byte[] Value { get; set; }
        public SampleType Type { get; set; }
        public DateTime SampleTime { get; set; }
        public string AssociatedAsset { get; set; }
        public override string ToString()
        {
            return
                $"{nameof(Id)}={Id} {nameof(Type)} {Type} {nameof(SampleTime)}={SampleTime} {nameof(AssociatedAsset)}={AssociatedAsset}";
        }
    }
}
