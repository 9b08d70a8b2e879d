/*
 * Flattened tow summary for mobile clients. Drivers, account and status come as plain text rather
 * than nested DTOs, and the truck and vehicle weight as ids only. It also carries the vehicle,
 * plate, reason for tow, and the tow and release times.
 */
namespace Common.DTOs.Tow;

public class TowDetailMobileDto
{
    public string? AccountName { get; set; }
    public string? Address { get; set; }
    public string? CallPatrol { get; set; }
    public string? Comments { get; set; }
    public string? Driver { get; set; }
    public string? Gvwr { get; set; }
    public string? IccInvoiceNumber { get; set; }
    public string? License { get; set; }
    public string? LicenseState { get; set; }
    public string? ReasonForTow { get; set; }
    public DateTime? ReleasedDateTime { get; set; }
    public string? SplitDriver { get; set; }
    public string? SpotDriver { get; set; }
    public DateTime? TowedDateTime { get; set; }
    public int TowId { get; set; }
    public string TowStatus { get; set; } = null!;
    public int? TruckId { get; set; }
    public string? VehicleColor { get; set; }
    public string? VehicleMake { get; set; }
    public string? VehicleModel { get; set; }
    public int? VehicleWeightId { get; set; }
    public string? VehicleYear { get; set; }
    public string? Vin { get; set; }
}
