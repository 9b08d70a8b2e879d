/*
 * Holds one account's editable settings for a data-bound UI and reports validation through
 * IDataErrorInfo, backed by an AccountDetailValidator. Both the Error property and the string
 * indexer run the full validator on every read. Error joins all messages, and the indexer picks
 * the message for one column. IsOnHold, EsNeedsWeeklyStartDay and NeedsWeeklyStartDay are computed
 * from other fields on each read, and nothing shown raises change notifications for them. The
 * auto-property setters do not call NotifyOfPropertyChange.
 */
using System.ComponentModel;
using Common.DTOs.Account;
using Common.DTOs.OnHold;
using Common.DTOs.Police;
using Dispatch.Validation;

namespace Dispatch.Models;

public class AccountDetailModel : IDataErrorInfo, INotifyPropertyChanged
{
    /// <summary>
    /// Created once per model instance and shared by Error and the indexer, so both see the same
    /// rules.
    /// </summary>
    private readonly AccountDetailValidator _validator = new AccountDetailValidator();

    public int AccountId { get; set; }
    public string AccountPassword { get; set; }
    public bool AddOxcartFee { get; set; }
    public bool AllowAddAddress { get; set; }
    public bool AllowMultipleAddresses { get; set; }
    public bool AllowMultipleDayRegistration { get; set; }
    public bool AllowVisitorCalls { get; set; }
    public IList<AuthorizedCallerDTO> AuthorizedCallers { get; set; }
    public bool? BillingAddressSameAsClient { get; set; }
    public string CallPatrol { get; set; }
    public bool CanCallAnytime { get; set; }
    public bool CheckedForDuplication { get; set; }
    public string Comments { get; set; }
    public bool ConsecutiveDays { get; set; }
    public string ContractNumber { get; set; }
    public decimal? CustomHeavyTowFee { get; set; }
    public decimal? CustomMediumHeavyStorageRate { get; set; }
    public decimal? CustomMediumTowFee { get; set; }
    public decimal? CustomStorageRate { get; set; }
    public decimal? CustomTowFee { get; set; }
    public IList<ELocateModel> ELocates { get; set; }
    public IList<EmailAddressModel> EmailAddresses { get; set; }

    /// <summary>
    /// Re-validates the whole model on each read. The null-conditional call and the { } pattern
    /// fall through to string.Empty when there is no validator or result. For example, two failing
    /// rules give their two messages separated by Environment.NewLine, while no failures give
    /// string.Empty, which binding treats as valid.
    /// </summary>
    public string Error =>
        _validator?.Validate(this) is { } validationResult && validationResult.Errors.Any()
            ? string.Join(Environment.NewLine, validationResult.Errors
                .Select(x => x.ErrorMessage)
                .ToArray())
            : string.Empty;

    public bool? EsConsecutiveDays { get; set; }
    public string EsDefaultPassColor { get; set; }
    public bool EsEnteredDateIsToday { get; set; }

    public bool? EsFixedPeriod { get; set; }

    public bool EsHasExtendedStay { get; set; }
    public int? EsMaximunCallsInPeriod { get; set; }

    /// <summary>
    /// Compares against true because EsFixedPeriod is nullable. For example, EsFixedPeriod true
    /// with EsPeriodLength 1 gives true, while null or false gives false whatever the length.
    /// </summary>
    public bool EsNeedsWeeklyStartDay => EsFixedPeriod == true && EsPeriodLength == 1;
    public bool EsPassColorMatters { get; set; }
    public bool EsPassMultipleColors { get; set; }

    public int EsPeriodLength { get; set; }

    public int? EsRollingPeriodDays { get; set; }
    public bool EsUsePassOnly { get; set; }
    public int? EsWeeklyStartDate { get; set; }

    public bool FixedPeriod { get; set; }

    public bool HasContract { get; set; }
    public bool HasRules { get; set; }
    public bool HasSigns { get; set; }
    public bool HasUnits { get; set; }
    public bool Heavy { get; set; }
    public bool? Inactive { get; set; }
    /// <summary>
    /// Called by binding once per bound property name. Each call runs a fresh validation of the
    /// entire model.
    /// </summary>
    public string this[string columnName]
    {
        get
        {
            //Get validation result
            var x = _validator.Validate(this);
            // If several rules fail for the same property, only the first message is shown. A
            // column with no error, or an unknown name, yields string.Empty.
            var field = x.Errors.FirstOrDefault(e => e.PropertyName == columnName);
            return field != null ? _validator is not null ? field.ErrorMessage : string.Empty : string.Empty;
        }
    }
    
