/*
 * Collects a new ELocate address range for one account in a dialog and submits it through
 * ELocateRepository. The dialog closes with a true result only when the repository reports
 * success.
 */
using Caliburn.Micro;
using Common.DTOs.ELocate;
using Dispatch.Classes;
using Dispatch.Services;
using Notification.Wpf;
using System.Net.Http;

namespace Dispatch.ViewModels.ELocate;

public class ELocateAddRangeViewModel : Screen
{
    private readonly ELocateRepository _eLocateRepository;


    public ELocateAddRangeViewModel(int accountId, IHttpClientFactory httpClientFactory)
    {
        _eLocateRepository = new ELocateRepository(httpClientFactory);
        // The DTO carries the account id before any user input, so the submitted range is tied to
        // the account the dialog was opened for.
        ELocateRange = new ELocateRangeDto() { AccountId = accountId };
    }

    private ELocateRangeDto _eLocateRange;

    public ELocateRangeDto ELocateRange
    {
        get => _eLocateRange;
        set
        {
            if (Equals(_eLocateRange, value)) return;
            _eLocateRange = value;
            NotifyOfPropertyChange();
        }
    }


    public async Task AddRange()
    {
        try
        {
            // A false result leaves the dialog open with no notification; only a thrown exception
            // shows an error.
            if (await _eLocateRepository.AddRange(ELocateRange))
            {
                await TryCloseAsync(true);
            }   
        }
        catch (Exception ex)
        {
            NotificationHandler.ShowNotification("Error Adding Addressses",
                ex.Message,
                NotificationType.Error);
        }
    }

    public async Task Close() => await TryCloseAsync(false);
}
