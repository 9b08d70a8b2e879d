/*
 * Backs a window for creating or editing a single location. The constructor without an id starts
 * from an empty LocationModel. The constructor with an id marks the screen as editing and loads
 * that record in the background through LocationRepository. Save validates the bound Location,
 * then calls Update or Create according to the editing flag. On success it publishes an AppEvent
 * so other screens can refresh and closes the window; a failure leaves the window open with an
 * error notification.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Notification.Wpf;

namespace Dispatch.ViewModels.Location;

/// <summary>
/// LocationDetailViewModel
/// </summary>
public class LocationDetailViewModel : Screen
{
    #region Props
    
    public LocationModel Location
    {
        get => _location;
        set
        {
            // Skipping equal values avoids raising a change notification that would make bound
            // views refresh for nothing.
            if (Equals(_location, value))
            {
                return;
            }
            _location = value;
            NotifyOfPropertyChange(() => Location);
        }
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal))
            {
                return;
            }
            _screenTitle = value;
            NotifyOfPropertyChange(() => ScreenTitle);
        }
    }
    #endregion

    #region Private Fields

    // flag to determine if viewmodel is Editing or not
    private readonly bool _editing;

    private readonly IEventAggregator _eventAggregator;
    private readonly LocationRepository _locationRepository;
    private readonly IWindowManager _windowManager;
    private readonly IHttpClientFactory _httpClientFactory;
    /// <summary>
    /// In the edit constructor this stays null until GetLocation finishes, since that constructor
    /// never assigns Location itself.
    /// </summary>
    private LocationModel _location;
    private string _screenTitle;
    #endregion

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="windowManager"></param>
    /// <param name="eventAggregator"></param>
    /// <param name="httpClientFactory"></param>
    public LocationDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _locationRepository = new LocationRepository(_httpClientFactory);
        // A fresh model gives the form an empty record to bind and validate when creating.
        Location = new LocationModel();
        ScreenTitle = " New Location";
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="id"></param>
    /// <param name="windowManager"></param>
    /// <param name="eventAggregator"></param>
    /// <param name="httpClientFactory"></param>
    public LocationDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _locationRepository = new LocationRepository(_httpClientFactory);
        // The fetch is discarded rather than awaited because a constructor cannot await. The
        // constructor returns first, and Location is set, with its change notification, once the
        // repository answers.
        _ = GetLocation(id);
        // This flag makes Save call Update instead of Create and picks the wording of its error
        // messages.
        _editing = true;
        ScreenTitle = $"Editing Location ({id})";
    }

    /// <summary>
    /// CloseWindow
    /// </summary>
    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    
    /// <summary>
    /// Save
    /// </summary>
    public async Task Save()
    {
        // An invalid model stops here without touching the repository; the helper receives the
        // window manager to present its feedback.
        var valid = await ValidationHelper.Validate(_windowManager, new LocationValidator(), Location);
        if (!valid) return;
        var result = false;
 
        // update existing 
        try
        {
            if (_editing)
            {
                result = await _locationRepository.Update(Location);
            }
            else
            {
                var added = await _locationRepository.Create(Location);
                // Create returns a number rather than a bool, and anything zero or above counts as
                // success. For example, 0 or 5 succeeds, while -1 fails.
                result = added >= 0;
            }
            
            // if operation was unsuccessful, notify
            if (!result)
            {
                // Returning here keeps the window open with the user's input, so the save can be
                // tried again.
                NotificationHandler.ShowNotification("Unable to " + (_editing == true ? "Update" : "Create") + " Location", "See log for details.", NotificationType.Error, "AccountDetailNotificationArea");
                return;
            }

            // notify location table
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
            {
                Action = ActionType.Updated, Entity = Entity.Location
            });
                
            // Closing comes after the publish is awaited, so listeners are sent the event before
            // the screen goes away.
            await TryCloseAsync();
        }
        catch (AppException ex)
        {
            // Only AppException is handled here; any other exception escapes to the caller of
            // Save.
            NotificationHandler.ShowNotification("Unable to " + (_editing == true ? "Update" : "Create") + " Location", ex.Message, NotificationType.Error, "AccountDetailNotificationArea");
        }
    }
    
    /// <summary>
    /// GetLocation
    /// </summary>
    /// <param name="id"></param>
    private async Task GetLocation(int id)
    {
        try
        {
            Location = await _locationRepository.Get(id);
        }
        catch (AppException e)
        {
            // On failure Location keeps what it held before, which after the edit constructor is
            // null.
            NotificationHandler.ShowNotification("Unable to Retrieve Location", e.Message, NotificationType.Error);
        }
    }

    
}
