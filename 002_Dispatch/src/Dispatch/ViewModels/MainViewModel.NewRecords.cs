/*
 * Opens modal dialogs for entering a new tow request, sign request or on-property record. Each
 * dialog's view model is built fresh from services held by the main view model, and the dialog
 * window gets its settings from SetOwnerToThis().
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.ViewModels.OnProperty;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.TowRequest;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading.Tasks;
using System.Windows;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels;

public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
{
    public async Task NewTow()
    {
        // Awaiting ShowDialogAsync keeps this method pending until the dialog closes; the null is
        // the display context.
        await _windowManager.ShowDialogAsync(new NewTowRequestViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }

    public async Task NewSignRequest()
    {
        await _windowManager.ShowDialogAsync(new SignDetailViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }

    public async Task NewOnProperty()
    {
        // Unlike the other two dialogs, this view model is constructed without the mapper.
        await _windowManager.ShowDialogAsync(new OnPropertyDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }
}
