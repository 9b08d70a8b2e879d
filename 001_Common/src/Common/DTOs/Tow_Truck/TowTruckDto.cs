/*
 * Full tow truck record: its number, make, model, year, color, license and VIN, with its location
 * given both as an id and as a nested name object.
 */
using Common.DTOs.Location;

namespace Common.DTOs.Tow_Truck
{
    public class TowTruckDto
    {
        /// <summary>
        /// Nullable, so the inactive status can be left unset.
        /// </summary>
        public bool? Inactive { get; set; }
        public string License { get; set; }
        public LocationNameDto Location { get; set; }
        public int LocationId { get; set; }
        public string TruckColor { get; set; }
        public int TruckId { get; set; }
        public string TruckMake { get; set; }
        public string TruckModel { get; set; }
        public string TruckNumber { get; set; }
        public string TruckYear { get; set; }
        public string Vin { get; set; }
    }
}
