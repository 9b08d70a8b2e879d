/*
 * Summarizes one tow for display: its id, account name, optional driver and tow time, and the
 * towed vehicle's make, model and year as text.
 */
using Common.DTOs.Account;
using System;

namespace Dispatch.Models
{
    public class TowModel
    {
        public virtual AccountNameDto Account { get; set; }
        public int? DriverId { get; set; }
        public DateTime? TowedDateTime { get; set; }
        public int TowId { get; set; }
        public string VehicleMake { get; set; }
        public string VehicleModel { get; set; }
        public string VehicleYear { get; set; }
    }
}
