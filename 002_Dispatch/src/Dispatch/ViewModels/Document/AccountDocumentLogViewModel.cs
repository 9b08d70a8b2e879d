/*
 * Lists account document logs fetched through a DocumentRepository, and lets the user delete an
 * entry or open the account it belongs to. The constructor starts the first load. Delete reloads
 * the whole list after a successful removal. ViewAccount opens a modal account screen owned by
 * this window. Repository failures thrown as AppException become notifications instead of
 * propagating.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Document;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Dispatch.ViewModels.Account;
using System.ComponentModel;
using System.Net.Http;

namespace Dispatch.ViewModels.Document;

public class AccountDocumentLogViewModel : Screen
{
    readonly DocumentRepository _documentRepository;
    readonly IEventAggregator _eventAggregator;
    readonly IHttpClientFactory _httpClientFactory;
    readonly IMapper _mapper;
    readonly IWindowManager _windowManager;

    private BindableCollection<AccountDocumentLogDto> _accountDocumentLogs;

    public AccountDocumentLogViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory, IMapper mapper)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _mapper = mapper;
        // The repository is built here from the factory rather than injected, so each instance of
        // this screen has its own.
        _documentRepository = new DocumentRepository(httpClientFactory);

        // The load is started without being awaited, so AccountDocumentLogs stays null until the
        // request finishes and the setter notifies the view.
        GetDocumentLog();
    }

    public BindableCollection<AccountDocumentLogDto> AccountDocumentLogs
    {
        get => _accountDocumentLogs;
        set
        {
            if (Equals(_accountDocumentLogs, value))
            {
                return;
            }

            _accountDocumentLogs = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountDocumentLogs)));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Delete(AccountDocumentLogDto accountDocumentLog)
    {
        try
        {
            // Only a true result triggers a reload. The list is fetched again rather than the row
            // being removed locally, so the view reflects what the repository returns.
            if (await _documentRepository.DeleteDocumentLog(accountDocumentLog.AccountDocumentLogId))
            {
                await GetDocumentLog();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to delete log",
                    "An error occurred while deleting the log");
            }
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to delete log", ex.Message);
        }
    }

    public async Task ViewAccount(AccountDocumentLogDto accountDocumentLog)
    {
        await _windowManager.ShowDialogAsync(
            new AccountDetailViewModel(accountDocumentLog.AccountId, _windowManager,
                _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }

    private async Task GetDocumentLog()
    {
        try
        {
            var result = await _documentRepository.GetDocumentLog();

            // A new collection object replaces the old one, so the setter's equality check sees a
            // different reference and the view rebinds.
            AccountDocumentLogs = new BindableCollection<AccountDocumentLogDto>(result);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to load log", ex.Message);
        }
    }

    private dynamic SetOwnerToThis()
    {
        dynamic windowSettings = new System.Dynamic.ExpandoObject();
        // If the view is not a Window or is not attached yet, Owner is null and the dialog opens
        // without an owner.
        windowSettings.Owner = GetView() as System.Windows.Window;

        return windowSettings;
    }
}
