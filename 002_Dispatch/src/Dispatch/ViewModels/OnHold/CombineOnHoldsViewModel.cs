/*
 * Lets the user either merge a new on-hold with the on-holds it overlaps or save the new one on
 * its own. Both paths call the on-hold repository first. On success they offer a Slack post,
 * publish an on-hold refresh event and close the screen with a true result. On failure they show
 * an error notification and leave the screen open, so the user can retry or cancel.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.OnHold;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.OnHold;

public class CombineOnHoldsViewModel : Screen
{
    private readonly string _accountName;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly int _locationId;
    private readonly OnHoldRepository _onHoldRepository;
    private readonly IWindowManager _windowManager;
    private OnHoldDto _newOnHold;
    private List<OnHoldDto> _overlappedOnHolds;

    /// <summary>
    /// The repository is built from the same HTTP client factory that is passed in. Neither the new
    /// on-hold nor the overlap list is checked for null here.
    /// </summary>
    public CombineOnHoldsViewModel(OnHoldDto newOnHold, List<OnHoldDto> overlappedOnHolds, string accountName, int locationId, IHttpClientFactory httpClientFactory, IWindowManager windowManager, IEventAggregator eventAggregator)
    {
        NewOnHold = newOnHold;
        OverlappedOnHolds = overlappedOnHolds;
        _accountName = accountName;
        _locationId = locationId;
        _httpClientFactory = httpClientFactory;
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _onHoldRepository = new OnHoldRepository(httpClientFactory);
    }

    public OnHoldDto NewOnHold
    {
        get => _newOnHold;
        set
        {
            // Setting the same value again raises no change notification, which avoids needless
            // view refreshes.
            if (Equals(_newOnHold, value)) return;
            _newOnHold = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(NewOnHold)));
        }
    }

    public List<OnHoldDto> OverlappedOnHolds
    {
        get => _overlappedOnHolds;
        set
        {
            if (Equals(_overlappedOnHolds, value)) return;
            _overlappedOnHolds = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(OverlappedOnHolds)));
        }
    }

    /// <summary>
    /// Closing with false tells whoever opened this dialog that nothing was saved.
    /// </summary>
    public async Task Cancel()
    {
        await base.TryCloseAsync(false);
    }
    
    public async Task Combine()
    {
        try
        {
            // The new on-hold goes first in the list sent to Combine. A null result counts as
            // failure and falls through to the notification below.
            var combined = await _onHoldRepository.Combine(OverlappedOnHolds.Prepend(NewOnHold).ToList());
            if (combined != null)
            {
                // The Slack prompt appears before the refresh and close, so the screen stays open
                // while the user answers it.
                await PostToSlack(combined);
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.OnHold, Action = ActionType.Refresh });
                await base.TryCloseAsync(true);
                return;
            }

            NotificationHandler.ShowNotification("Unable to combine on-holds.", "See log for details.", Notification.Wpf.NotificationType.Error);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to combine on-holds.", ex.Message, Notification.Wpf.NotificationType.Error);
        }
    }

    public async Task SaveOnHold()
    {
        try
        {
            // Saves only the new on-hold and leaves the overlapping ones unchanged.
            if (await _onHoldRepository.Create(NewOnHold))
            {
                await PostToSlack(NewOnHold);
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.OnHold, Action = ActionType.Refresh });
                await base.TryCloseAsync(true);
                return;
            }

            NotificationHandler.ShowNotification("Unable to save on-hold.", "See log for details.", Notification.Wpf.NotificationType.Error);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to save on-hold.", ex.Message, Notification.Wpf.NotificationType.Error);
        }
    }

    private async Task PostToSlack(OnHoldDto onHold)
    {
        // The result is a nullable bool, so only an explicit false skips the post. A null result
        // still continues to post.
        var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Post on hold to Slack?", "Yes", "No"));
        if (result == false)
        {
            return;
        }
        // A missing start date becomes DateTime.MinValue, which is before today, so it gives empty
        // text just like a start of today or earlier. Only a future start is shown, followed by a
        // space.
        var startDateText = onHold.StartDate.GetValueOrDefault().Date <= DateTime.Today
                    ? string.Empty
                    : onHold.StartDate.GetValueOrDefault().ToString("ddd MM/dd @ h:mm tt") + " ";

        // With no end date the text reads "UFN"; otherwise it reads " UNTIL " plus the formatted
        // end.
        var untilText = onHold.EndDate == null ? "UFN" : " UNTIL " + onHold.EndDate.GetValueOrDefault().ToString("ddd MM/dd @ h:mm tt");

        var slackText = $"{_accountName} - ON HOLD {startDateText}{untilText} <!channel>";

        // With no defaults for this location, nothing is posted, even though the user already
        // chose Yes.
        var defaults = AppState.GetDefaultValues(_locationId);
        if (defaults == null)
        {
            return;
        }

        var slackClient = new SlackClient(defaults.SlackToken);
        var slackChannel = defaults.SlackOnHoldChannel;

        await slackClient.PostMessageAsync(slackChannel, slackText);
    }
}
