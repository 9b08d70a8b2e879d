/*
 * Describes one location by id, name, address, city, phone and color, with a flag telling whether
 * invoices are unprinted.
 */
namespace Dispatch.Models
{
    public class LocationModel
    {
        public string Address { get; set; }
        public string City { get; set; }
        public string Color { get; set; }
        public bool InvoicesNotPrinted { get; set; }
        public int LocationId { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
    }
}
