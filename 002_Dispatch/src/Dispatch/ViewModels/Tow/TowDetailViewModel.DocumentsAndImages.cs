/*
 * Opens modal dialogs from the tow detail screen for the current tow: a document list and an image
 * viewer. Each dialog gets this screen's window manager and event aggregator, and SetOwnerToThis
 * gives this screen as its owner.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Document;
using Dispatch.ViewModels.ImageViewer;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Tow;

/// <summary>
/// Provides the view model for the Tow.
/// </summary>
public partial class TowDetailViewModel : Screen, IHandle<AppEvent>
{
    public async Task TowDocumentDisplay()
    {
        // Without a loaded tow there is no TowId to list documents for, so the method does
        // nothing.
        if (Tow is not null)
        {
            await _windowManager.ShowDialogAsync(new DocumentListViewModel(2, Tow.TowId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }
    }

    public async Task ImageViewer()
    {
        // Builds two caption strings from tow fields. The towed time uses a 12-hour clock with
        // AM/PM, and it is left empty when TowedDateTime is null.
        await _windowManager.ShowDialogAsync(new ImageViewerViewModel(Entity.Tow, Tow!.TowId, $"INVOICE {Tow!.IccInvoiceNumber} - {Tow.VehicleYear} {Tow.VehicleMake} {Tow.VehicleModel} {Tow.VehicleColor} {Tow.License}",
                                                                      $"{Tow.Account.PropertyName} - TOWED {Tow.TowedDateTime?.ToString("MM/dd/yyyy hh:mm tt")}", _eventAggregator, _windowManager), null, SetOwnerToThis());
    }
}
