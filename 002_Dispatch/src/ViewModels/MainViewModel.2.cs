using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.Analytics;
using Dispatch.ViewModels.Conveyance;
using Dispatch.ViewModels.Email;
using Dispatch.ViewModels.Error;
using Dispatch.ViewModels.Intake;
using Dispatch.ViewModels.MissingAddress;
using Dispatch.ViewModels.Modifications;
using Dispatch.ViewModels.OnProperty;
using Dispatch.ViewModels.Payment;
using Dispatch.ViewModels.Results;
using Dispatch.ViewModels.Settings;
using Dispatch.ViewModels.Workspace;
using Dispatch.Views.Analytics;
using System.Threading.Tasks;
using System;
using Dispatch.Common.Models;
using Common.Models.Account;
using Common.Models.Payments;
using Common.Models.Modifications;
using Common.Models.Results;
using Common.Data.Responses.Account;
using AutoMapper;
using System.Net.Http;
using AutoUpdaterDotNET;
using Dispatch.Services;
using Dispatch.ViewModels.GenAI;
using Common.Classes;
using System.Windows.Controls;

namespace Dispatch.ViewModels;

public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
{
    private async Task ShowOnPropertyDetailView(int? id)
    {
        if (!id.HasValue)
        {
            return;
        }

        var on_property_view_model = new OnPropertyDetailViewModel(id.Value, _windowManager, _eventAggregator, _httpClientFactory);

        await _windowManager.ShowDialogAsync(on_property_view_model, null, SetOwnerToThis());
    }

    private async Task ShowAccountOnHoldWindow()
    {
        var on_hold_view_model = new AccountsOnHoldViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory);

        await _windowManager.ShowWindowAsync(on_hold_view_model, null, SetOwnerToThis());
    }

    private async Task ShowMissingAddressWindow()
    {
        var missing_address_view_model = new MissingAddressesViewModel(_httpClientFactory, _eventAggregator, _windowManager, _mapper);

        await _windowManager.ShowWindowAsync(missing_address_view_model, null, SetOwnerToThis());
    }
}
