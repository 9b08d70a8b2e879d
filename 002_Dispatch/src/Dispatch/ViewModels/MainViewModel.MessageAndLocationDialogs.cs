/*
 * Opens three modal dialogs (send message, user locations, account clear) over the main window.
 * Each method builds a new view model from the shared event aggregator and other injected
 * services, then shows it through the window manager with the settings from SetOwnerToThis.
 */
using AutoMapper.Features;
using AutoUpdaterDotNET;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.ViewModels.AccountClear;
using Dispatch.ViewModels.Manager;
using Dispatch.ViewModels.User;
using Dispatch.Views;
using Dispatch.Views.Manager;
using Dispatch.Views.User;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using NLog;
using Refit;
using System;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using Notification.Wpf;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen,
        IHandle<AppEvent>,
        IHandle<ClientEvent>
    {

        private async Task ShowSendMessageView()
        {
            // A fresh view model is created on every call, so nothing carries over between
            // openings. Awaiting ShowDialogAsync suspends this method until the dialog closes, and
            // its result is discarded.
            await _windowManager.ShowDialogAsync(new SendMessageViewModel(_eventAggregator), null, this.SetOwnerToThis());
        }

        private async Task ShowUserLocationsView()
        {
            // Same pattern, but this dialog also receives the shared _httpClientFactory.
            await _windowManager.ShowDialogAsync(new UserLocationsViewModel(_eventAggregator, _httpClientFactory), null, this.SetOwnerToThis());
        }

        private async Task ShowAccountClearView()
        {
            // Unlike the other two dialogs, this view model is also given _windowManager, along
            // with the aggregator and the HTTP client factory.
            await _windowManager.ShowDialogAsync(new AccountClearViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, this.SetOwnerToThis());
        }
    }
}
