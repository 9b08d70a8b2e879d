/*
 * Collects an eRelocator number and an include-existing flag, then asks ELocateRepository to fill
 * addresses for the account given at construction. The dialog result tells the caller whether the
 * fill succeeded.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.ELocate
;
public class ELocateFillViewModel : Screen
{
    private readonly int _accountId;
    private readonly ELocateRepository _eLocateRepository;
    private string _eReloNumber;
    private bool _includeExisting;

    public ELocateFillViewModel(int accountId, IHttpClientFactory httpClientFactory)
    {
        _eLocateRepository = new ELocateRepository(httpClientFactory);
        _accountId = accountId;
    }

    public string EReloNumber
    {
        get => _eReloNumber;
        set
        {
            if (string.Equals(_eReloNumber, value, StringComparison.Ordinal)) return;
            _eReloNumber = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(EReloNumber)));
        }
    }

    public bool IncludeExisting
    {
        get => _includeExisting;
        set
        {
            if (_includeExisting == value) return;
            _includeExisting = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(IncludeExisting)));
        }
    }

    public async Task Close()
    {
        await TryCloseAsync(false);
    }

    public async Task Fill()
    {
        try
        {
            // IncludeExisting passes through unchanged; EReloNumber is still null if the user
            // never entered anything.
            var result = await _eLocateRepository.Fill(_accountId, EReloNumber, IncludeExisting);
            if (result)
            {
                // True closes the dialog as successful; a false result from the repository closes
                // it with false and no message.
                await TryCloseAsync(true);
            }
            else
            {
                await TryCloseAsync(false);
            }
        }
        catch (Exception e)
        {
            // Any exception keeps the dialog open, so the user can change the input and retry.
            NotificationHandler.ShowNotification("Error Filling Addresses", e.Message, NotificationType.Error);
        }
    }
}
