/*
 * Data holder for a list of detector strings; the list stays null until assigned, since nothing
 * initializes it.
 */
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.DTO
{
    public class BlockedDetectorsConfigDto
    {
        public List<string> Detectors { get; set; }

        public BlockedDetectorsConfigDto() { }
    }
}
