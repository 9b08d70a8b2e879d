using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs;
using Common.DTOs.Account;
using Common.DTOs.AccountUpdate;
using Common.DTOs.ExtendedStay;
using Common.DTOs.OnHold;
using Common.DTOs.Visitor;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.Reports.Account.Rules;
using Dispatch.ViewModels.AccountUpdate;
using Dispatch.ViewModels.ChangeLog;
using Dispatch.ViewModels.PropertyManagement;
using Dispatch.ViewModels.Signs;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Microsoft.Win32;
using Notification.Wpf;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Dispatch.Providers;

namespace Dispatch.ViewModels.Account;

public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
{
    public async Task AddNewVisitorAddress()
    {
        if (string.IsNullOrWhiteSpace(NewVisitorAddressText))
        {
            return;
        }

        try
        {
            var id = await _visitorCallRepository.CreateAddress(Account.AccountId, NewVisitorAddressText);
            if (id > 0)
            {
                NewVisitorAddressText = string.Empty;
                await GetVisitorAddresses();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Create Address", "See log for details.",
                    NotificationType.Error, "AccountDetailNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Create Address", e.Message, NotificationType.Error,
                "AccountDetailNotificationArea");
        }
    }

#if REPEAT // adding an on-hold: OpenOnHoldView (OnHoldViewModel, job 23); EditOnHold/OnHoldModel are not in source
    public async Task AddOnHold()
    {
        var hold = new OnHoldModel(Account.AccountId, false, PoliceDeptProvider);
        await _eventAggregator.PublishOnCurrentThreadAsync(new EditOnHold(hold));
    }
#endif

    public async Task AddPictures()
    {
        var dialog = new OpenFileDialog { Multiselect = true };

        if (dialog.ShowDialog() == true)
        {
            var images = dialog.FileNames.ToList();
            if (images.Count > 0)
            {
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Entity = Entity.Account,
                    Action = ActionType.AddImages,
                    Id = Account.AccountId,
                    Location = Account.LocationId,
                    Images = images
                });
            }
        }
    }

#if REPEAT // a new parking rule: EditParkingRules (ParkingRuleViewModel); the range dialogs and ParkingRuleRangeModel are not in source
    public async Task AddRange()
    {
        var rangeModel = new ParkingRuleRangeModel
        {
            AccountId = Account.AccountId,
            LocationId = Account.LocationId
        };

        if (Account.OnHold)
        {
            await _windowManager.ShowDialogAsync(new ParkingRuleRangeOnHoldDialogViewModel(rangeModel,
                AppConstants.MaxParkingRuleRange));
        }
        else
        {
            await _windowManager.ShowDialogAsync(new ParkingRuleRangeDialogViewModel(rangeModel,
                AppConstants.MaxParkingRuleRange));
        }
    }
#endif

#if REPEAT // AddRestrictedResident in AccountDetailViewModel.ResidentsAndChangeLog.cs (RestrictedResidentViewModel); RestrictedResidentNameDialogViewModel is not in source
    public async Task AddRestrictedResident()
    {
        var nameModel = new RestrictedResidentNameModel(Account.AccountId);
        await _windowManager.ShowDialogAsync(new RestrictedResidentNameDialogViewModel(nameModel));
        await GetRestrictedResidents();
    }
#endif

    public void BindStickers()
    {
        if (string.IsNullOrWhiteSpace(SearchTerm))
        {
            VoidedStickers = new BindableCollection<StickerModel>(_stickers);
        }
        else
        {
            VoidedStickers = new BindableCollection<StickerModel>(
                _stickers.Where(s => s.StickerNumber.Contains(SearchTerm)));
        }
    }

    public void CanCallAnytimeChecked()
    {
        Account.VisitorStartTime = null;
        Account.VisitorEndTime = null;
    }

    public async Task ChangeLog()
    {
        var log = new ChangeLogViewModel("Account", Account.AccountId, _httpClientFactory);
        
        await _windowManager.ShowDialogAsync(log, null, SetOwnerToThis());
    }

    public async Task ClearTowCounts()
    {
        try
        {
            var dto = new MaxTowsCountDto
            {
                AccountId = Account.AccountId,
                MaxTowsCount = 0,
                StartTime = null
            };

            if (await _accountRepository.SetMaxTowsCount(dto))
            {
                Account.MaxTowsCount = 0;
                Account.TowsCountStartTime = null;

                NotificationHandler.ShowNotification("Tow Counts Cleared", "Tow counts successfully cleared.",
                    NotificationType.Success, expirationTime: 3000);
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Clear Tow Counts", "See log for details.",
                    NotificationType.Error, "AccountDetailNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Clear Tow Counts", e.Message, NotificationType.Error,
                "AccountDetailNotificationArea");
        }
    }

    public async void CloseWindow()
    {
        await TryCloseAsync();
    }

    public void ConsecutiveChecked()
    {
    }

    public async Task CopyEreloAddresses()
    {
        await CopyERelocatorAddresses();
    }

    public async Task CreateAuthorizedCaller()
    {
        await OpenAuthorizedCallerDetails();
    }

    public async Task CreateELocate()
    {
        await OpenLocateDetails();
    }

    public async Task CreateEmailAddress()
    {
        await EditEmailAddresses();
    }

    public async Task CreateParkingRule()
    {
        await EditParkingRules();
    }

