/*
 * Opens three child views from the main view model: a detail dialog for one on-property id, and
 * windows for accounts on hold and for missing addresses. Each call builds a new view model from
 * the shared window manager, event aggregator and HTTP client factory, plus the mapper where
 * needed, and passes the settings from SetOwnerToThis.
 */
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.MissingAddress;
using Dispatch.ViewModels.OnProperty;
using System.Threading.Tasks;
using System;
using AutoMapper;
using System.Net.Http;
using AutoUpdaterDotNET;
using Dispatch.Services;
using Common.Classes;
using System.Windows.Controls;

namespace Dispatch.ViewModels;

public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
{
    private async Task ShowOnPropertyDetailView(int? id)
    {
        // A null id means there is nothing to show, so no dialog is created.
        if (!id.HasValue)
        {
            return;
        }

        var on_property_view_model = new OnPropertyDetailViewModel(id.Value, _windowManager, _eventAggregator, _httpClientFactory);

        // ShowDialogAsync opens the view modally, so this await completes only after the dialog
        // closes.
        await _windowManager.ShowDialogAsync(on_property_view_model, null, SetOwnerToThis());
    }

    private async Task ShowAccountOnHoldWindow()
    {
        var on_hold_view_model = new AccountsOnHoldViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory);

        // ShowWindowAsync opens a non-modal window, so the caller resumes once it is shown rather
        // than when it closes.
        await _windowManager.ShowWindowAsync(on_hold_view_model, null, SetOwnerToThis());
    }

    private async Task ShowMissingAddressWindow()
    {
        var missing_address_view_model = new MissingAddressesViewModel(_httpClientFactory, _eventAggregator, _windowManager, _mapper);

        await _windowManager.ShowWindowAsync(missing_address_view_model, null, SetOwnerToThis());
    }
}
