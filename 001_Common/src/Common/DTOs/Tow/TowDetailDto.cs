/*
 * Full record of a single tow, covering the account, drivers, truck, vehicle, owner and lienholder
 * addresses, payment, release, voiding and early lienholder notice data. Related people and places
 * are attached as nested name DTOs. Two computed properties turn the tow time, an optional stored
 * day count and the storage rate into a storage day count and a storage fee. Entity Framework
 * ignores both because of NotMapped. Setting the day count writes into DaysOfStorage, which from
 * then on overrides the live calculation.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Common.DTOs.Account;
using Common.DTOs.ELocate;
using Common.DTOs.Location;
using Common.DTOs.Police;
using Common.DTOs.Tow_Truck;
using Common.DTOs.TowYard;
using Common.DTOs.User;
using Common.DTOs.VehicleBuyer;
using Common.DTOs.VehicleProcessing;
using Common.DTOs.VehicleWeight;

namespace Common.DTOs.Tow;

public class TowDetailDto
{
    public AccountNameDto? Account { get; set; }
    public bool AddToDoNotTow { get; set; }
    public bool Barnacle { get; set; }
    public bool Booted { get; set; }
    public VehicleBuyerNameDto? Buyer { get; set; }

    /// <summary>
    /// Reading returns DaysOfStorage when it is set. Otherwise it counts whole days from
    /// TowedDateTime to the current local time.
    /// </summary>
    [NotMapped]
    public int CalculatedDaysOfStorage
    {
        get
        {
            // The tow-time check comes first, so without a tow time the result is 0 even when
            // DaysOfStorage holds a value.
            if (TowedDateTime == null)
                return 0;

            if (DaysOfStorage == null)
            {
                // TimeSpan.Days truncates, so a vehicle towed 5 days and 20 hours ago counts 5.
                // When LocationId is 3 and VehicleWeightId is 1, one more day is added, giving 6.
                var days =
                    (DateTime.Now - TowedDateTime).Value.Days +
                    (LocationId == 3 && VehicleWeight?.VehicleWeightId == 1 ? 1: 0);

                // The live count is capped at 30, so a tow 45 days old reports 30. A value stored
                // in DaysOfStorage is returned without this cap.
                return days > 30 ? 30 : days;
            }

            return (int)DaysOfStorage;
        }
        // Assigning stores the value in DaysOfStorage, so later reads return it as given and skip
        // both the live count and the 30-day cap.
        set => DaysOfStorage = value;
    }

    /// <summary>
    /// Multiplies the day count by StorageRate, with a missing rate counting as 0. For example, 6
    /// days at 25.00 gives 150.00.
    /// </summary>
    [NotMapped]
    public decimal CalculatedStorageFee => CalculatedDaysOfStorage * StorageRate!.GetValueOrDefault()!;

    public string? CallPatrol { get; set; }
    public string? CertifiedMailNumber { get; set; }
    public string? Comments { get; set; }
    public bool CommercialTow { get; set; }
    public bool? DamagedInTow { get; set; }
    public string? DamageExplaination { get; set; }
    /// <summary>
    /// When set, this value replaces the live count in CalculatedDaysOfStorage.
    /// </summary>
    public int? DaysOfStorage { get; set; }
    public int? DaysToAdd { get; set; }
    public bool? DriveAway { get; set; }
    public UserNameDto? Driver { get; set; }
    public bool DriverNoPay { get; set; }
    public string? DriversLicense { get; set; }
    /// <summary>
    /// The EarlyLienholderNotice fields keep the charges, daily rate, day count, certified mail id
    /// and time of the early notice to a lienholder.
    /// </summary>
    public decimal? EarlyLienholderNoticeAccruedCharge { get; set; }
    public string? EarlyLienholderNoticeCertifiedMailId { get; set; }
    public decimal? EarlyLienholderNoticeDailyStorageRate { get; set; }
    public decimal? EarlyLienholderNoticeImpoundCharge { get; set; }
    public int? EarlyLienholderNoticeStorageDayCount { get; set; }
    public DateTime? EarlyLienholderNoticeTimestamp { get; set; }

    public ELocateDto? ELocator { get; set; }

    public UserNameDto? EnteredByNavigation { get; set; }

    public string? Gvwr { get; set; }
    public bool HasPictures { get; set; }
    public string? IccInvoiceNumber { get; set; }
    public decimal? InvoiceFee { get; set; }
    public bool InvoicePrinted { get; set; }
    public string? License { get; set; }
    public DateTime? LicenseExpirationDate { get; set; }
    public string? LicenseState { get; set; }
    public string? LienAddress1 { get; set; }
    public string? LienAddress2 { get; set; }

    public string? LienCity { get; set; }
    public string? LienFirstName { get; set; }

    public string? LienLastName { get; set; }

    public string? LienState { get; set; }

    public string? LienZip { get; set; }

    public LocationNameDto? Location { get; set; }

    public int LocationId { get; set; }

    public bool? NoInvoiceFee { get; set; }
    public bool? NoLienholderDetail { get; set; }

    public bool? NoOwnerDetail { get; set; }
    public bool NoRecordFound { get; set; }

    public DateTime? NotificationDateTime { get; set; }
    public string? OperatorId { get; set; }
    public string? OwnerAddress1 { get; set; }
    public string? OwnerAddress2 { get; set; }
    public string? OwnerCity { get; set; }
    public string? OwnerFirstName { get; set; }
    public string? OwnerLastName { get; set; }
    public string? OwnerSecondaryFirstName { get; set; }
    public string? OwnerSecondaryLastName { get; set; }
    public string? OwnerState { get; set; }
    public string? OwnerZip { get; set; }
    public decimal? Oxcart { get; set; }
    public bool PaidOnline { get; set; }
    public decimal? PayAmount { get; set; }
    public string? PayConfirmationCode { get; set; }
    public DateTime? PayDate { get; set; }
    public string? PayExpirationDate { get; set; }
    public PaymentMethodDto? PayMethod { get; set; }
    public string? PayNumber { get; set; }

    public PoliceDepartmentNameDto? PoliceDepartment { get; set; }

    public DateTime? PostedDateTime { get; set; }
    public int? PostedShift { get; set; }
    public bool PrintCommentsOnInvoice { get; set; }
    public string? ReasonForTow { get; set; }

    public UserNameDto? ReleasedByNavigation { get; set; }

    public DateTime? ReleasedDateTime { get; set; }
    public string? ReleasedTo { get; set; }
    public string? ReleasedToAddress1 { get; set; }
    public string? ReleasedToAddress2 { get; set; }
    public string? ReleasedToCity { get; set; }
    public string? ReleasedToDlnumber { get; set; }
    public string? ReleasedToDlstate { get; set; }
    public string? ReleasedToFirstName { get; set; }
    public string? ReleasedToLastName { get; set; }
    public string? ReleasedToState { get; set; }
    public string? ReleasedToZip { get; set; }

    public int? ReplacementTowId { get; set; }

    public UserNameDto? ReportedBy { get; set; }

    public decimal? ScrapValue { get; set; }

    public UserNameDto? SplitDriver { get; set; }

    public UserNameDto? SpotDriver { get; set; }

    public int Status { get; set; }

    public decimal? StorageRate { get; set; }

    public bool SurrenderedKeys { get; set; }
    public bool SurrenderedTitle { get; set; }

    public bool TedVehicle { get; set; }

    public string? TitleNumber { get; set; }
    public DateTime? ToBeJunkedDateTime { get; set; }
    public DateTime? TowedDateTime { get; set; }
    public string? TowedFrom { get; set; }
    public decimal? TowFee { get; set; }
    public int TowId { get; set; }
    public int? TowOnSightId { get; set; }
    public int? TowRequestId { get; set; }

    public TowTruckDto? Truck { get; set; }

    public string? TruckPlate { get; set; }

    public string? VehicleColor { get; set; }
    public string? VehicleMake { get; set; }
    public string? VehicleModel { get; set; }
    /// <summary>
    /// Defaults to true, so a new instance reads as not stored until a caller clears it.
    /// </summary>
    public bool VehicleNotStored { get; set; } = true;
    public int? VehicleProcessingId { get; set; }
    /// <summary>
    /// Processing history for this tow, each entry with its own status and update time.
    /// </summary>
    public List<VehicleProcessingDto>? VehicleProcessings { get; set; }

    public VehicleWeightDto? VehicleWeight { get; set; }
    public string? VehicleYear { get; set; }
    public string? Vin { get; set; }
    public int? VoidedBy { get; set; }
    public DateTime? VoidedDateTime { get; set; }
    public string? VoidedReason { get; set; }
    public int? VoidedTowId { get; set; }

    public TowYardNameDto? Yard { get; set; }
}
