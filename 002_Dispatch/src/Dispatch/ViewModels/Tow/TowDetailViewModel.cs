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
        get => foe;
        set
        {
            if (foe == value) return;
            foe = value;
            OnPropertyChanged();
        }
    }

    public DateTime ReportedTime
    {
        get => fof;
        set
        {
            if (fof.Equals(value)) return;
            fof = value;
            OnPropertyChanged();
        }
    }

    public bool RevertButtonTextVisible
    {
        get => fog;
        set
        {
            if (fog == value) return;
            fog = value;
            OnPropertyChanged();
        }
    }

    public bool RevertButtonVisible => Tow is { DaysOfStorage: not null };

    public string ScreenTitle
    {
        get => foh;
        set
        {
            if (string.Equals(foh, value, StringComparison.Ordinal)) return;
            foh = value;
            OnPropertyChanged();
        }
    }

    public ELocateModel SelectedAddress
    {
        get => foi;
        set
        {
            if (Equals(foi, value)) return;
            foi = value;
            OnPropertyChanged();
        }
    }

    public VehicleBuyerNameModel SelectedBuyer
    {
        get => foj;
        set
        {
            if (Equals(foj, value)) return;
            foj = value;
            OnPropertyChanged();
        }
    }

    public ParkingRuleModel SelectedRule
    {
        get => fok;
        set
        {
            if (Equals(fok, value)) return;
            fok = value;
            OnPropertyChanged();
        }
    }

    public BindableCollection<EnumItem> Statuses
    {
        get => fol;
        set
        {
            if (Equals(fol, value)) return;
            fol = value;
            OnPropertyChanged();
        }
    }

    public string StorageString
    {
        get => fom;
        set
        {
            if (string.Equals(fom, value, StringComparison.Ordinal)) return;
            fom = value;
            OnPropertyChanged();
        }
    }

    public bool SupressWarningVisible
    {
        get => fon;
        set
        {
            if (fon == value) return;
            fon = value;
            OnPropertyChanged();
        }
    }

    public bool SurrenderedVisible
    {
        get => foo;
        set
        {
            if (foo == value) return;
            foo = value;
            OnPropertyChanged();
        }
    }

    public TowDetailModel Tow
    {
        get => fop;
        set
        {
            if (Equals(fop, value)) return;
            fop = value;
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
        get => foq;
        set
        {
            if (foq.Equals(value)) return;
            foq = value;
            OnPropertyChanged();
        }
    }

    public bool TowedDateTimeDialogIsOpen
    {
        get => fos;
        set
        {
            if (fos == value) return;
            fos = value;
            OnPropertyChanged();
        }
    }

    public DateTime TowedTime
    {
        get => fot;
        set
        {
            if (fot.Equals(value)) return;
            fot = value;
            OnPropertyChanged();
        }
    }

    public BindableCollection<TowNoteModel> TowNotes
    {
        get => fou;
        set
        {
            if (Equals(fou, value)) return;
            fou = value;
            OnPropertyChanged(nameof(NotesTabBackgroundColor));
            OnPropertyChanged(nameof(NotesTabFontSize));
            OnPropertyChanged(nameof(NotesTabForegroundColor));
            OnPropertyChanged();
        }
    }

    public string TowReasonHint
    {
        get => fov;
        set
        {
            if (string.Equals(fov, value, StringComparison.Ordinal)) return;
            fov = value;
            OnPropertyChanged();
        }
    }

    public ParkingRuleModel TowReasonListBoxSelectedItem
    {
        get => fow;
        set
        {
            if (Equals(fow, value)) return;
            fow = value;
            OnPropertyChanged();
        }
    }

    public BindableCollection<ParkingRuleModel> TowReasons
    {
        get => fox;
        set
        {
            if (Equals(fox, value)) return;
            fox = value;
            OnPropertyChanged();
        }
    }

    public string TowReasonWatermark
    {
        get => foy;
        set
        {
            if (string.Equals(foy, value, StringComparison.Ordinal)) return;
            foy = value;
            OnPropertyChanged();
        }
    }

    public bool TowRequestVisible => Tow is { TowRequestId: not null };

    public BindableCollection<string> TowTypes
    {
        get => foz;
        set
        {
            if (Equals(foz, value)) return;
            foz = value;
            OnPropertyChanged();
        }
    }

    public TowYardProvider TowYardProvider
    {
        get => fpa;
        set
        {
            if (Equals(fpa, value)) return;
            fpa = value;
            OnPropertyChanged();
        }
    }

    public VehicleBuyerProvider VehicleBuyerProvider
    {
        get => fpb;
        set
        {
            if (Equals(fpb, value)) return;
            fpb = value;
            OnPropertyChanged();
        }
    }

    public VehicleModelProvider VehicleModelProvider
    {
        get => fpc;
        set
        {
            if (Equals(fpc, value)) return;
            fpc = value;
            OnPropertyChanged();
        }
    }

    public BindableCollection<VehicleWeightModel> VehicleWeights
    {
        get => fpd;
        set
        {
            if (Equals(fpd, value)) return;
            fpd = value;
            OnPropertyChanged();
        }
    }

    public bool VinDialogIsOpen
    {
        get => fpe;
        set
        {
            if (fpe == value) return;
            fpe = value;
            OnPropertyChanged();
        }
    }

    public bool VinErrorVisible
    {
        get => fpf;
        private set
        {
            if (fpf == value) return;
            fpf = value;
            OnPropertyChanged();
        }
    }

    public bool VinResultPanelVisible
    {
        get => fpg;
        private set
        {
            if (fpg == value) return;
            fpg = value;
            OnPropertyChanged();
        }
    }

    public bool VoidedTowIdVisible
    {
        get => fph;
        set
        {
            if (fph == value) return;
            fph = value;
            OnPropertyChanged();
        }
    }

    public bool VoidedWarningVisible => Tow?.Status == Common.Classes.TowStatus.Voided;

    public bool VoidReleaseVisible
    {
        get => fpi;
        set
        {
            if (fpi == value) return;
            fpi = value;
            OnPropertyChanged();
        }
    }

    public string WarningText
    {
        get => fpj;
        set
        {
            if (string.Equals(fpj, value, StringComparison.Ordinal)) return;
            fpj = value;
            OnPropertyChanged();
        }
    }
    public object YearColor
    {
        get => fpk;
        private set
        {
            if (Equals(fpk, value)) return;
            fpk = value;
            OnPropertyChanged();
        }
    }
    
    public string YearFromVin
    {
        get => fpl;
        private set
        {
            if (string.Equals(fpl, value, StringComparison.Ordinal)) return;
            fpl = value;
            OnPropertyChanged();
        }
    }
    
    private string ImageStorageFolder => $"Tows\\Images\\{Tow?.TowId / 100}";
    private string PreviewStorageFolder => $"Tows\\Previews\\{Tow?.TowId / 100}";
    private string ThumbnailStorageFolder => $"Tows\\Thumbnails\\{Tow?.TowId / 100}";

    public void AccountSelected()
    {
        if (Tow.Account is { IsOnHold: true })
        {
            OnHoldWarningVisible = true;
            WarningText = "Account is on hold " + (Tow.Account.OnHoldEndDate.HasValue ? $"until {Tow.Account.OnHoldEndDate.Value:MM/dd/yy @ hh:mm tt}" : "UFN");
        }
        else
        {
            OnHoldWarningVisible = false;
        }
        if (Tow.Account is not null)
        {
            AddressProvider.AccountId = Tow.Account.AccountId;
            ParkingRuleProvider.AccountId = Tow.Account.AccountId;
            Tow.PoliceDepartment = Tow.Account.PoliceDepartment;
            Tow.LocationId = Tow.Account.LocationId;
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
        if (dialogResult.GetValueOrDefault())
        {
            string[] files = dlg.FileNames;
            int numFiles = files.Count();
            if (numFiles > 0)
            {
                try
                {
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
            List<string> filesToProcess = files.Where(f => f.GetFiletype() == FileAttachment.Type.Image).ToList();
            if (filesToProcess.Count > 0)
            {
                await SetHasPictures(Tow.TowId, true);
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Entity = Entity.Tow,
                    Action = ActionType.Update,
                    Id = Tow.TowId,
                    Location = Tow.LocationId,
                    Images = filesToProcess
                });
            }
        }
    }

    public void BarnacleChanged()
    {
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
        if (_editing) return;
        Tow.IccInvoiceNumber = Tow.Booted ? await GetNextCommercialNumber() : await GetNextInvoiceNumber();
    }

    public void CallTypeSelected()
    {
        if (Tow.CallPatrol == "CALL" && string.IsNullOrWhiteSpace(ReasonText))
        {
            ReasonText = "MANAGEMENT CALL-IN";
        }
    }

    public void ClearSplitDriver()
    {
        Tow.SplitDriver = null;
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
        if (CreateInvoicePdf(Tow, includePayment, true) == null) return;
        NotificationHandler.ShowNotification("Invoice Created", "Invoice has been save to desktop",
            NotificationType.Success, null, 5000);
    }

    public async Task DeleteTow()
    {
        if (!await ConfirmDeletion()) return;
        try
        {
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
            Clipboard.SetText(Tow.Driver.FullName + "/" + Tow.Driver.IccPermitNumber);
        }
    }

    public void DriverSelected()
    {
        if (Tow.Driver is not null)
        {
            Tow.Truck = Tow.Driver.Truck;
            NotifyOfPropertyChange(nameof(Tow));
        }
    }

    public async Task DuplicateTow(bool confirm = true)
    {
        bool? dialogResult;
        if (confirm)
        {
            dialogResult = await _windowManager.ShowDialogAsync(
                new ConfirmationDialogViewModel("Duplicate this tow?", "Yes", "Cancel"));
            if (!dialogResult.GetValueOrDefault()) return;
        }
        try
        {
            int id = await _towRepository.Duplicate(Tow.TowId);
            if (id > -1)
            {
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
        await SendInvoice(SendInvoiceType.InvoiceAndPictures);
    }
}