    public bool InitialScan { get; set; }

    /// <summary>
    /// An account counts as on hold when any entry's window contains the current local time. A null
    /// StartDate means the window started long ago, and a null EndDate means it is open-ended. Both
    /// bounds are inclusive. For example, a hold that started yesterday with no end date gives
    /// true. OnHolds must be set before this is read, since Any is called on it directly.
    /// </summary>
    public bool IsOnHold => OnHolds.Any(o => (o.StartDate <= DateTime.Now || o.StartDate is null) &&
                                             (o.EndDate >= DateTime.Now || o.EndDate is null));
    public bool IsPerUnit { get; set; }
    public int LocationId { get; set; }
    public int MaxConsecutiveDays { get; set; }
    public int? MaximumCallsInPeriod { get; set; }
    public int MaxTowsCount { get; set; }
    public int MaxVisitorCallsPerNightPerUnit { get; set; }
    public int MaxVisitorVehiclesPerDay { get; set; }

    /// <summary>
    /// Applies the same rule as EsNeedsWeeklyStartDay to the regular settings. For example,
    /// FixedPeriod true with PeriodLength 1 gives true, and PeriodLength 7 gives false.
    /// </summary>
    public bool NeedsWeeklyStartDay => FixedPeriod && PeriodLength == 1;
    public string Nickname { get; set; }
    public string OfficeInfo { get; set; }
    public string OnHoldApprovalDetail { get; set; }
    public DateTime? OnHoldEndDate { get; set; }
    public string OnHoldPropertyContact { get; set; }
    public string OnHoldReason { get; set; }
    public List<OnHoldDto> OnHolds { get; set; }

    public DateTime? OnHoldStartDate { get; set; }
    public DateTime? OnHoldUpdated { get; set; }
    public IList<ParkingRuleModel> ParkRules { get; set; }
    public int PeriodLength { get; set; }

    public bool PicturesNotRequired { get; set; }
    public PoliceDepartmentNameDto PoliceDepartment { get; set; }
    public bool PrintPasses { get; set; }
    public string PropertyAddress1 { get; set; }
    public string PropertyAddress2 { get; set; }
    public string PropertyBillingAddress1 { get; set; }
    public string PropertyBillingAddress2 { get; set; }
    public string PropertyBillingCity { get; set; }
    public string PropertyBillingName { get; set; }
    public string PropertyBillingState { get; set; }
    public string PropertyBillingZip { get; set; }
    public string PropertyCity { get; set; }
    public string PropertyCounty { get; set; }
    public PropertyManagementModel PropertyManagement { get; set; }
    public string PropertyName { get; set; }
    public string PropertyState { get; set; }
    public string PropertyZip { get; set; }
    public string RequiredAction { get; set; }
    public int? RollingPeriodDays { get; set; }
    public short? RouteNumber { get; set; }
    public bool SendInvoice { get; set; }
    public bool SendOwnerInfo { get; set; }
    public bool SendPictures { get; set; }
    public bool SupressReason { get; set; }
    public string TowRulesCommentary { get; set; }
    public bool TowsCountActive { get; set; }
    public DateTime? TowsCountStartTime { get; set; }
    public bool UnlimitedCalls { get; set; }
    public bool UseCustomRates { get; set; }
    public bool VisitorCallValidForExtended { get; set; }
    public int? VisitorCallValidHours { get; set; }
    public DateTime? VisitorEndTime { get; set; }
    public bool VisitorNoPeriod { get; set; }
    public DateTime? VisitorStartTime { get; set; }
    public int? WeeklyStartDay { get; set; }

    /// <summary>
    /// Starts with an empty delegate, so the event has a target before anyone subscribes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged = delegate { };

    /// <summary>
    /// Protected, so raising PropertyChanged is left to derived types; no setter in this class
    /// calls it.
    /// </summary>
    protected void NotifyOfPropertyChange(PropertyChangedEventArgs eventArgs)
    {
        PropertyChanged?.Invoke(this, eventArgs);
    }
}
