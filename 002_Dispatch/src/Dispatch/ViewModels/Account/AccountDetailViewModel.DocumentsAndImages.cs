/*
 * Opens modal dialogs for the current account: a document list and a sign-picture image viewer.
 * Each call awaits the dialog, so the handler finishes only after the user closes it.
 */
using Caliburn.Micro;
using Dispatch.ViewModels.ParkingRule;
using System.Threading.Tasks;
using System.Windows;
using AutoMapper;
using Dispatch.Models;
using Refit;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.Document;
using Dispatch.ViewModels.ImageViewer;
using Document = Dispatch.Models.Document;
using Dispatch.ViewModels.AccountUpdate;

namespace Dispatch.ViewModels.Account;

public partial class AccountDetailViewModel : Caliburn.Micro.Screen, IHandle<AppEvent>
{
    public async Task SearchClick()
    {
        // Without a loaded account there is no account id to list documents for, so the click does
        // nothing.
        if (Account == null)
        {
            return;
        }

        // The document list gets the account id and the shared services.
        await _windowManager.ShowDialogAsync(new DocumentListViewModel(1, Account.AccountId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    /// <summary>
    /// Opens the image viewer to view the street sign pictures of the account.
    /// </summary>
    public async Task ImagesClick()
    {
        await _windowManager.ShowDialogAsync(new ImageViewerViewModel(0, Account.AccountId, "SIGN PICTURES", Account.PropertyName, _eventAggregator, _windowManager), null, SetOwnerToThis());
    }
}
