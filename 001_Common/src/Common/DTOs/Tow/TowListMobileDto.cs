/*
 * Reduced tow row: vehicle details, plate and state, invoice number, account name, tow reason, tow
 * time and status, with no driver, payment or computed fields.
 */
using System;

namespace Common.DTOs.Tow
{
    public class TowListMobileDto
    {
        public string AccountName { get; set; }
        public bool Booted { get; set; }
        public string IccInvoiceNumber { get; set; }
        public string License { get; set; }
        public string LicenseState { get; set; }
        public string ReasonForTow { get; set; }
        public int Status { get; set; }
        public DateTime? TowedDateTime { get; set; }
        public int TowId { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleMake { get; set; }
        public string VehicleModel { get; set; }
        public int? VehicleWeightId { get; set; }
        public string VehicleYear { get; set; }
        public string Vin { get; set; }
    }
}
