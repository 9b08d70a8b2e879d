using Caliburn.Micro;
using Dispatch.ViewModels.ParkingRule;
using System.Threading.Tasks;
using System.Windows;
using AutoMapper;
using Dispatch.Models;
using Refit;
using Dispatch.ViewModels.Account;
#if DOCUMENT_SCREENS
using Dispatch.ViewModels.Document;
#endif
#if IMAGEVIEWER_SCREEN
using Dispatch.ViewModels.ImageViewer;
#endif
using Document = Dispatch.Models.Document;
using Dispatch.ViewModels.AccountUpdate;

namespace Dispatch.ViewModels.Account;

public partial class AccountDetailViewModel : Caliburn.Micro.Screen, IHandle<AppEvent>
{
#if DOCUMENT_SCREENS
    public async Task SearchClick()
    {
        if (Account == null)
        {
            return;
        }

        await _windowManager.ShowDialogAsync(new DocumentListViewModel(1, Account.AccountId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }
#endif

#if IMAGEVIEWER_SCREEN
    /// <summary>
    /// Opens the image viewer to view the street sign pictures of the account.
    /// </summary>
    public async Task ImagesClick()
    {
        await _windowManager.ShowDialogAsync(new ImageViewerViewModel(0, Account.AccountId, "SIGN PICTURES", Account.PropertyName, _eventAggregator, _windowManager), null, SetOwnerToThis());
    }
#endif
}
