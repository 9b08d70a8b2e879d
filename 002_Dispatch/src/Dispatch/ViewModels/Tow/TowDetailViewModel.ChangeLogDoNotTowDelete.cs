/*
 * Opens dialogs from the tow detail screen, each owned by this view. The change log opens only
 * once a tow is loaded. The do-not-tow check first needs an account and a plate. Delete only asks
 * for confirmation and returns the answer, leaving the removal to its caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Windows;
using Dispatch.Models;
using NLog;
using Caliburn.Micro;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.ChangeLog;

namespace Dispatch.ViewModels.Tow
{
    public partial class TowDetailViewModel : Screen, IHandle<AppEvent>
    {
        public async Task ChangeLog()
        {
            if (Tow is null)
            {
                return;
            }

            // The "Tow" label and TowId are passed so the log dialog can load this tow's history.
            await _windowManager.ShowDialogAsync(new ChangeLogViewModel("Tow", Tow.TowId, this._httpClientFactory), null, SetOwnerToThis());
        }

        public async Task CheckDoNotTow()
        {
            // A whitespace-only plate counts as missing.
            if (Tow.Account is null || string.IsNullOrWhiteSpace(Tow.License))
            {
                await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel(
                    "Account and plate number must be entered before vehicle can be checked for do-not-tow.", "OK", null));
                return;
            }
            
            await _windowManager.ShowDialogAsync(new DoNotTowViewModel(
                Tow.Account, Tow.License, _windowManager, _eventAggregator, _httpClientFactory), null,
                SetOwnerToThis());
        }

        public async Task<bool> Delete()
        {
            var deleteResult = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete this tow?",
                "Delete", "Cancel"), null, SetOwnerToThis());
            // A null result, such as closing the dialog without choosing, counts as "no".
            return deleteResult ?? false;
        }
    }
}
