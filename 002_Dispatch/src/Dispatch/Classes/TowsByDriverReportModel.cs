/*
 * Holds a tows-by-driver report's rows in six lists, one per category (Boots, Heavy, Light,
 * Medium, Split, Spot); any list stays null until it is set.
 */
using Dispatch.Models;
using System.Collections.Generic;

namespace Dispatch.Classes
{
    public class TowsByDriverReportModel
    {
        public List<TowByDriverModel> Boots { get; set; }
        public List<TowByDriverModel> Heavy { get; set; }
        public List<TowByDriverModel> Light { get; set; }
        public List<TowByDriverModel> Medium { get; set; }
        public List<TowByDriverModel> Split { get; set; }
        public List<TowByDriverModel> Spot { get; set; }
    }
}
