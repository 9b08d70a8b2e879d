/*
 * Opens three secondary windows from the main screen. Each gets a new view model that shares this
 * screen's window manager, event aggregator and HTTP client factory, and is shown with the
 * settings SetOwnerToThis returns.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.OnProperty;
using Dispatch.ViewModels.Passes;
using Dispatch.ViewModels.PendingAccount;

namespace Dispatch.ViewModels
{
	public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        public async Task OpenOnProperties()
        {
            // A new view model is built on every call, and the null means no view context is
            // given.
            await _windowManager.ShowWindowAsync(new OnPropertiesViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task OpenPasses()
        {
            // Only the passes view model also receives the mapper.
            await _windowManager.ShowWindowAsync(new PassViewModel(_windowManager, _eventAggregator, _httpClientFactory, _mapper), null, SetOwnerToThis());
        }

        public async Task OpenPendingAccounts()
        {
            await _windowManager.ShowWindowAsync(new PendingAccountsViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }
    }
}
