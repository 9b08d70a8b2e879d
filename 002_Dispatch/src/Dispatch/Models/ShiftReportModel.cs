/*
 * Describes one tow for a shift report: vehicle, status, payment, storage days and release
 * details. Two read-only properties derive report values from the stored fields: one flags owner
 * or surrendered tows that were not paid online and still lack a payment method, the other turns
 * the status code into a display label.
 */
using Common.DTOs.Tow;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    public class ShiftReportModel
    {
        public bool Booted { get; set; }
        public int? DaysOfStorage { get; set; }
        public string IccInvoiceNumber { get; set; }
        public string License { get; set; }
        /// <summary>
        /// NotMapped keeps this computed flag out of the database mapping. Example: Status Owner,
        /// PaidOnline false and a PayMethod with PayMethodId 0 give true; the same tow paid online
        /// gives false.
        /// </summary>
        [NotMapped]
        public bool MissingPayMethod
        { get
            {
                if (!PaidOnline)
                {
                    // Only these two statuses need a recorded pay method; any other status returns
                    // false.
                    if (Status == (int)TowStatusEnum.Surrendered ||
                        Status == (int)TowStatusEnum.Owner)
                    {
                        return PayMethod == null || !(PayMethod.PayMethodId > 0);
                    }
                }
                return false;
            } }
        public decimal? Oxcart { get; set; }
        public bool PaidOnline { get; set; }
        public decimal? PayAmount { get; set; }
        public PaymentMethodDto PayMethod { get; set; }
        public string PayNumber { get; set; }
        public DateTime? PostedDateTime { get; set; }
        public int? PostedShift { get; set; }
        public string ReleasedToFirstName { get; set; }
        public string ReleasedToLastName { get; set; }
        public int Status { get; set; }
        public string StatusString { get
            {
                // A booted vehicle reads as boot removal whatever its Status.
                if (Booted)
                {
                    return "Boot Removal";
                }

                // Status codes not listed give an empty string.
                return Status switch
                {
                    (int)TowStatusEnum.Owner => "Owner",
                    (int)TowStatusEnum.Junked => "Junked",
                    (int)TowStatusEnum.BilledToAccount => "Bill to Account",
                    (int)TowStatusEnum.NoCharge => "No Charge",
                    (int)TowStatusEnum.Surrendered => "Surrendered",
                    (int)TowStatusEnum.Void => "Void",
                    _ => string.Empty
                };
            } }
        public DateTime? TowedDateTime { get; set; }
        public int TowId { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleMake { get; set; }
        public string VehicleModel { get; set; }
        public string VehicleYear { get; set; }
    }
}
