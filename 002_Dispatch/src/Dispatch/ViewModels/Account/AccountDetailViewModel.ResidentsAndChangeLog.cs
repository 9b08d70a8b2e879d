/*
 * Opens owned modal dialogs to add a restricted resident, show the account's change log, and ask
 * whether to mark an account with tows inactive.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.ViewModels.ChangeLog;
using Dispatch.ViewModels.VisitorCalls;
using NLog;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        public async Task AddRestrictedResident()
        {
            // Residents are refetched only when the dialog returns true; cancelling or closing it
            // leaves the list as it is.
            if (await _windowManager.ShowDialogAsync(new RestrictedResidentViewModel(Account.AccountId, _eventAggregator, _httpClientFactory), null, SetOwnerToThis()) == true)
                await GetRestrictedResidents();
        }

        public async Task ShowLogChanges()
        {
            // With no account loaded there is no id for the log, so nothing opens.
            if (Account == null) return;

            await _windowManager.ShowDialogAsync(new ChangeLogViewModel("Account", Account.AccountId, _httpClientFactory), null, SetOwnerToThis());
        }

        private async Task<bool> ConfirmMarkInactive()
        {
            // Comparing with true turns a null result, such as from a closed window, into false.
            return await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("This account cannot be deleted as there are tows associated with it. Would you like to mark it as inactive?", "Mark Inactive", "Cancel", ""), null, SetOwnerToThis()) == true;
        }
    }
}