#if REPEAT // Delete in AccountDetailViewModel.Delete.cs (HasTows check, AccountRepository.Delete(id))
    public async Task Delete()
    {
        var dialog = new ConfirmationDialogViewModel($"Are you sure that you want to delete this account {Account.PropertyName}?", "Delete", "Cancel");
        bool? result = await _windowManager.ShowDialogAsync(dialog);

        if (result == null || !result.GetValueOrDefault()) return;

        try
        {
            if (await _accountRepository.Delete(Account.AccountId, AppState.CurrentUser.UserId))
            {
                NotificationHandler.ShowNotification("Deleted", "Account deleted.", NotificationType.Success, expirationTime: 3000);

                await TryCloseAsync();
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Action = ActionType.AccountUpdated
                });
            }
            else
            {
                NotificationHandler.ShowDefaultError("Unable to Delete Account");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Delete Account", e.Message, NotificationType.Error,
                "AccountDetailNotificationArea");
        }
    }
#endif

    public async Task DeleteAllAuthCallers()
    {
        var dialog = new ConfirmationDialogViewModel("Warning: This will delete all authorized callers for this account. Continue?", "Delete", "Cancel");
        bool? result = await _windowManager.ShowDialogAsync(dialog);

        if (result == null || !result.GetValueOrDefault()) return;

        try
        {
            if (await _authorizedCallerRepository.DeleteAllByAccount(Account.AccountId, AppState.CurrentUser.UserId))
            {
                await GetAuthorizedCallers();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Load Authorized Callers", "See log for details.",
                    NotificationType.Error, "AccountDetailNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Load Authorized Callers", e.Message, NotificationType.Error);
        }
    }

    public async Task DeleteAllRules()
    {
        var dialog = new ConfirmationDialogViewModel("Delete all rules for this account?", "Delete", "Cancel");
        bool? result = await _windowManager.ShowDialogAsync(dialog);

        if (result == null || !result.GetValueOrDefault()) return;

        try
        {
            bool deleted = await _accountRepository.DeleteAllRules(Account.AccountId);

            if (deleted)
            {
                ParkingRules = new BindableCollection<ParkingRuleModel>();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Delete Rules", "See log for details.", NotificationType.Error);
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Delete Rules", e.Message, NotificationType.Error);
        }
    }

#if REPEAT // CancelOnHold in AccountDetailViewModel.CancelOnHoldAndEdit.cs; EditOnHold/OnHoldModel are not in source
    public async Task DeleteOnHold(OnHoldDto onHold)
    {
        var hold = new OnHoldModel(Account.AccountId, false, PoliceDeptProvider);
        var mapper = MapperConfig.InitializeAutomapper();
        mapper.Map(onHold, hold);

        await _eventAggregator.PublishOnCurrentThreadAsync(new EditOnHold(hold));
    }
#endif

    public async Task DeleteRestrictedResident(RestrictedResidentDto resident)
    {
        var dialog = new ConfirmationDialogViewModel("Delete this restricted resident?", "Delete", "Cancel");
        bool? result = await _windowManager.ShowDialogAsync(dialog);

        if (result == false) return;

        if (resident == null)
            return;

        try
        {
            bool deleted = await _restrictedResidentRepository.Delete(resident.RestrictedResidentId, AppState.CurrentUser.UserId);
            if (deleted)
            {
                await GetRestrictedResidents();
            }
        }
        catch (AppException)
        {
        }
    }

    public async Task DeleteSticker(StickerModel sticker)
    {
        if (sticker == null)
            return;

        var dialog = new ConfirmationDialogViewModel("Delete this voided sticker?", "Delete", "Cancel");
        bool? result = await _windowManager.ShowDialogAsync(dialog);

        if (result == null || !result.GetValueOrDefault()) return;

        try
        {
            bool deleted = await _voidedStickerRepository.Delete(sticker.Id);
            if (deleted)
            {
                NotificationHandler.ShowNotification("Sticker Deleted", "Voided sticker successfully deleted.",
                    NotificationType.Success, expirationTime: 5000);
                await PostDeleteVoidedToSlack(Account.PropertyName, sticker.StickerNumber);
                await GetVoidedStickers();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Delete Sticker", "See log for details.",
                    NotificationType.Error, "AccountDetailNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Delete Sticker", e.Message, NotificationType.Error,
                                "AccountDetailNotificationArea");
        }
    }

    public async Task EditPropertyManagement()
    {
        if (Account.PropertyManagement != null)
        {
            await _windowManager.ShowDialogAsync(new PropertyManagementDetailViewModel(
                Account.PropertyManagement.ManagementId, _windowManager, _eventAggregator, _httpClientFactory), null,
                SetOwnerToThis());
        }
    }

#if NOT_IN_SOURCE // VisitorCallRepository.CreateNumber and AccountDetailModel.VisitorNumber: no route or member anywhere
    public async Task FillEReloNumber()
    {
        try
        {
            var number = await _visitorCallRepository.CreateNumber(Account.AccountId);
            if (number > 0)
            {
                Account.VisitorNumber = number.ToString();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Get E-Relo Number", "See log for details.",
                    NotificationType.Error, "AccountDetailNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Get E-Relo Number", e.Message, NotificationType.Error,
                "AccountDetailNotificationArea");
        }
    }
#endif

    public async Task GetExtendedStays()
    {
        if (Account == null)
            return;

        try
        {
            var foundExtended = await _extendedStayRepository.GetByAccount(
                            new ExtendedStaysByAccountDto
                            {
                                AccountId = Account.AccountId,
                                Date = ExtendedStayDate
                            });
            ExtendedStays = new BindableCollection<ExtendedStayDto>(foundExtended);
        }
        catch (AppException e)
        {
            ShowExceptionNotification("Extended Stays", e);
        }
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        switch (message.Action)
        {
            case ActionType.Save:
                switch (message.Entity)
                {
                    case Entity.VisitorAddress:
                        await GetVisitorAddresses();

                        break;
                    case Entity.ELocate:
                        await GetELocates();

                        break;
                    case Entity.AuthorizedCaller:
                        await GetAuthorizedCallers();

                        break;
                    case Entity.AccountUpdate:
                        await GetAccountUpdates();

                        break;
                    case Entity.EmailAddress:
                        await GetEmailAddresses();

                        break;
                    case Entity.ParkRule:
                        await GetParkingRules();

                        break;
                    case Entity.AccountNote:
                        await GetAccountNotes();

                        break;
                    case Entity.BannedVehicle:
                        await GetBannedVehicles();

                        break;
                    case Entity.OnHold:
                        await GetOnholds();

                        break;
                    case Entity.PropertyManagement:
                        if (message.Id != 0)
                            Account.PropertyManagement = await _propertyManagementRepository.Get(message.Id.GetValueOrDefault());

                        break;
                    case Entity.AccountWarning:
                        if (Account != null)
                            await GetAccountWarnings(Account.AccountId);

                        break;
                }

                break;
            case ActionType.Updated:
                if (message.Entity == Entity.PropertyManagement)
                {
                    Account.PropertyManagement = await _propertyManagementRepository.Get(message.Id.GetValueOrDefault());
                    await Save(false);
                }

                break;
        }
    }

    public async Task NewAccountNote()
    {
        await Add_Note();
    }

#if REPEAT // Add_Property (PropertyManagementDetailViewModel); the EditPropertyManagement event is not in source
    public async Task NewPropertyManagement()
    {
        await _eventAggregator.PublishOnBackgroundThreadAsync(new EditPropertyManagement());
    }
#endif

    public async Task NewSignOrder()
    {
        await _windowManager.ShowDialogAsync(new SignDetailViewModel(_mapper.Map<AccountNameDto>(Account), _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }

    public void OnHoldUntilFurtherNotice()
    {
        Account.OnHoldStartDate = TimeHelper.RoundUp(DateTime.Now, 5);
        Account.OnHoldEndDate = null;
        NotifyOfPropertyChange(() => RemoveHoldBtnVisisble);
    }

    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }

    public void OpenHoldEndDialog()
    {
        (HoldEndDate, HoldEndTime) = TimeHelper.DateAndTimeFromDate(Account.OnHoldEndDate);

        HoldEndDialogIsOpen = true;
    }

    public void OpenHoldStartDialog()
    {
        (HoldStartDate, HoldStartTime) = TimeHelper.DateAndTimeFromDate(Account.OnHoldStartDate);

        HoldStartDialogIsOpen = true;
    }

    public void OpenStartTimeDialog()
    {
        StartTime = Account.TowsCountStartTime;
        StartTimeDialogIsOpen = true;
    }

    public void PrintRules()
    {
        if (ParkingRules?.Count == 0)
            return;

        var rules = ParkingRules.Where(p => !p.Inactive).ToList();

        var list = new RulesListReport(Account.PropertyName, rules);
        var result = list.GenerateReport();

        if (!result.success)
        {
            NotificationHandler.ShowNotification("Unable to Create Report", result.error, NotificationType.Error);
        }
    }

    public void RemoveOnHold()
    {
        Account.OnHoldStartDate = null;
        Account.OnHoldEndDate = null;
        NotifyOfPropertyChange(() => RemoveHoldBtnVisisble);
    }

    public async Task Save(bool closeWindow)
    {
        if (Account == null)
            throw new ArgumentNullException(nameof(Account));

        if (Account.OnHoldEndDate != null && Account.OnHoldStartDate == null)
        {
            Account.OnHoldStartDate = DateTime.Now;
        }

        var validationResult = new AccountDetailValidator().Validate(Account);
        if (!validationResult.IsValid)
            return;

        if (Account.TowsCountStartTime?.Year < 50)
        {
            Account.TowsCountStartTime = DateTime.Today.AddHours(8);
        }

        try
        {
            if (_oldOnHoldStartDate != Account.OnHoldStartDate || _oldOnHoldEndDate != Account.OnHoldEndDate)
            {
                Account.OnHoldUpdated = DateTime.Now;
            }
        
            if (await _accountRepository.Update(Account))
            {
                await CheckOnHoldChange();

                NotificationHandler.ShowNotification("Updated", "Account successfully updated.", NotificationType.Success, expirationTime: 3000);
            
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Action = ActionType.Save,
                    Entity = Entity.Account
                });
            
                if (closeWindow)
                {
                    await TryCloseAsync();
                }
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Save Account", "See log for details.",
                    NotificationType.Error, "AccountDetailNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Save Account", e.Message, NotificationType.Error,
                "AccountDetailNotificationArea");
        }
    }

    public async Task SaveNewSticker()
    {
        if (string.IsNullOrWhiteSpace(NewStickerText))
            return;

        NewStickerText = NewStickerText.Trim();
        if (StickerExists(NewStickerText))
        {
            NotificationHandler.ShowNotification("Sticker Not Added", $"Sticker '{NewStickerText}' is already in database.",
                NotificationType.Information, "AccountDetailNotificationArea", 3000);
            NewStickerText = string.Empty;
            return;
        }

        try
        {
            StickerCreateUpdateModel model = CreateNewSticker(NewStickerText);

            var id = await _voidedStickerRepository.Create(model);
            if (id > -1)
            {
                NewStickerText = string.Empty;
                await GetVoidedStickers();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Save Sticker", "See log for details.",
                    NotificationType.Error, "AccountDetailNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Save Sticker", e.Message, NotificationType.Error,
                "AccountDetailNotificationArea");
        }
    }

    public async Task SaveTowCounts()
    {
        if (Account == null || Account.MaxTowsCount == 0)
            return;

        try
        {
            var dto = new MaxTowsCountDto
            {
                AccountId = Account.AccountId,
                MaxTowsCount = Account.MaxTowsCount,
                StartTime = Account.TowsCountStartTime?.Year > 50 ? Account.TowsCountStartTime : DateTime.Today.AddHours(8),
                TowsCountActive = Account.TowsCountActive
            };

            if (await _accountRepository.SetMaxTowsCount(dto))
            {
                NotificationHandler.ShowNotification("Tow Counts Updated", "Tow counts successfully updated.",
                    NotificationType.Success, expirationTime: 3000);
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Save Tow Counts", "See log for details.",
                    NotificationType.Error, "AccountDetailNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Save Tow Counts", e.Message, NotificationType.Error,
                "AccountDetailNotificationArea");
        }
    }

