/*
 * TowTruckDto under a client-side name; it adds no members.
 */
using Common.DTOs.Tow_Truck;

namespace Dispatch.Models
{
    public class TowTruckModel : TowTruckDto
    {
    }
}
