/*
 * Backs a window for adding or editing one account warning. The account constructor starts a blank
 * warning tied to that account, while the id constructor loads an existing one from the repository
 * without awaiting it. Start and end times are edited through two dialogs that split the warning's
 * timestamp into separate date and time properties and combine them again on save. Save validates,
 * then updates or creates depending on which constructor ran, and a successful create may also
 * post the warning to a Slack channel chosen by the account's location. Every successful save or
 * delete publishes a Save event for AccountWarning and closes the window.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Common.Classes;
using Common.DTOs.Account;
using Notification.Wpf;

namespace Dispatch.ViewModels.Account;

public class AccountWarningDetailViewModel : Screen
{
    /// <summary>
    /// Supplies AccountId for a new warning, and PropertyName and LocationId for the Slack message.
    /// The edit constructor leaves it null, but SendToSlack never sees that because it is reached
    /// only through CreateWarning, which runs only when _editing is false.
    /// </summary>
    private readonly AccountDetailModel                 _account;
    private readonly AccountWarningRepository _accountWarningRepository;
    /// <summary>
    /// True only when the instance was built from an id; Save uses it to pick UpdateWarning over
    /// CreateWarning and to word its failure message.
    /// </summary>
    private readonly bool                               _editing;
    private readonly IEventAggregator                   _eventAggregator;
    private readonly IHttpClientFactory                 _httpClientFactory;
    private readonly IWindowManager                     _windowManager;

    private AccountWarningDto? _accountWarning;
    /// <summary>
    /// EndDate/EndTime and StartDate/StartTime hold values for the time dialogs only; they are
    /// seeded from the warning when a dialog opens and reach the warning only when that dialog is
    /// saved.
    /// </summary>
    private DateTime        _endDate;
    private DateTime        _endTime;
    private bool            _endTimeDialogIsOpen;
    private string          _screenTitle;
    private DateTime        _startDate;
    private DateTime        _startTime;
    private bool            _startTimeDialogIsOpen;

    /// <summary>
    /// New warning
    /// </summary>
    public AccountWarningDetailViewModel(AccountDetailModel account, IWindowManager windowManager,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _account           = account;
        _windowManager     = windowManager;
        _eventAggregator   = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _accountWarningRepository     = new AccountWarningRepository(httpClientFactory);

        AccountWarning = new AccountWarningDto { AccountId = account.AccountId };
        ScreenTitle    = "Adding Account Warning" ;
    }

    /// <summary>
    /// Edit existing warning
    /// </summary>
    public AccountWarningDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager     = windowManager;
        _eventAggregator   = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _editing               = true;
        _accountWarningRepository        = new AccountWarningRepository(httpClientFactory);

        ScreenTitle = $"Account Warning ({id})";

        // Not awaited, so the constructor returns before the warning arrives and AccountWarning
        // stays null until Get completes; the view fills in when the setter raises its
        // notifications.
        GetAccountWarning(id);
    }

    public AccountWarningDto? AccountWarning
    {
        get => _accountWarning;
        set
        {
            if (Equals(_accountWarning, value))
                return;
            _accountWarning = value;
            // ClearEndDateBtnVisible is derived from the warning, so replacing the warning must
            // also tell the view to re-read it.
            NotifyOfPropertyChange(() => ClearEndDateBtnVisible);
            NotifyOfPropertyChange(() => AccountWarning);
        }
    }

    /// <summary>
    /// True when the warning has an end time; a null end time marks an open-ended warning, which
    /// SendToSlack sends as UFN.
    /// </summary>
    public bool ClearEndDateBtnVisible => AccountWarning?.EndDateTime != null;

    public DateTime EndDate
    {
        get => _endDate;
        set
        {
            if (DateTime.Equals(_endDate, value))
                return;
            _endDate = value;
            NotifyOfPropertyChange(() => EndDate);
        }
    }

    public DateTime EndTime
    {
        get => _endTime;
        set
        {
            if (DateTime.Equals(_endTime, value))
                return;
            _endTime = value;
            NotifyOfPropertyChange(() => EndTime);
        }
    }

    public bool EndTimeDialogIsOpen
    {
        get => _endTimeDialogIsOpen;
        set
        {
            if (_endTimeDialogIsOpen == value)
                return;
            _endTimeDialogIsOpen = value;
            NotifyOfPropertyChange(() => EndTimeDialogIsOpen);
        }
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value))
                return;
            _screenTitle = value;
            NotifyOfPropertyChange(() => ScreenTitle);
        }
    }

    public DateTime StartDate
    {
        get => _startDate;
        set
        {
            if (DateTime.Equals(_startDate, value))
                return;
            _startDate = value;
            NotifyOfPropertyChange(() => StartDate);
        }
    }

    public DateTime StartTime
    {
        get => _startTime;
        set
        {
            if (DateTime.Equals(_startTime, value))
                return;
            _startTime = value;
            NotifyOfPropertyChange(() => StartTime);
        }
    }

    public bool StartTimeDialogIsOpen
    {
        get => _startTimeDialogIsOpen;
        set
        {
            if (_startTimeDialogIsOpen == value)
                return;
            _startTimeDialogIsOpen = value;
            NotifyOfPropertyChange(() => StartTimeDialogIsOpen);
        }
    }

    public void ClearEndDate()
    {
        // A null end time makes the warning open-ended; the null-forgiving operator assumes the
        // warning has already loaded.
        AccountWarning!.EndDateTime = null;
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Delete()
    {
        // Only an explicit true from the confirmation dialog proceeds; false or null cancels the
        // delete.
        if (await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete this warning?", "Delete", "Cancel")) != true)
            return;

        try
        {
            // A false result and an AppException both leave the window open with an error in its
            // notification area; only success publishes and closes.
            if (await _accountWarningRepository.Delete(AccountWarning!.AccountWarningId))
                await PublishEventAndClose();
            else
                NotificationHandler.ShowNotification("Unable to Delete Account Warning", "See log for details.",
                    NotificationType.Error, "AccountWarningDetailNotificationArea");
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Delete Account Warning", ex.Message, NotificationType.Error,
                "AccountWarningDetailNotificationArea");
        }
    }

    public void EndTimeDialogCancel()
    {
        EndTimeDialogIsOpen = false;
    }

    public void EndTimeDialogSave()
    {
        EndTimeDialogIsOpen = false;
        // Combines the picked date and time into one value. The explicit notification is needed
        // because assigning a property on the DTO bypasses the AccountWarning setter, so the view
        // would not otherwise refresh.
        AccountWarning!.EndDateTime = TimeHelper.DateTimeFromDateAndTime(EndDate, EndTime);
        NotifyOfPropertyChange(() => AccountWarning);
    }

    public void OpenEndTimeDialog()
    {
        (EndDate, EndTime) = TimeHelper.DateAndTimeFromDate(AccountWarning!.EndDateTime);
        EndTimeDialogIsOpen = true;
    }

    public void OpenStartTimeDialog()
    {
        (StartDate, StartTime) = TimeHelper.DateAndTimeFromDate(AccountWarning!.StartDateTime);
        StartTimeDialogIsOpen  = true;
    }

    public async Task Save()
    {
        // ValidationHelper gets the window manager and the validator; a false result stops Save
        // before anything is sent to the repository.
        var valid = await ValidationHelper.Validate(_windowManager, new AccountWarningValidator(), AccountWarning!);

        if (!valid)
            return;

        bool success;
        if (_editing)
            success = await UpdateWarning();
        else
            success = await CreateWarning();

        // Both helpers turn an AppException into false after showing its message, so Save itself
        // catches nothing.
        if (success)
            await PublishEventAndClose();
        else
            NotificationHandler.ShowNotification(($"Unable to {(_editing ? "Update" : "Create")} Account Warning"), "See log for details.",
                NotificationType.Error, "AccountWarningDetailNotificationArea");
    }

    public void StartTimeDialogCancel()
    {
        StartTimeDialogIsOpen = false;
    }

    public void StartTimeDialogSave()
    {
        StartTimeDialogIsOpen  = false;
        AccountWarning!.StartDateTime = TimeHelper.DateTimeFromDateAndTime(StartDate, StartTime);
        NotifyOfPropertyChange(() => AccountWarning);
    }

    private async Task<bool> CreateWarning()
    {
        try
        {
            var id = await _accountWarningRepository.Create(AccountWarning!);

            // The repository returns the new id, and any value of 0 or below counts as failure;
            // Slack is offered only after a successful create.
            var success = id > 0;
            // The outcome of SendToSlack does not affect success, so a declined prompt or a failed
            // post still lets Save publish and close.
            if (success)
                await SendToSlack(AccountWarning!);

            return success;
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Create Account Warning", ex.Message, NotificationType.Error,
                "AccountWarningDetailNotificationArea");
            return false;
        }
    }

    private async Task GetAccountWarning(int id)
    {
        try
        {
            // Assigning through the property raises the change notifications that populate the
            // view.
            AccountWarning = await _accountWarningRepository.Get(id);
        }
        catch (AppException ex)
        {
            // Unlike the other messages here, this one names no notification area, and the window
            // then closes.
            NotificationHandler.ShowNotification("Unable to Load Account Warning", ex.Message, NotificationType.Error);

            await TryCloseAsync();
        }
    }

    private async Task PublishEventAndClose()
    {
        // Deletes publish this same event, so subscribers see both saves and deletes as
        // ActionType.Save for AccountWarning.
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
        {
            Entity = Entity.AccountWarning,
            Action = ActionType.Save
        });

        await TryCloseAsync();
    }

    private async Task SendToSlack(AccountWarningDto accountWarning)
    {
        if (await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Send this to Slack?", "Send", "Don't Send")) != true)
            return;

        // The message is the property name and description, followed by either UFN for an
        // open-ended warning or the end time formatted as UNTIL with weekday, month/day and a
        // 12-hour time.
        var contents = $"{_account.PropertyName}: {accountWarning.Description} ";

        if (accountWarning.EndDateTime == null)
            contents += "UFN";
        else
            contents += accountWarning.EndDateTime.Value.ToString("UNTIL ddd, MM/dd @ hh:mm tt");

        // The Slack token and channel come from the default values for the account's location;
        // without a matching entry no message is sent and the user is warned.
        var defaultLocationValues =
            AppState.DefaultValues.FirstOrDefault(v => v.LocationId == _account.LocationId);

        if (defaultLocationValues == null)
        {
            NotificationHandler.ShowNotification("Unable to Send to Slack",
                "Slack Token needs to be entered. An admin will need to do this.", NotificationType.Warning,
                "AccountWarningDetailNotificationArea");

            return;
        }

        // The token and channel are asserted non-null; only a missing location entry is checked
        // above.
        var slackClient = new SlackClient(defaultLocationValues.SlackToken!);

        var (success, _) = await slackClient.PostMessageAsync(defaultLocationValues.SlackGeneralChannel!, contents);

        if (!success)
            NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Client returned false.",
                NotificationType.Warning, "AccountWarningDetailNotificationArea");
    }

    private async Task<bool> UpdateWarning()
    {
        try
        {
            // The repository's bool is passed straight through; an AppException becomes false
            // after its message is shown.
            return await _accountWarningRepository.Update(AccountWarning!);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Update Account Warning", ex.Message, NotificationType.Error,
                "AccountWarningDetailNotificationArea");

            return false;
        }
    }
}
