/*
 * Opens three tow-related screens, each through the window manager with the settings from
 * SetOwnerToThis; the totals screen is modal and the other two are not.
 */
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.Tow;
using Dispatch.ViewModels.Truck;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        private async Task OpenLoadTotals()
        {
            // Shown as a modal dialog, so this await finishes only when the totals window closes.
            await _windowManager.ShowDialogAsync(
                new TowTotalsViewModel(_httpClientFactory), null, SetOwnerToThis());
        }

        private async Task OpenTruckEditor()
        {
            // Non-modal, so the await returns once the window is shown and the main window stays
            // usable.
            await _windowManager.ShowWindowAsync(
                new TowTrucksViewModel(_windowManager, _eventAggregator, _httpClientFactory),
                null, SetOwnerToThis());
        }

        private async Task OpenLoadsByDriver()
        {
            await _windowManager.ShowWindowAsync(
                new TowsByDriverViewModel(_windowManager, _eventAggregator,
                    _mapper, _httpClientFactory),
                null, SetOwnerToThis());
        }
    }
}
