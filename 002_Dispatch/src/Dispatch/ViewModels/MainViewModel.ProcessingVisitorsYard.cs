/*
 * Opens the vehicle processing, visitor calls and yard list screens from the main view model. Each
 * screen gets a new view model built from the shared services. The first two open as non-blocking
 * windows. The yard list opens as a modal dialog, awaited until it closes.
 */
using AutoUpdaterDotNET;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.VehicleProcessing;
using Dispatch.ViewModels.VisitorCalls;
using Microsoft.AspNetCore.SignalR.Client;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        private async Task OpenVehicleProcessingScreen()
        {
            // A new view model is built on every call, so each opened window starts with its own
            // state.
            await _windowManager.ShowWindowAsync(new VehicleProcessingViewModel(_windowManager,
                _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async Task OpenVisitorCallingForm()
        {
            await _windowManager.ShowWindowAsync(new VisitorCallsViewModel(_windowManager,
                _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async Task OpenYardListReport()
        {
            // Only the HTTP client factory is passed in, so this report gets no event aggregator
            // or mapper.
            await _windowManager.ShowDialogAsync(new YardListViewModel(_httpClientFactory), null, SetOwnerToThis());
        }

    }
}
