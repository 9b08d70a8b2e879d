/*
 * Opens the tow-on-sight, tow report and tow request windows from the main screen, each time with
 * a new view model built from the shared services and shown non-modally by Caliburn.Micro's window
 * manager, with null context and settings from SetOwnerToThis.
 */
#nullable disable

using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.TowOnSight;
using Dispatch.ViewModels.TowRequest;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        #region Helpers 

        public async Task ShowTowOnSightAsync()
        {
            // Unlike the other two windows, this view model gets no mapper.
            await _windowManager.ShowWindowAsync(new TowOnSightViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task ShowTowReportAsync()
        {
            // Each call builds a new instance, so repeated calls open separate windows.
            await _windowManager.ShowWindowAsync(new TowReportViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task ShowTowRequestAsync()
        {
            await _windowManager.ShowWindowAsync(new TowRequestViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        #endregion
    }
}
