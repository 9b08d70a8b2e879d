/*
 * Opens two follow-up screens from a tow's detail view: a search of tows matched by plate or VIN,
 * and the detail window of the tow's account. Both hand this screen's shared services to the new
 * view model and make this screen the owner.
 */
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using AutoMapper;
using AutoUpdaterDotNET;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.ViewModels.Account;
using Dispatch.Views.Tow;
using FluentValidation.Results;
using Microsoft.AspNetCore.SignalR.Client;
using Refit;
using NLog;
using System.Windows.Media;
using AutoCompleteTextBox.Editors;
using MaterialDesignExtensions.Controls;
using MaterialDesignThemes.Wpf;
using Color = System.Windows.Media.Color;
using Task = System.Threading.Tasks.Task;

namespace Dispatch.ViewModels.Tow;

public partial class TowDetailViewModel : Screen, IHandle<AppEvent>
{
    public async Task ViewTowSearch()
    {
        // With neither plate nor VIN entered there is nothing to search on, so the user is told
        // why and no search opens.
        if (string.IsNullOrWhiteSpace(Tow.License) && string.IsNullOrWhiteSpace(Tow.Vin))
        {
            await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel(
                "Either the plate or VIN must be entered before a search can be made.", "OK", null), null,
                this.SetOwnerToThis());
            return;
        }

        // A plate of "NONE" counts as missing, so the search falls back to the VIN's last six
        // characters, e.g. "ABCDEFGH123456" gives "123456".
        var plate = !string.IsNullOrWhiteSpace(Tow.License) && Tow.License != "NONE" ? Tow.License : Tow.Vin[^6..];
        await _windowManager.ShowDialogAsync(new TowListViewModel(plate, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, this.SetOwnerToThis());
    }

    public async Task ViewAccount()
    {
        // A tow without an account does nothing here, and the account opens as a separate window
        // rather than a dialog.
        if (Tow.Account != null)
            await _windowManager.ShowWindowAsync(
                new AccountDetailViewModel(Tow.Account.AccountId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, this.SetOwnerToThis());
    }
}
