/*
 * Holds the search and locate-list filters as change-notifying properties for view binding, and
 * opens the locate and authorized-caller dialogs modally for the current account. The copy command
 * first asks for confirmation. It then passes the dialog's optional checkbox to the repository as
 * the choice to clear existing visitor addresses. On success it reloads the visitor addresses, and
 * on failure it shows an error notification instead.
 */
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.ELocate;
using Notification.Wpf;

namespace Dispatch.ViewModels.Account;

/// <summary>
///     Account details, linked state changes to the datagrid item
/// </summary>
public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
{
    /// <summary>
    /// Defaults: the locate list starts on "Today", the search text is empty and the zone is "*".
    /// Each setter below raises property-changed so bound controls refresh.
    /// </summary>
    private string _locateListSearchParameter = "Today";
    private string? _searchValue = "";
    private string? _searchZone = "*";
    private BindableCollection<Common.DTOs.Account.AccountNameDto>? _accountList;


    public BindableCollection<Common.DTOs.Account.AccountNameDto>? AccountList
    {
        get => _accountList;
        set
        {
            _accountList = value;
            NotifyOfPropertyChange(() => AccountList);
        }
    }

    public string? SearchValue
    {
        get => _searchValue;
        set
        {
            _searchValue = value;
            NotifyOfPropertyChange(() => SearchValue);
        }
    }

    public string? SearchZone
    {
        get => _searchZone;
        set
        {
            _searchZone = value;
            NotifyOfPropertyChange(() => SearchZone);
        }
    }

    public string LocateListSearchParameter
    {
        get => _locateListSearchParameter;
        set
        {
            _locateListSearchParameter = value;
            NotifyOfPropertyChange(() => LocateListSearchParameter);
        }
    }

    /// <summary>
    /// Builds a new locate dialog from the current account's ID and location ID on each call, and
    /// waits until the modal dialog closes.
    /// </summary>
    public async Task OpenLocateDetails()
    {
        var eLocateDetailViewModel = new ELocateDetailViewModel(Account.AccountId,
            Account.LocationId, _windowManager, _eventAggregator, _mapper, _httpClientFactory);

        await _windowManager.ShowDialogAsync(eLocateDetailViewModel, null, SetOwnerToThis());
    }

    public async Task OpenAuthorizedCallerDetails()
    {
        var authorizedCallerDetailViewModel = new AuthorizedCallerDetailViewModel(Account, _windowManager,
            _eventAggregator, _httpClientFactory);

        await _windowManager.ShowDialogAsync(authorizedCallerDetailViewModel, null, SetOwnerToThis());
    }

    public async Task CopyERelocatorAddresses()
    {

        var confirmationDialogViewModel =
            new ConfirmationDialogViewModel(
                "This will copy all eRelocator addresses to visitor addresses, optionally deleting all existing visitor addresses before copying.",
                "Copy", "Cancel", "Delete existing visitor addresses.");

        var result = await _windowManager.ShowDialogAsync(confirmationDialogViewModel, null, SetOwnerToThis());

        // A null result, from a dialog closed without a choice, is treated like Cancel, since only
        // an explicit true continues.
        if (result != true) return;
        
        // The checkbox is read after the dialog closes, so the user's last choice decides whether
        // existing visitor addresses are deleted first.
        var copyAddressesSuccess =
            await _accountRepository.CopyAddressesToVisitor(Account.AccountId,
                confirmationDialogViewModel.OptionalCheckBox);

        if (copyAddressesSuccess)
        {
            // Reloads the visitor list so the copied addresses appear.
            await GetVisitorAddresses();
        }
        else
        {
            NotificationHandler.ShowNotification("Unable to Copy Addresses", "See log for details.",
                NotificationType.Error, "AccountDetailNotificationArea", -1);
        }
    }
}
