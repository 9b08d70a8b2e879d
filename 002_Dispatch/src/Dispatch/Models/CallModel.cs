/*
 * Records one call as plain data: when and by whom it was taken, the caller's phone and spot, and
 * the linked vehicle.
 */
using System;

namespace Dispatch.Models
{
    public class CallModel
    {
        public DateTime DateCalled { get; set; }

        public string DispatcherInitials { get; set; }

        public int Id { get; set; }

        public string PhoneNumber { get; set; }

        public string Spot { get; set; }

        public VehicleModel Vehicle { get; set; }

        public int VehicleId { get; set; }
    }
}