#if REPEAT // SetAllTimes in AccountDetailViewModel.SignTimesAndAddresses.cs (SetAllTimesViewModel)
    public async Task SetAllTimes()
    {
        await Account.SetAllTimesToAssignedTimes(_windowManager);
    }
#endif

    public void SetLocation()
    {
        var locations = new List<int> { Account.LocationId };
        PoliceDeptProvider.Locations = locations;
    }

    public async Task ShowAccountUpdateDetail(AccountUpdateListDto accountUpdate)
    {
        if (accountUpdate == null)
            return;

        var detail = new AccountUpdateDetailViewModel(accountUpdate.AccountUpdateId, _windowManager, _eventAggregator,
            _httpClientFactory);

        await _windowManager.ShowDialogAsync(detail, null, SetOwnerToThis());
    }

#if REPEAT // HandleSelectedAddressAsync / OpenVisitorAddress (VisitorAddressViewModel); GroupConfirmViewModel and EditEReloAddress are not in source
    public async Task ShowAddressDetail(VisitorAddressModel address)
    {
        if (address == null)
            return;

        var model = new VisitorAddressModel(address)
        {
            LocationPhrasedId = PoliceDeptProvider.Id,
            PropertyPhrasedId = PoliceDeptProvider.AccountId
        };

        var groupConfirmViewModel = AppState.Locator.GetInstance<GroupConfirmViewModel>();
        groupConfirmViewModel.Account = Account;

        await _eventAggregator.PublishOnCurrentThreadAsync(new EditEReloAddress(model));
    }
