/*
 * One tow row in the tows-by-driver report: account, invoice number, tow time, boot flag and
 * weight class id.
 */
using System;

namespace Dispatch.Models
{
    public class TowByDriverModel
    {
        public string AccountName { get; set; }
        public bool Booted { get; set; }
        public string IccInvoiceNumber { get; set; }
        public DateTime? TowedDateTime { get; set; }
        public int? VehicleWeightId { get; set; }
    }
}
