/*
 * Short tow truck record: its id, truck number and license.
 */
namespace Common.DTOs.Tow_Truck
{
    public class TowTruckNumberDto
    {
        public string License { get; set; }
        public int TruckId { get; set; }
        public string TruckNumber { get; set; }
    }
}