#endif

#if REPEAT // HandleSelectedAuthorizedCallerAsync (AuthorizedCallerDetailViewModel); AuthorizedCallerModel and EditAuthorizedCaller are not in source
    public async Task ShowAuthorizedCaller(AuthorizedCallerDTO authorizedCaller)
    {
        if (authorizedCaller == null)
            return;

        var model = new AuthorizedCallerModel(authorizedCaller, PoliceDeptProvider);
        await _eventAggregator.PublishOnBackgroundThreadAsync(new EditAuthorizedCaller(model));
    }
#endif

#if REPEAT // HandleSelectedBannedVehicleAsync (BannedVehicleViewModel); BannedVehicleDetailViewModel/-Model are not in source
    public async Task ShowBannedVehicleDetail(BannedVehicleModel bannedVehicle)
    {
        var model = new BannedVehicleDetailModel
        {
            AccountId = Account.AccountId
        };

        var mapper = MapperConfig.InitializeAutomapper();
        mapper.Map(bannedVehicle, model);
        model.LocationPhrasedId = PoliceDeptProvider.Id;
        model.PropertyPhrasedId = PoliceDeptProvider.AccountId;

        await _windowManager.ShowWindowAsync(new BannedVehicleDetailViewModel(model));
    }
#endif

#if REPEAT // AddELocate (ELocateDetailViewModel); GroupConfirmViewModel and EditELocate are not in source
    public async void ShowELocateDetail(ELocateModel eLocate)
    {
        if (eLocate == null)
            return;

        var model = new ELocateModel(eLocate);

        var groupConfirmViewModel = AppState.Locator.GetInstance<GroupConfirmViewModel>();
        groupConfirmViewModel.ELocate = model;
        groupConfirmViewModel.Account = Account;

        await _eventAggregator.PublishOnCurrentThreadAsync(new EditELocate(model));
    }
#endif

#if REPEAT // AddEmail (EmailAddressViewModel); GroupConfirmViewModel and EditEmailAddress are not in source
    public async Task ShowEmailDetail(EmailAddressModel email)
    {
        if (email == null)
            return;

        var model = new EmailAddressModel(email)
        {
            LocationPhrasedId = PoliceDeptProvider.Id,
            PropertyPhrasedId = PoliceDeptProvider.AccountId
        };

        var group = AppState.Locator.GetInstance<GroupConfirmViewModel>();
        group.Account = Account;

        await _eventAggregator.PublishOnCurrentThreadAsync(new EditEmailAddress(model));
    }
#endif
}
