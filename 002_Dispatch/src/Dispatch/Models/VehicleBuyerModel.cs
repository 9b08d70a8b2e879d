/*
 * Lists a vehicle buyer with contact, first address line, city, fax, status and location.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    public class VehicleBuyerModel
    {
        public string BuyerAddress1 { get; set; }

        public string BuyerCity { get; set; }

        public string BuyerContactFirstName { get; set; }

        /// <summary>
        /// Built on each read and NotMapped. A null first or last name joins as empty and leaves a
        /// stray space.
        /// </summary>
        [NotMapped] public string BuyerContactFullName => BuyerContactFirstName + " " + BuyerContactLastName;

        public string BuyerContactLastName { get; set; }

        public string BuyerFax { get; set; }

        public int BuyerId { get; set; }

        public string BuyerName { get; set; }

        public string BuyerPhone { get; set; }

        public bool Inactive { get; set; }

        public int LocationId { get; set; }
    }
}
