/*
 * Dialog that deletes expired do-not-tow entries, either for one account or across all accounts.
 * The constructor that is used sets the mode: the account-ID constructor leaves DeleteAllAccounts
 * false, and the other sets it true. DeleteAllAccounts stays bindable, so the mode can still
 * change afterwards. Delete parses the typed day count, calls the matching repository method,
 * reports how many entries were removed and closes the window.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.DoNotTow;

public class DeleteExpiredViewModel : Screen
{
    private readonly int _accountId;
    private readonly DoNotTowRepository _doNotTowRepository;
    private bool _deleteAllAccounts;
    /// <summary>
    /// The day count is kept as text for binding and defaults to "30". Only Delete parses it into a
    /// number.
    /// </summary>
    private string _days = "30";

    public DeleteExpiredViewModel(int accountId, IHttpClientFactory httpClientFactory)
    {
        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);
        _accountId = accountId;
    }

    public DeleteExpiredViewModel(IHttpClientFactory httpClientFactory)
    {
        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);
        // This constructor leaves _accountId at 0. If DeleteAllAccounts is later cleared, Delete
        // passes account 0 to DeleteExpired.
        DeleteAllAccounts = true;
    }

    #region Properties

    public string Days
    {
        get => _days;
        set
        {
            if (string.Equals(_days, value, StringComparison.Ordinal))
            {
                return;
            }

            _days = value;
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Days)));
        }
    }

    public bool DeleteAllAccounts
    {
        get => _deleteAllAccounts;
        set
        {
            if (_deleteAllAccounts == value)
            {
                return;
            }

            _deleteAllAccounts = value;
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(DeleteAllAccounts)));
        }
    }

    #endregion

    #region Main Methods

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Delete()
    {
        // Text that is not a number, such as "abc" or an empty box, makes Delete return silently.
        // Negative text such as "-5" still parses and goes on to the repository.
        if (!int.TryParse(Days, out var intDays))
        {
            return;
        }

        try
        {
            var deleted = 0;

            if (DeleteAllAccounts)
            {
                deleted = await _doNotTowRepository.DeleteAllExpired(intDays);
            }
            else
            {
                deleted = await _doNotTowRepository.DeleteExpired(_accountId, intDays);
            }

            // A count of zero or less shows an information message instead of a success message.
            // Both messages stay visible for 5000 ms.
            if (deleted > 0)
            {
                NotificationHandler.ShowNotification("Success", $"{deleted} do-not-tows deleted.", NotificationType.Success, null, 5000);
            }
            else
            {
                NotificationHandler.ShowNotification("None Deleted", "No do-not-tows deleted.", NotificationType.Information, null, 5000);
            }

            // The window closes after both outcomes. Only AppException is caught, so other
            // exceptions leave Delete before this line.
            await TryCloseAsync();
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Delete Do-Not-Tows", ex.Message,
                Notification.Wpf.NotificationType.Error, null);
        }
    }

    #endregion
}
