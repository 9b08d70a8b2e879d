/*
 * Opens the help, local settings and locations windows from the main view model. Each method
 * builds a new child view model that shares this model's window manager, event aggregator and HTTP
 * client factory. It then awaits the window manager to show that view model, with no context and
 * with the settings returned by SetOwnerToThis.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Admin;
using Dispatch.ViewModels.Help;
using Dispatch.ViewModels.Location;
using Notification.Wpf;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Action = System.Action;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen,
        IHandle<AppEvent>,
        IHandle<ClientEvent>

    {
        /// <summary>
        /// Launch help window
        /// </summary>
        public async void HelpDialog()
        {
            // Because this method returns void, callers cannot await it, unlike the two
            // Task-returning methods below.
            await this._windowManager.ShowWindowAsync(
            new HelpViewModel(this._windowManager, this._eventAggregator, this._httpClientFactory), null, this.SetOwnerToThis());
        }

        /// <summary>
        /// Launch local settings window
        /// </summary>
        /// <returns></returns>
        public async Task LocalSettingsDialog()
        {
            // A fresh view model is built on every call, so no view model instance is reused
            // between openings.
            await this._windowManager.ShowWindowAsync(
            new LocalSettingsViewModel(this._windowManager, this._eventAggregator, this._httpClientFactory), null, this.SetOwnerToThis());
        }

        /// <summary>
        /// Show the locations window
        /// </summary>
        public async Task ShowLocations()
        {
            // The null argument is the window context.
            await this._windowManager.ShowWindowAsync(
            new LocationsViewModel(this._windowManager, this._eventAggregator, this._httpClientFactory), null, this.SetOwnerToThis());
        }
    }
}
