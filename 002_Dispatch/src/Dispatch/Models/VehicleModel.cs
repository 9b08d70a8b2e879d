/*
 * Describes a resident's vehicle: plate, VIN, make, model, color, ban and eligibility flags, and a
 * call count for a period.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    public class VehicleModel
    {
        public int CallsInPeriod { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// NotMapped, so no database column backs this value.
        /// </summary>
        [NotMapped] public int Distance { get; set; }

        public int Id { get; set; }

        public bool IsBanned { get; set; }

        public bool IsEligible { get; set; }

        public string Make { get; set; }

        public string Model { get; set; }

        public string Plate { get; set; }

        public int ResidentId { get; set; }

        public string Vin { get; set; }
    }
}
