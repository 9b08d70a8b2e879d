/*
 * Opens the police department, property management and recurring task windows from the main view
 * model. Each method builds a new view model from the same window manager, event aggregator and
 * HTTP client factory, then shows it with the settings returned by SetOwnerToThis.
 */
using Caliburn.Micro;
using System;
using System.Threading.Tasks;
using Dispatch.Models;
using NLog;
using Common.Classes;
using Microsoft.AspNetCore.SignalR.Client;
using System.Text.Json;
using Notification.Wpf;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http.Headers;
using Microsoft.Extensions.Http;
using System.Net.Http;
using Dispatch.Services;
using Dispatch.ViewModels.PropertyManagement;
using Dispatch.ViewModels.RecurringTask;
using Refit;
using Dispatch.ViewModels.Help;
using System.Windows;
using Dispatch.Views;
using AutoUpdaterDotNET;
using Dispatch.ViewModels.Police;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        private async Task PoliceDepts()
        {
            // Caliburn's ShowWindowAsync opens a non-modal window, so this await finishes once the
            // window is shown, not when it is closed.
            await _windowManager.ShowWindowAsync(new PoliceDeptsViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        private async Task PropertyManagement()
        {
            await _windowManager.ShowWindowAsync(new PropertyManagementViewModel(_windowManager, _eventAggregator, _httpClientFactory, false), null, SetOwnerToThis());
        }

        private async Task RecurringTasks()
        {
            // A fresh view model is built on every call, so each call opens its own window; only
            // the injected services are shared between them.
            await _windowManager.ShowWindowAsync(new RecurringTasksViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }
    }
}
