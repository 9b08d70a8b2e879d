/*
 * Holds a driver id with the start and end dates bounding a period.
 */
using System;

namespace Dispatch.Models
{
    public class DriverDateRangeModel
    {
        public int DriverId { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime StartDate { get; set; }
    }
}
