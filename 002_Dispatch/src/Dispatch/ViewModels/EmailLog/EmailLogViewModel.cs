/*
 * Lists email logs for a date range and opens a detail dialog for a chosen entry. On construction
 * it loads the last seven days through a private search that does not use DateRangeSearch. After
 * that, Search uses whatever range is bound to DateRangeSearch. Both paths replace EmailLogs with
 * a new collection, and ShowDetail hands the shared IHttpClientFactory to the detail view model,
 * whose dialog is owned by this window.
 */
using Caliburn.Micro;
using Common.DTOs.EmailLog;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Notification.Wpf;
using System.Dynamic;
using System.Net.Http;
using System.Windows;

namespace Dispatch.ViewModels.EmailLog;

public class EmailLogViewModel : Screen
{
    private readonly EmailLogRepository _emailLogRepository;
    /// <summary>
    /// Held only to pass on to the detail view model created in ShowDetail.
    /// </summary>
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IWindowManager _windowManager;

    public EmailLogViewModel(IWindowManager windowManager, IHttpClientFactory httpClientFactory)
    { 
        _windowManager = windowManager;
        _httpClientFactory = httpClientFactory;
        _emailLogRepository = new EmailLogRepository(httpClientFactory);
        // This call is not awaited. If it runs at 15:00, the range goes from midnight seven days
        // earlier to 15:00 today. DateRangeSearch keeps its default values and does not reflect
        // this range.
        GetByDateRange(DateTime.Today.AddDays(-7), DateTime.Now);  
    }

    private DateRangeSearchDto _dateRangeSearch = new ();

    public DateRangeSearchDto DateRangeSearch
    {
        get => _dateRangeSearch;
        set
        {
            if (Equals(_dateRangeSearch, value)) return;
            _dateRangeSearch = value;
            NotifyOfPropertyChange();
        }
    }


    private BindableCollection<EmailLogDto>? _emailLogs;

    public BindableCollection<EmailLogDto>? EmailLogs
    {
        get => _emailLogs;
        set
        {
            if (Equals(_emailLogs, value)) return;
            _emailLogs = value;
            NotifyOfPropertyChange();
        }
    }


    public async Task CloseWindow() => await TryCloseAsync();

    public async Task Search()
    {
        try
        {
            var results = await _emailLogRepository.SearchByDateRange(DateRangeSearch);
            // A new collection is assigned rather than refilling the old one, so the setter raises
            // the change notification the bound list depends on.
            EmailLogs = new BindableCollection<EmailLogDto>(results);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification(
                "Unable to retrieve email logs.",
                ex.Message,
                NotificationType.Error);
        }
    }

    public async Task ShowDetail(EmailLogDto emailLog)
    {
        // A null entry opens no dialog.
        if (emailLog is null) return;
        await _windowManager.ShowDialogAsync(new EmailLogDetailViewModel(emailLog.EmailLogId, _httpClientFactory), null, SetOwnerToThis());
    }


    private async Task GetByDateRange(DateTime startDate, DateTime endDate)
    {
        try
        {
            var results = await _emailLogRepository.SearchByDateRange(new DateRangeSearchDto()
            {
                StartDate = startDate,
                EndDate = endDate
            });
            EmailLogs = new BindableCollection<EmailLogDto>(results);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification(
                "Unable to retrieve email logs.",
                ex.Message,
                NotificationType.Error);
        }
    }


    /// <summary>
    /// Caliburn's window manager applies these settings to the new dialog window, making this
    /// view's window its owner; Owner is null when the view is not a Window.
    /// </summary>
    private dynamic SetOwnerToThis()
    {
        dynamic expando = new ExpandoObject();
        expando.Owner = this.GetView() as Window;
        return expando;
    }
}
