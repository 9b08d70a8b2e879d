/*
 * Opens three separate windows from the main screen: a search, a form and an account document log.
 * Each action builds a new view model from services that MainViewModel already holds. It then
 * hands that view model to the Caliburn.Micro window manager, with a null context and the settings
 * returned by SetOwnerToThis.
 */
using AutoUpdaterDotNET;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Calendar;
using Dispatch.ViewModels.Document;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.DoNotTowSearch;
using NLog;
using System;
using System.Threading.Tasks;
using System.Windows;
using AutoMapper;
using System.Net.Http;
using System.Windows.Media.Media3D;
using Dispatch.Services;
using System.Windows.Controls;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Media.Animation;
using System.Net.Sockets;
using System.Security.Policy;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        /// <summary>
        /// Each call builds a new view model, so repeated calls open more windows, each with its
        /// own state. ShowWindowAsync opens a non-modal window, so the await finishes once the
        /// window is shown, not when it closes.
        /// </summary>
        public async Task SearchDna()
        {
            await _windowManager.ShowWindowAsync(new DoNotTowSearchViewModel(_httpClientFactory), null, this.SetOwnerToThis());
        }

        public async Task OpenDoNotTow()
        {
            await _windowManager.ShowWindowAsync(new DoNotTowViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, this.SetOwnerToThis());
        }

        public async Task DocumentLog()
        {
            // Only this view model also gets the AutoMapper instance, along with the same window
            // manager, event aggregator and HTTP client factory that OpenDoNotTow passes.
            await _windowManager.ShowWindowAsync(new AccountDocumentLogViewModel(_windowManager, _eventAggregator, _httpClientFactory, _mapper), null, this.SetOwnerToThis());
        }
    }
}
