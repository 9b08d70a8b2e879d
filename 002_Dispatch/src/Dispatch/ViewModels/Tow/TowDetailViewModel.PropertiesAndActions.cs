/*
 * Bindable state and user actions for the tow detail screen, as one part of a partial view model.
 * Most properties pair a backing field with a setter that returns early on an equal value and
 * raises change notification otherwise. A few read-only members are computed from Tow, so the Tow
 * setter re-announces them whenever the whole tow is replaced. The action methods edit the Tow
 * model in place, call the tow and vehicle processing repositories, publish AppEvent and
 * ClientEvent messages through the event aggregator, and report outcomes with notifications. Tow
 * and the _editing flag are the main shared state.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.TowNote;
using Dispatch.Providers;
using Dispatch.Reports.Tow;
using Dispatch.Services;
using Microsoft.Win32;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Dispatch.ViewModels.Tow;

public partial class TowDetailViewModel : Screen, IHandle<AppEvent>
{
    public bool ReportedDateTimeDialogIsOpen
    {
        get => _reportedDateTimeDialogIsOpen;
        set
        {
            // An equal value returns before notifying, so assigning the same value again never
            // raises PropertyChanged. Every other setter in this file follows the same guard.
            if (_reportedDateTimeDialogIsOpen == value) return;
            _reportedDateTimeDialogIsOpen = value;
            OnPropertyChanged();
        }
    }

    public DateTime ReportedTime
    {
        get => _reportedTime;
        set
        {
            // DateTime.Equals compares ticks only, so assigning the same instant with a different
            // Kind counts as unchanged and raises nothing.
            if (_reportedTime.Equals(value)) return;
            _reportedTime = value;
            OnPropertyChanged();
        }
    }

    public bool RevertButtonTextVisible
    {
        get => _revertButtonTextVisible;
        set
        {
            if (_revertButtonTextVisible == value) return;
            _revertButtonTextVisible = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Computed with no backing field: false when Tow is null or its DaysOfStorage is null. The
    /// view learns of a change only when the Tow setter announces this name.
    /// </summary>
    public bool RevertButtonVisible => Tow is { DaysOfStorage: not null };

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            // Ordinal comparison is case-sensitive, so a title that differs only in letter case
            // still counts as a change and notifies.
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) return;
            _screenTitle = value;
            OnPropertyChanged();
        }
    }

    public ELocateModel SelectedAddress
    {
        get => _selectedAddress;
        set
        {
            // The static object.Equals accepts null on either side and otherwise uses the model's
            // own Equals. For a class without an override, that is reference identity.
            if (Equals(_selectedAddress, value)) return;
            _selectedAddress = value;
            OnPropertyChanged();
        }
    }

    public VehicleBuyerNameModel SelectedBuyer
    {
        get => _selectedBuyer;
        set
        {
            if (Equals(_selectedBuyer, value)) return;
            _selectedBuyer = value;
            OnPropertyChanged();
        }
    }

    public ParkingRuleModel SelectedRule
    {
        get => _selectedRule;
        set
        {
            if (Equals(_selectedRule, value)) return;
            _selectedRule = value;
            OnPropertyChanged();
        }
    }

    public BindableCollection<EnumItem> Statuses
    {
        get => _statuses;
        set
        {
            if (Equals(_statuses, value)) return;
            _statuses = value;
            OnPropertyChanged();
        }
    }

    public string StorageString
    {
        get => _storageString;
        set
        {
            if (string.Equals(_storageString, value, StringComparison.Ordinal)) return;
            _storageString = value;
            OnPropertyChanged();
        }
    }

    public bool SupressWarningVisible
    {
        get => _supressWarningVisible;
        set
        {
            if (_supressWarningVisible == value) return;
            _supressWarningVisible = value;
            OnPropertyChanged();
        }
    }

    public bool SurrenderedVisible
    {
        get => _surrenderedVisible;
        set
        {
            if (_surrenderedVisible == value) return;
            _surrenderedVisible = value;
            OnPropertyChanged();
        }
    }

    public TowDetailModel Tow
    {
        get => _tow;
        set
        {
            // Replacing the tow re-announces every member computed from it, because those members
            // have no setters of their own. A new member derived from Tow needs its notification
            // added to this list.
            if (Equals(_tow, value)) return;
            _tow = value;
            OnPropertyChanged(nameof(PoliceTextVisible));
            OnPropertyChanged(nameof(PostedInfoVisible));
            OnPropertyChanged(nameof(RevertButtonVisible));
            OnPropertyChanged(nameof(TowRequestVisible));
            OnPropertyChanged(nameof(VoidedWarningVisible));
            OnPropertyChanged(nameof(ImageStorageFolder));
            OnPropertyChanged(nameof(PreviewStorageFolder));
            OnPropertyChanged(nameof(ThumbnailStorageFolder));
            OnPropertyChanged();
        }
    }

    public DateTime TowedDate
    {
        get => _towedDate;
        set
        {
            if (_towedDate.Equals(value)) return;
            _towedDate = value;
            OnPropertyChanged();
        }
    }

    public bool TowedDateTimeDialogIsOpen
    {
        get => _towedDateTimeDialogIsOpen;
        set
        {
            if (_towedDateTimeDialogIsOpen == value) return;
            _towedDateTimeDialogIsOpen = value;
            OnPropertyChanged();
        }
    }

    public DateTime TowedTime
    {
        get => _towedTime;
        set
        {
            if (_towedTime.Equals(value)) return;
            _towedTime = value;
            OnPropertyChanged();
        }
    }

    public BindableCollection<TowNoteModel> TowNotes
    {
        get => _towNotes;
        set
        {
            if (Equals(_towNotes, value)) return;
            _towNotes = value;
            // Only replacing the whole notes collection refreshes the notes tab styling. Adding or
            // removing items in the existing collection does not pass through this setter.
            OnPropertyChanged(nameof(NotesTabBackgroundColor));
            OnPropertyChanged(nameof(NotesTabFontSize));
            OnPropertyChanged(nameof(NotesTabForegroundColor));
            OnPropertyChanged();
        }
    }

    public string TowReasonHint
    {
        get => _towReasonHint;
        set
        {
            if (string.Equals(_towReasonHint, value, StringComparison.Ordinal)) return;
            _towReasonHint = value;
            OnPropertyChanged();
        }
    }

    public ParkingRuleModel TowReasonListBoxSelectedItem
    {
        get => _towReasonListBoxSelectedItem;
        set
        {
            if (Equals(_towReasonListBoxSelectedItem, value)) return;
            _towReasonListBoxSelectedItem = value;
            OnPropertyChanged();
        }
    }

    public BindableCollection<ParkingRuleModel> TowReasons
    {
        get => _towReasons;
        set
        {
            if (Equals(_towReasons, value)) return;
            _towReasons = value;
            OnPropertyChanged();
        }
    }

    public string TowReasonWatermark
    {
        get => _towReasonWatermark;
        set
        {
            if (string.Equals(_towReasonWatermark, value, StringComparison.Ordinal)) return;
            _towReasonWatermark = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// True only when a tow is loaded and carries a TowRequestId. A null Tow fails the property
    /// pattern and gives false.
    /// </summary>
    public bool TowRequestVisible => Tow is { TowRequestId: not null };

    public BindableCollection<string> TowTypes
    {
        get => _towTypes;
        set
        {
            if (Equals(_towTypes, value)) return;
            _towTypes = value;
            OnPropertyChanged();
        }
    }

    public TowYardProvider TowYardProvider
    {
        get => _towYardProvider;
        set
        {
            if (Equals(_towYardProvider, value)) return;
            _towYardProvider = value;
            OnPropertyChanged();
        }
    }

    public VehicleBuyerProvider VehicleBuyerProvider
    {
        get => _vehicleBuyerProvider;
        set
        {
            if (Equals(_vehicleBuyerProvider, value)) return;
            _vehicleBuyerProvider = value;
            OnPropertyChanged();
        }
    }

    public VehicleModelProvider VehicleModelProvider
    {
        get => _vehicleModelProvider;
        set
        {
            if (Equals(_vehicleModelProvider, value)) return;
            _vehicleModelProvider = value;
            OnPropertyChanged();
        }
    }

    public BindableCollection<VehicleWeightModel> VehicleWeights
    {
        get => _vehicleWeights;
        set
        {
            if (Equals(_vehicleWeights, value)) return;
            _vehicleWeights = value;
            OnPropertyChanged();
        }
    }

    public bool VinDialogIsOpen
    {
        get => _vinDialogIsOpen;
        set
        {
            if (_vinDialogIsOpen == value) return;
            _vinDialogIsOpen = value;
            OnPropertyChanged();
        }
    }

    public bool VinErrorVisible
    {
        get => _vinErrorVisible;
        // Private setter, so only this view model decides when the VIN error shows.
        private set
        {
            if (_vinErrorVisible == value) return;
            _vinErrorVisible = value;
            OnPropertyChanged();
        }
    }

    public bool VinResultPanelVisible
    {
        get => _vinResultPanelVisible;
        private set
        {
            if (_vinResultPanelVisible == value) return;
            _vinResultPanelVisible = value;
            OnPropertyChanged();
        }
    }

    public bool VoidedTowIdVisible
    {
        get => _voidedTowIdVisible;
        set
        {
            if (_voidedTowIdVisible == value) return;
            _voidedTowIdVisible = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// With a null Tow, the lifted comparison of null against the Voided value is false, so no
    /// warning shows before a tow loads.
    /// </summary>
    public bool VoidedWarningVisible => Tow?.Status == (int)Common.Classes.TowStatus.Voided;

    public bool VoidReleaseVisible
    {
        get => _voidReleaseVisible;
        set
        {
            if (_voidReleaseVisible == value) return;
            _voidReleaseVisible = value;
            OnPropertyChanged();
        }
    }

    public string WarningText
    {
        get => _warningText;
        set
        {
            if (string.Equals(_warningText, value, StringComparison.Ordinal)) return;
            _warningText = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// Typed as object, so the view receives whatever value this class assigns. Equality goes
    /// through object.Equals, and only this class can set it.
    /// </summary>
    public object YearColor
    {
        get => _yearColor;
        private set
        {
            if (Equals(_yearColor, value)) return;
            _yearColor = value;
            OnPropertyChanged();
        }
    }
    
    public string YearFromVin
    {
        get => _yearFromVin;
        private set
        {
            if (string.Equals(_yearFromVin, value, StringComparison.Ordinal)) return;
            _yearFromVin = value;
            OnPropertyChanged();
        }
    }
    
    /// <summary>
    /// The path is rebuilt from the current Tow on each read. Dividing the id by 100 puts each
    /// hundred tows in one folder; for an integer id of 12345 the path is Tows\Images\123. A null
    /// Tow leaves the last segment empty, because a null interpolates as nothing.
    /// </summary>
    private string ImageStorageFolder => $"Tows\\Images\\{Tow?.TowId / 100}";
    private string PreviewStorageFolder => $"Tows\\Previews\\{Tow?.TowId / 100}";
    private string ThumbnailStorageFolder => $"Tows\\Thumbnails\\{Tow?.TowId / 100}";

    /// <summary>
    /// Reacts to a newly chosen account. It shows or hides the on-hold warning, then points the
    /// providers, the police department and the location at that account, and recomputes rates and
    /// address.
    /// </summary>
    public void AccountSelected()
    {
        // The property pattern is null-safe: a null Account falls to the else branch and hides the
        // warning.
        if (Tow.Account is { IsOnHold: true })
        {
            OnHoldWarningVisible = true;
            // The text ends with the end date in MM/dd/yy @ hh:mm tt form, a 12-hour clock with AM
            // or PM, or with UFN when there is no end date. When the account is not on hold, the
            // old text stays and is only hidden.
            WarningText = "Account is on hold " + (Tow.Account.OnHoldEndDate.HasValue ? $"until {Tow.Account.OnHoldEndDate.Value:MM/dd/yy @ hh:mm tt}" : "UFN");
        }
        else
        {
            OnHoldWarningVisible = false;
        }
        if (Tow.Account is not null)
        {
            // Provider account ids change before SetRates and SetAddress are called, so any
            // provider lookups inside those calls see the new account. Keep this order.
            AddressProvider.AccountId = Tow.Account.AccountId;
            ParkingRuleProvider.AccountId = Tow.Account.AccountId;
            Tow.PoliceDepartment = Tow.Account.PoliceDepartment;
            Tow.LocationId = Tow.Account.LocationId;
            // The locator chosen under the previous account is dropped rather than carried over to
            // the new one.
            Tow.ELocator = null;
            SetRates();
            SetAddress();
            NotifyOfPropertyChange(() => Tow.PoliceDepartment);
            SetSupressWarningVisibility();
        }
    }

    public async Task AddDocument()
    {
        OpenFileDialog dlg = new() { Multiselect = true };
        bool? dialogResult = dlg.ShowDialog();
        // ShowDialog returns a nullable bool. GetValueOrDefault turns a cancel or a null result
        // into false, so nothing happens.
        if (dialogResult.GetValueOrDefault())
        {
            string[] files = dlg.FileNames;
            int numFiles = files.Count();
            // An empty selection skips processing altogether.
            if (numFiles > 0)
            {
                try
                {
                    // Only AppException is caught and shown. Any other exception from ProcessFiles
                    // propagates to the caller.
                    await ProcessFiles(files);
                }
                catch (AppException ex)
                {
                    NotificationHandler.ShowNotification("Unable to Save Document", ex.Message,
                        NotificationType.Error, "AccountDetailNotificationArea");
                }
            }
        }
    }

    public async Task AddImages()
    {
        OpenFileDialog dlg = new() { Multiselect = true };
        bool? dialogResult = dlg.ShowDialog();
        if (dialogResult.GetValueOrDefault())
        {
            string[] files = dlg.FileNames;
            // Files whose type is not Image are silently dropped, so a selection made up only of
            // documents does nothing.
            List<string> filesToProcess = files.Where(f => f.GetFiletype() == FileAttachment.Type.Image).ToList();
            if (filesToProcess.Count > 0)
            {
                // The tow is flagged as having pictures before the hand-off. The published
                // AppEvent carries the image paths, the tow id and the location to its handlers on
                // a background thread.
                await SetHasPictures(Tow.TowId, true);
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Entity = Entity.Tow,
                    Action = ActionType.AddImages,
                    Id = Tow.TowId,
                    Location = Tow.LocationId,
                    Images = filesToProcess
                });
            }
        }
    }

    public void BarnacleChanged()
    {
        // A barnacle implies a boot. Turning Barnacle on forces Booted on, and BootedChanged
        // clears Barnacle when the boot comes off, so these two handlers never leave Barnacle true
        // with Booted false.
        if (Tow.Barnacle)
        {
            Tow.Booted = true;
        }
    }

    public void BillBack()
    {
        BillBackReport report = new(Tow);
        (bool success, string errorMessage) = report.GenerateReport();
        if (!success)
        {
            NotificationHandler.ShowNotification("Unable to Generate Bill-Back Report", errorMessage,
                NotificationType.Error, "YardListNotificationArea");
        }
    }

    public async Task BootedChanged()
    {
        if (!Tow.Booted)
        {
            Tow.Barnacle = false;
        }
        // While editing an existing tow the invoice number is kept. Otherwise a booted tow gets
        // the next commercial number and an unbooted one the next regular invoice number.
        if (_editing) return;
        Tow.IccInvoiceNumber = Tow.Booted ? await GetNextCommercialNumber() : await GetNextInvoiceNumber();
    }

    public void CallTypeSelected()
    {
        // Fills the reason only when it is blank, and only on an exact, case-sensitive match with
        // CALL; text already typed is kept.
        if (Tow.CallPatrol == "CALL" && string.IsNullOrWhiteSpace(ReasonText))
        {
            ReasonText = "MANAGEMENT CALL-IN";
        }
    }

    public void ClearSplitDriver()
    {
        Tow.SplitDriver = null;
        // Clearing a field inside Tow does not run the Tow setter, so the whole Tow is
        // re-announced for bindings beneath it to re-read.
        NotifyOfPropertyChange(nameof(Tow));
    }

    public void ClearSpotDriver()
    {
        Tow.SpotDriver = null;
        NotifyOfPropertyChange(nameof(Tow));
    }

    public async Task CloseWindow()
    {
        await this.TryCloseAsync();
    }
    public void CloseVinDialog()
    {
        VinDialogIsOpen = false;
    }

    public void CopyReleaseInfo()
    {
        // Copies the release fields one by one from Tow into ReleaseInfo, with PayMethod landing
        // in PaymentMethod. A new release field must be added here by hand.
        ReleaseInfo.ReleasedToAddress1 = Tow.ReleasedToAddress1;
        ReleaseInfo.ReleasedToAddress2 = Tow.ReleasedToAddress2;
        ReleaseInfo.ReleasedToCity = Tow.ReleasedToCity;
        ReleaseInfo.ReleasedToFirstName = Tow.ReleasedToFirstName;
        ReleaseInfo.ReleasedToLastName = Tow.ReleasedToLastName;
        ReleaseInfo.ReleasedToDlnumber = Tow.ReleasedToDlnumber;
        ReleaseInfo.ReleasedToState = Tow.ReleasedToState;
        ReleaseInfo.ReleasedToZip = Tow.ReleasedToZip;
        ReleaseInfo.ReleasedDateTime = Tow.ReleasedDateTime;
        ReleaseInfo.PaymentMethod = Tow.PayMethod;
        ReleaseInfo.PayNumber = Tow.PayNumber;
        ReleaseInfo.PayExpirationDate = Tow.PayExpirationDate;
    }

    public void CopyVinInfo()
    {
        // Each decoded value overwrites the tow only when it is non-blank, so a partial VIN decode
        // keeps the existing year, make or model. The dialog closes either way.
        if (!string.IsNullOrWhiteSpace(YearFromVin))
        {
            Tow.VehicleYear = YearFromVin;
        }
        if (!string.IsNullOrWhiteSpace(MakeFromVin))
        {
            Tow.VehicleMake = MakeFromVin;
        }
        if (!string.IsNullOrWhiteSpace(ModelFromVin))
        {
            Tow.VehicleModel = ModelFromVin;
        }
        VinDialogIsOpen = false;
    }

    public void CreateInvoice(bool includePayment)
    {
        // A null result from CreateInvoicePdf means no invoice was produced, so the success
        // message is skipped.
        if (CreateInvoicePdf(Tow, includePayment, true) == null) return;
        NotificationHandler.ShowNotification("Invoice Created", "Invoice has been save to desktop",
            NotificationType.Success, null, 5000);
    }

    public async Task DeleteTow()
    {
        // Delete must return true before anything is removed. A false result leaves the tow and
        // the window as they are.
        if (!await Delete()) return;
        try
        {
            // A false result and an AppException are both reported in the tow detail area. On
            // success, AppEvent goes out first, then a ClientEvent scoped to the tow's location,
            // and then the window closes.
            if (await _towRepository.Delete(Tow.TowId))
            {
                NotificationHandler.ShowNotification("Deleted", "Tow successfully deleted", NotificationType.Success, null, 5000);
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Action = ActionType.Delete,
                    Entity = Entity.Tow
                });
                await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
                {
                    Action = ActionType.Delete,
                    Entity = Entity.Tow,
                    Locations = new List<int> {Tow.LocationId}
                });
                await TryCloseAsync();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Delete Tow",
                    "See log for details.",
                    NotificationType.Error,
                    "TowDetailNotificationArea");
            }
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Delete Tow",
                ex.Message,
                NotificationType.Error,
                "TowDetailNotificationArea");
        }
    }

    public void DriverGotFocus()
    {
        if (Tow.Driver is not null)
        {
            // Copies the driver as FullName/IccPermitNumber, so a driver named A B with permit 123
            // becomes A B/123.
            Clipboard.SetText(Tow.Driver.FullName + "/" + Tow.Driver.IccPermitNumber);
        }
    }

    public void DriverSelected()
    {
        if (Tow.Driver is not null)
        {
            // The truck follows the chosen driver; clearing the driver leaves the current truck in
            // place.
            Tow.Truck = Tow.Driver.Truck;
            NotifyOfPropertyChange(nameof(Tow));
        }
    }

    public async Task DuplicateTow(bool confirm = true)
    {
        bool? dialogResult;
        if (confirm)
        {
            // Passing confirm as false skips the dialog. When asked, a cancel or a null result
            // returns without duplicating.
            dialogResult = await _windowManager.ShowDialogAsync(
                new ConfirmationDialogViewModel("Duplicate this tow?", "Yes", "Cancel"));
            if (!dialogResult.GetValueOrDefault()) return;
        }
        try
        {
            // A tow with no driver passes a user id of 0 to the duplicate call.
            int id = await _towRepository.Duplicate(Tow.TowId, Tow.Driver?.UserId ?? 0);
            // Any id of zero or more counts as success; -1 or lower is treated as failure.
            if (id > -1)
            {
                // A failed vehicle processing entry only raises a warning. The duplicate still
                // counts as done, and the success path continues.
                if (!await _vehicleProcessingRepository.Create(Tow.LocationId, id, VehicleProcessingStatus.Unassigned))
                {
                    NotificationHandler.ShowNotification("Unable to Create Vehicle Processing Entry",
                        "See log for details.",
                        NotificationType.Warning);
                }

                NotificationHandler.ShowNotification("Success", "Tow successfully duplicated.",
                    NotificationType.Success, null, 5000);
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Entity = Entity.Tow,
                    Action = ActionType.Delete
                });
                await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
                {
                    Action = ActionType.Delete,
                    Entity = Entity.Tow,
                    Locations = new List<int> {Tow.LocationId}
                });
                await TryCloseAsync();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Duplicate Tow", "See log for details.", NotificationType.Error,
                    "TowDetailNotificationArea");
            }
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Duplicate Tow", ex.Message, NotificationType.Error,
                "TowDetailNotificationArea");
        }
    }

    public void ELocatorMouseDown()
    {
        if (Tow.ELocator is not null)
        {
            Clipboard.SetText(Tow.ELocator.ELocatorNumber);
        }
    }

    public async Task EmailInvoice()
    {
        // Sends the invoice together with the tow's pictures through SendInvoice.
        await SendInvoice(SendInvoiceType.InvoiceAndPictures);
    }
}
