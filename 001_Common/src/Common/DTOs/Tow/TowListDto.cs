/*
 * One row of a tow list, with vehicle, driver, payment and status fields, plus a selection flag
 * and two derived values, all three excluded from Entity Framework mapping.
 */
using Common.DTOs.Location;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.Tow
{
    public class TowListDto
    {
        public string AccountName { get; set; }
        public bool AccountNoPictures { get; set; }
        public bool Booted { get; set; }
        public string CallPatrol { get; set; }
        public string Comments { get; set; }
        public string DriverName { get; set; }
        public bool DriverNoPay { get; set; }
        public string Gvwr { get; set; }
        public bool HasPictures { get; set; }
        public string IccInvoiceNumber { get; set; }
        public bool InvoicePrinted { get; set; }

        /// <summary>
        /// Selection state held only in memory.
        /// </summary>
        [NotMapped]
        public bool IsChecked { get; set; }

        [NotMapped]
        public string LastSixVin
        {
            get
            {
                // A null VIN, or one shorter than six characters, returns an empty string instead
                // of making Substring throw.
                if (Vin == null || Vin.Length < 6) return string.Empty;
                // Takes the last six characters, so "ABCDEFGHIJ" gives "EFGHIJ".
                return Vin.Substring(Vin.Length - 6, 6);
            }
        }

        public string License { get; set; }
        public string LicenseState { get; set; }
        public LocationNameDto Location { get; set; }
        public int LocationId { get; set; }
        [NotMapped]
        public bool NeedsPictures => !HasPictures && !AccountNoPictures;
        public decimal? PayAmount { get; set; }
        public PaymentMethodDto PayMethod { get; set; }
        public string ReasonForTow { get; set; }
        public DateTime? ReleasedDateTime { get; set; }
        public string SplitDriver { get; set; }
        public string SpotDriver { get; set; }
        public int Status { get; set; }
        public DateTime? TowedDateTime { get; set; }
        public int TowId { get; set; }
        public string TowStatus { get; set; }
        public int? TruckId { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleMake { get; set; }
        public string VehicleModel { get; set; }
        public int? VehicleWeightId { get; set; }
        public string VehicleYear { get; set; }
        public string Vin { get; set; }
    }
}
