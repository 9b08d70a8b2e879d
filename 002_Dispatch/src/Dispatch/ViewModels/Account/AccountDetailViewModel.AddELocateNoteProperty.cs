/*
 * Opens modal dialogs owned by this screen for adding eLocate entries, notes and properties tied
 * to the current Account. Each dialog gets the shared window manager or HTTP client factory. Only
 * the eLocate dialog's result is checked.
 */
using Caliburn.Micro;
using Dispatch.Models;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Mail;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Shell;
using Dispatch.ViewModels.ELocate;
using MimeKit;
using Newtonsoft.Json;
using Refit;
using Dispatch.ViewModels.PropertyManagement;
using MaterialDesignExtensions.Controls;

namespace Dispatch.ViewModels.Account;

public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
{
    public async Task Add_ELocate()
    {

        // ShowDialogAsync yields a nullable bool, so GetELocates reloads only on true; a false or
        // null result leaves the list as it was.
        if (await _windowManager.ShowDialogAsync(
                new ELocateFillViewModel(Account.AccountId, _httpClientFactory), null,
                SetOwnerToThis()) == true)
            await GetELocates();

    }

    public async Task Add_Note()
    {
        // The dialog's result is discarded, so nothing is reloaded here when it closes.
        await _windowManager.ShowDialogAsync(
            new AccountNoteViewModel(Account, _windowManager, _eventAggregator,
                _httpClientFactory), null, SetOwnerToThis());
    }

    public async Task Add_Property()
    {
        // This dialog is keyed by the account's LocationId rather than AccountId, and its result
        // is also ignored.
        await _windowManager.ShowDialogAsync(
            new PropertyManagementDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory, Account.LocationId), null,
            SetOwnerToThis());
       
    }
}
