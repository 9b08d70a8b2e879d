/*
 * Lets a user pick one start time and one end time and send them, with the account id, in a single
 * request through ParkingRuleRepository.SetAllTimes. The StartTime and EndTime properties are
 * scratch values for the pickers, and only the matching dialog save copies them into the RuleTimes
 * DTO, so cancelling leaves the DTO as it was. Save validates RuleTimes first. On success it
 * publishes a park-rule save event and closes the screen, while a false result or an AppException
 * shows an error in the view's named notification area.
 */
using Caliburn.Micro;
using Common.DTOs.ParkingRule;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using System;
using Dispatch.Validation;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.ParkingRule;

public class SetAllTimesViewModel : Screen
{
    private readonly IEventAggregator _eventAggregator;
    private readonly ParkingRuleRepository _parkingRuleRepository;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Scratch value bound to the end-time picker; only EndTimeDialogSave copies it into RuleTimes.
    /// </summary>
    private DateTime? _endTime;
    private bool _endTimeDialogIsOpen;
    /// <summary>
    /// The DTO that Save sends; the constructor creates it with only AccountId set, and the dialog
    /// saves fill in its times.
    /// </summary>
    private RulesSetTimesDto _ruleTimes;
    private DateTime? _startTime;
    private bool _startTimeDialogIsOpen;

    public SetAllTimesViewModel(int accountId, IWindowManager windowManager,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _parkingRuleRepository = new ParkingRuleRepository(httpClientFactory);
        RuleTimes = new RulesSetTimesDto { AccountId = accountId };
    }

    public DateTime? EndTime
    {
        get => _endTime;
        set
        {
            // Equals compares the nullable values by value, so choosing the same time again, or
            // null after null, raises no change notification.
            if (Equals(_endTime, value)) return;
            _endTime = value;
            NotifyOfPropertyChange(() => EndTime);
        }
    }

    public bool EndTimeDialogIsOpen
    {
        get => _endTimeDialogIsOpen;
        set
        {
            if (_endTimeDialogIsOpen == value) return;
            _endTimeDialogIsOpen = value;
            NotifyOfPropertyChange(() => EndTimeDialogIsOpen);
        }
    }

    public RulesSetTimesDto RuleTimes
    {
        get => _ruleTimes;
        set
        {
            if (Equals(_ruleTimes, value)) return;
            _ruleTimes = value;
            NotifyOfPropertyChange(() => RuleTimes);
        }
    }

    public DateTime? StartTime
    {
        get => _startTime;
        set
        {
            if (Equals(_startTime, value)) return;
            _startTime = value;
            NotifyOfPropertyChange(() => StartTime);
        }
    }

    public bool StartTimeDialogIsOpen
    {
        get => _startTimeDialogIsOpen;
        set
        {
            if (_startTimeDialogIsOpen == value) return;
            _startTimeDialogIsOpen = value;
            NotifyOfPropertyChange(() => StartTimeDialogIsOpen);
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public void EndTimeDialogCancel()
    {
        EndTimeDialogIsOpen = false;
    }

    public void EndTimeDialogSave()
    {
        EndTimeDialogIsOpen = false;
        // RuleTimes itself is not replaced here, so its setter never fires; the explicit
        // notification below makes bindings that read through RuleTimes show the new end time.
        RuleTimes.EndTime = EndTime;
        NotifyOfPropertyChange(() => RuleTimes);
    }

    public void Is24HourChecked()
    {
        RuleTimes.StartTime = null;
        RuleTimes.EndTime = null;
        RuleTimes.Include24Hour = false;
    }

    public void OpenEndTimeDialog()
    {
        // Seeds the picker from the stored time on every open, so a value left over from a
        // cancelled edit is discarded.
        EndTime = RuleTimes.EndTime;
        EndTimeDialogIsOpen = true;
    }

    public void OpenStartTimeDialog()
    {
        StartTime = RuleTimes.StartTime;
        StartTimeDialogIsOpen = true;
    }

    public async Task Save()
    {
        // Validation failures stop here before any request is made.
        if (!await ValidationHelper.Validate(_windowManager, new RulesSetTimesValidator(), RuleTimes)) return;

        try
        {
            var result = await _parkingRuleRepository.SetAllTimes(RuleTimes);

            // A false result keeps the window open and shows only a generic error pointing to the
            // log.
            if (result)
            {
                // Subscribers to the aggregator receive this Save/ParkRule event before the screen
                // closes.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Action = Common.Classes.ActionType.Save,
                    Entity = Common.Classes.Entity.ParkRule
                });

                await TryCloseAsync();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Set Times", "See log for details.",
                    Notification.Wpf.NotificationType.Error, "SetAllTimesNotificationArea");
            }
        }
        catch (AppException ex)
        {
            // Only AppException is caught; any other exception from the repository call propagates
            // to the caller of Save.
            NotificationHandler.ShowNotification("Unable to Set Times", ex.Message,
                Notification.Wpf.NotificationType.Error, "SetAllTimesNotificationArea");
        }
    }

    public void StartTimeDialogCancel()
    {
        StartTimeDialogIsOpen = false;
    }

    public void StartTimeDialogSave()
    {
        StartTimeDialogIsOpen = false;
        RuleTimes.StartTime = StartTime;
        NotifyOfPropertyChange(() => RuleTimes);
    }
}
