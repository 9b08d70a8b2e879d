/*
 * Holds one tow record for display and editing, and works out storage days, fees and formatted
 * name and address strings from its raw fields. The day count from CalculatedDaysOfStorage feeds
 * the storage fee, TotalFee, CalculatedTotalFee, TotalStorageString and AdditionalStorage, so
 * changing it changes every fee figure. A stored DaysOfStorage takes the place of the elapsed-time
 * count. Validation follows the IDataErrorInfo pattern: both Error and the indexer run the
 * TowValidator over the whole object each time they are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Dispatch.Extensions;
using Dispatch.Validation;

namespace Dispatch.Models;

public class TowDetailModel : IDataErrorInfo, INotifyPropertyChanged
{
    /// <summary>
    /// One validator per model instance, reused by Error and the indexer; each read re-runs every
    /// rule, so validation cost grows with the number of bound fields.
    /// </summary>
    private readonly TowValidator _validator = new();
    public Common.DTOs.Account.AccountNameDto Account { get; set; }

    public string AdditionalStorage
    {
        get
        {
            if (TowedDateTime == null)
                return string.Empty;
            // Empty when there is no tow time or Status is above zero. Otherwise the amount is
            // TotalFee plus InvoiceFee plus one more StorageRate, so it already includes the
            // current storage days. The suffix compares clock times only: a tow at 14:30 read at
            // 10:00 gives 870 > 600, so " today"; read at 16:00 it gives " tomorrow". The "c"
            // format uses the current culture's currency.
            return Status > 0
                ? string.Empty
                : $"{TotalFee + InvoiceFee.GetValueOrDefault() + StorageRate.GetValueOrDefault():c} after {TowedDateTime?.ToString("h:mm tt")}" +
                  $"{(TowedDateTime.Value.Hour * 60 + TowedDateTime.Value.Minute > DateTime.Now.Hour * 60 + DateTime.Now.Minute ? " today" : " tomorrow")}";
        }
    }

    public bool AddToDoNotTow { get; set; }
    public bool Barnacle { get; set; }
    public bool Booted { get; set; }
    /// <summary>
    /// Defaults to true, so TotalStorageString stays empty until this is cleared.
    /// </summary>
    public bool VehicleNotStored { get; set; } = true;
    public VehicleBuyerNameModel Buyer { get; set; }
    public int CalculatedDaysOfStorage
    {
        get
        {
            if (TowedDateTime == null)
                return 0;
            if (DaysOfStorage == null)
            {
                // Whole days since the tow, truncated, with one extra day when LocationId is 3 and
                // the weight id is 1. For example, 2 days 5 hours gives 2. A tow time in the
                // future gives a negative count, which the cap below leaves alone.
                var value = (DateTime.Now - TowedDateTime)!.Value.Days + (LocationId == 3 && VehicleWeight?.VehicleWeightId == 1 ? 1 : 0);
                // Caps only the computed count, so a tow 45 days old reports 30.
                return value > 30 ? 30 : value;
            }

            // A stored value is returned as is, without the 30-day cap.
            return DaysOfStorage.GetValueOrDefault();
        }
        set
        {
            // Assigning the value already computed leaves DaysOfStorage null, so the count keeps
            // following the clock. Any other value pins it from then on.
            if (CalculatedDaysOfStorage == value)
                return;
            DaysOfStorage = value;
        }
    }

    /// <summary>
    /// A null StorageRate counts as zero, so the fee is 0 whatever the day count.
    /// </summary>
    public decimal CalculatedStorageFee => (decimal)CalculatedDaysOfStorage * StorageRate.GetValueOrDefault();

    /// <summary>
    /// Unlike TotalFee, this total also adds InvoiceFee, treating null as zero.
    /// </summary>
    public decimal CalculatedTotalFee => TowFee.GetValueOrDefault() + CalculatedStorageFee + InvoiceFee.GetValueOrDefault();

    public string CallPatrol { get; set; }
    public string CertifiedMailNumber { get; set; }
    public string Comments { get; set; }
    public bool CommercialTow { get; set; }
    public bool? DamagedInTow { get; set; }
    public string DamageExplaination { get; set; }
    public int? DaysOfStorage { get; set; }
    public int? DaysToAdd { get; set; }
    public bool? DriveAway { get; set; }
    public Common.DTOs.User.UserNameDto Driver { get; set; }
    public bool DriverNoPay { get; set; }
    public string DriversLicense { get; set; }
    public decimal? EarlyLienholderNoticeAccruedCharge { get; set; }
    public string EarlyLienholderNoticeCertifiedMailId { get; set; }
    public decimal? EarlyLienholderNoticeDailyStorageRate { get; set; }
    public decimal? EarlyLienholderNoticeImpoundCharge { get; set; }
    public int? EarlyLienholderNoticeStorageDayCount { get; set; }
    public DateTime? EarlyLienholderNoticeTimestamp { get; set; }
    public ELocateModel ELocator { get; set; }
    public Common.DTOs.User.UserNameDto EnteredByNavigation { get; set; }

    public string Error
    {
        get
        {
            var result = _validator?.Validate(this);
            if (result != null && result.Errors.Any())
                return string.Join(Environment.NewLine, result.Errors.Select(x => x.ErrorMessage).ToArray());
            return string.Empty;
        }
    }

    public string Gvwr { get; set; }
    public bool HasPictures { get; set; }
    public string IccInvoiceNumber { get; set; }
    public decimal? InvoiceFee { get; set; }
    public bool InvoicePrinted { get; set; }
    public string LastSixVin => Vin.LastSix();
    public string License { get; set; }
    public DateTime? LicenseExpirationDate { get; set; }
    public string LicenseState { get; set; }
    public string LienAddress1 { get; set; }
    public string LienAddress2 { get; set; }
    public string LienCity { get; set; }
    public string LienFirstName { get; set; }
    public string LienLastName { get; set; }
    public string LienState { get; set; }
    public string LienZip { get; set; }
    public LocationNameModel Location { get; set; }
    public int LocationId { get; set; }
    public bool? NoInvoiceFee { get; set; }
    public bool? NoLienholderDetail { get; set; }
    public bool? NoOwnerDetail { get; set; }
    public bool NoRecordFound { get; set; }
    public DateTime? NotificationDateTime { get; set; }
    public string OperatorId { get; set; }
    public string OwnerAddress1 { get; set; }
    public string OwnerAddress2 { get; set; }
    public string OwnerCity { get; set; }
    public string OwnerFirstName { get; set; }
    public string OwnerLastName { get; set; }
    public string OwnerSecondaryFirstName { get; set; }
    public string OwnerSecondaryLastName { get; set; }
    public string OwnerState { get; set; }
    public string OwnerZip { get; set; }
    public decimal? Oxcart { get; set; }
    public bool PaidOnline { get; set; }
    public decimal? PayAmount { get; set; }
    public string PayConfirmationCode { get; set; }
    public DateTime? PayDate { get; set; }
    public string PayExpirationDate { get; set; }
    public Common.DTOs.Tow.PaymentMethodDto PayMethod { get; set; }
    public string PayNumber { get; set; }
    public Common.DTOs.Police.PoliceDepartmentNameDto PoliceDepartment { get; set; }
    public DateTime? PostedDateTime { get; set; }
    public int? PostedShift { get; set; }

    public bool PrintCommentsOnInvoice { get; set; }

    [NotMapped]
    public string Purchaser => $"{Buyer?.BuyerName}, {Buyer?.BuyerAddress1}, {Buyer?.BuyerCity}, {Buyer?.BuyerState} {Buyer?.BuyerZip}";
    public string ReasonForTow { get; set; }
    public Common.DTOs.User.UserNameDto ReleasedByNavigation { get; set; }

    public DateTime? ReleasedDateTime { get; set; }

    public string ReleasedTo { get; set; }
    public string ReleasedToAddress1 { get; set; }
    public string ReleasedToAddress2 { get; set; }
    public string ReleasedToCity { get; set; }

    [NotMapped]
    public string ReleasedToCityStateZip
        => ReleasedDateTime == null ? string.Empty : $"{ReleasedToCity}, {ReleasedToState} {ReleasedToZip}";

    public string ReleasedToDlnumber { get; set; }
    public string ReleasedToDlstate { get; set; }
    public string ReleasedToFirstName { get; set; }

    [NotMapped]
    public string ReleasedToFullAddress
    {
        get => ReleasedToAddress1 + ", " + ReleasedToCityStateZip;
    }

    [NotMapped]
    public string ReleasedToFullName
    {
        // Null first or last names concatenate as empty, so an empty record yields a single space.
        get => ReleasedToFirstName + " " + ReleasedToLastName;
    }

    public string ReleasedToLastName { get; set; }
    public string ReleasedToState { get; set; }
    public string ReleasedToZip { get; set; }
    public int? ReplacementTowId { get; set; }
    public Common.DTOs.User.UserNameDto ReportedBy { get; set; }
    public decimal? ScrapValue { get; set; }
    [NotMapped]
    public string ScrapValueString => ScrapValue == null ? string.Empty : ScrapValue.Value.ToString("F2");
    public Common.DTOs.User.UserNameDto SplitDriver { get; set; }
    public Common.DTOs.User.UserNameDto SpotDriver { get; set; }
    public int Status { get; set; }
    public decimal? StorageRate { get; set; }
    public bool SurrenderedKeys { get; set; }
    public bool SurrenderedTitle { get; set; }
    public bool TedVehicle { get; set; }
    public string TitleNumber { get; set; }
    public DateTime? ToBeJunkedDateTime { get; set; }
    /// <summary>
    /// Tow fee plus rate times days, with nulls as zero. For example, a fee of 100, a rate of 20
    /// and 3 days gives 160. Invoice fee is not included.
    /// </summary>
    public decimal TotalFee => TowFee.GetValueOrDefault() + StorageRate.GetValueOrDefault() * CalculatedDaysOfStorage;

    /// <summary>
    /// Uses the same rate times days as TotalFee, without the tow fee. It stays empty while
    /// VehicleNotStored is true.
    /// </summary>
    public string TotalStorageString => VehicleNotStored ? string.Empty : (StorageRate.GetValueOrDefault() * CalculatedDaysOfStorage).ToString("F2");
    public DateTime? TowedDateTime { get; set; }
    public string TowedFrom { get; set; }
    public decimal? TowFee { get; set; }
    [NotMapped]
    public string TowFeeString => TowFee == null ? string.Empty : TowFee.Value.ToString("F2");
    public int TowId { get; set; }
    public int? TowOnSightId { get; set; }
    public int? TowRequestId { get; set; }
    public Common.DTOs.Tow_Truck.TowTruckNumberDto Truck { get; set; }
    public string TruckPlate { get; set; }
    public string VehicleColor { get; set; }
    public string VehicleMake { get; set; }
    public string VehicleModel { get; set; }
    public int? VehicleProcessingId { get; set; }
    public List<VehicleProcessingModel> VehicleProcessings { get; set; }
    public VehicleWeightModel VehicleWeight { get; set; }
    public string VehicleYear { get; set; }
    public string Vin { get; set; }

    public int? VoidedBy { get; set; }

    public DateTime? VoidedDateTime { get; set; }

    public string VoidedReason { get; set; }

    public int? VoidedTowId { get; set; }
    public TowYardModel Yard { get; set; }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    public string this[string columnName] =>
        _validator.Validate(this).Errors.FirstOrDefault(e => e.PropertyName == columnName)?.ErrorMessage ?? string.Empty;
}
