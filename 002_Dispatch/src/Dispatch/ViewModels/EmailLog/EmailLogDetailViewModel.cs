/*
 * Shows one email log entry. The constructor starts loading the entry by id through
 * EmailLogRepository, and when the result arrives the EmailLog setter raises change notification
 * so the bound view fills in.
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

public class EmailLogDetailViewModel : Screen
{

    private readonly EmailLogRepository _emailLogRepository;


    public EmailLogDetailViewModel(int id,IHttpClientFactory httpClientFactory)
    {

        _emailLogRepository = new EmailLogRepository(httpClientFactory);
        // This call is not awaited, so construction returns before the load finishes and EmailLog
        // stays null until it does.
        GetEmailLog(id);
    }

    private EmailLogDto _emailLog;

    public EmailLogDto EmailLog
    {
        get => _emailLog;
        set
        {
            if (Equals(_emailLog, value)) return;
            _emailLog = value;
            NotifyOfPropertyChange();
        }
    }


    public async Task CLoseWindow()
    {
        await TryCloseAsync();
    }


    private async Task GetEmailLog(int id)
    {
        try
        {
            EmailLog = await _emailLogRepository.Get(id);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification(
                "Unable to retrieve email log.",
                ex.Message,
                NotificationType.Error);
        }
    }

}
