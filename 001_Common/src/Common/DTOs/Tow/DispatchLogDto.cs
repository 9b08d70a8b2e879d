/*
 * One row of a dispatch log, holding the account, driver, truck, vehicle, fees and tow timeline
 * for a single tow, plus a short VIN form for display.
 */
using Common.DTOs.Account;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Common.DTOs.User;
using Common.DTOs.VehicleProcessing;
using Common.DTOs.ELocate;
using Common.DTOs.VehicleWeight;
using Common.DTOs.Location;
using Common.DTOs.Police;
using Common.DTOs.Tow_Truck;
using Common.DTOs.TowYard;

namespace Common.DTOs.Tow;

public class DispatchLogDto
{
    /// <summary>
    /// The null! initializers only silence nullable warnings, and these strings stay null until a
    /// value is assigned.
    /// </summary>
    public string AccountName { get; set; } = null!;
    public bool Booted { get; set; }
    public string? DriverIccNo { get; set; }
    public string? DriverName { get; set; }
    public string? IccInvoiceNumber { get; set; }
    public decimal? InvoiceFee { get; set; }
    /// <summary>
    /// NotMapped keeps Entity Framework from treating this computed value as a database column.
    /// </summary>
    [NotMapped]
    public string LastSixVin
    {
        get
        {
            // A null VIN or one shorter than six characters gives an empty string, so the range
            // below never goes out of bounds. A 17-character VIN returns its final six characters
            // through the index-from-end range.
            if (Vin == null || Vin.Length < 6)
                return string.Empty;
            else
            {
                return Vin[^6..];
            }
        }
    }
    public string License { get; set; } = null!;
    public string LicenseState { get; set; } = null!;
    public DateTime? NotificationDateTime { get; set; }
    public decimal? PayAmount { get; set; }
    public string? ReasonForTow { get; set; }
    public DateTime? ReleasedDateTime { get; set; }
    public int Status { get; set; }
    public DateTime? TowedDateTime { get; set; }
    public decimal? TowFee { get; set; }
    public string TruckNo { get; set; } = null!;
    public string VehicleColor { get; set; } = null!;
    public string VehicleMake { get; set; } = null!;
    public string VehicleModel { get; set; } = null!;
    public string VehicleYear { get; set; } = null!;
    public string Vin { get; set; } = null!;
}
