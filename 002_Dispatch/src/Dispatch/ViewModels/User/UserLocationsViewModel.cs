/*
 * Lets the current user choose which locations are selected by default. On construction it loads
 * every location name, marks the ones already stored for AppState.CurrentUser, and exposes the
 * result as a bindable list. The view flips IsSelected on items through ToggleLocationSelect. Save
 * sends the ids of all selected items back through the user-location repository and closes the
 * window only when the save reports success. SetSelectedLocations needs Locations to be filled
 * first, which GetLocations ensures by awaiting the name load before calling it.
 */
using Caliburn.Micro;
using Common.DTOs.User;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.User_Location;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.User
{
    public class UserLocationsViewModel : Screen
    {
        private BindableCollection<LocationNameModel> _Locations;
        private readonly IEventAggregator _eventAggregator;
        private readonly LocationRepository _locationRepository;
        private readonly UserLocationRepository _userLocationRepository;

        public UserLocationsViewModel(IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _eventAggregator = eventAggregator;
            _userLocationRepository = new UserLocationRepository(httpClientFactory);
            _locationRepository = new LocationRepository(httpClientFactory);

            // The returned task is not awaited, so the constructor finishes before loading does;
            // Locations stays null until GetNames returns, and load errors appear only as a
            // notification.
            GetLocations();
        }

        public BindableCollection<LocationNameModel> Locations
        {
            get
            {
                return _Locations;
            }
            set
            {
                // This compares references, so assigning the same collection raises no change
                // event. Changes to an item's IsSelected never pass through this setter.
                if (Equals(_Locations, value))
                {
                    return;
                }

                _Locations = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Locations)));
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task Save()
        {
            SetUserLocationsModel model = new()
            {
                UserId = AppState.CurrentUser.UserId,
                LocationIds = new List<int>()
            };

            // The query is lazy and runs when AddRange enumerates it; if no item is selected, an
            // empty id list is sent.
            IEnumerable<int> ids = Locations.Where(l => l.IsSelected).Select(l => l.LocationId);
            model.LocationIds.AddRange(ids);

            try
            {
                bool saved = await _userLocationRepository.SetUserLocations(model);

                // On false the window stays open so the user can try again, and the error is shown
                // in the window's own notification area.
                if (saved)
                {
                    NotificationHandler.ShowNotification("Default Locations Updated", "This will take effect the next time you log in.", NotificationType.Information);
                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Save Default Locations", "See log for details.", NotificationType.Error, "UserLocationsNotificationArea");
                }
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Save Default Locations", ex.Message, NotificationType.Error, "UserLocationsNotificationArea");
            }
        }

        public void ToggleLocationSelect(LocationNameModel location)
        {
            if (location == null)
            {
                return;
            }

            location.IsSelected = !location.IsSelected;
        }

        private async Task GetLocations()
        {
            try
            {
                List<LocationNameModel> locations = await _locationRepository.GetNames();

                Locations = new BindableCollection<LocationNameModel>(locations);
                // This must follow the assignment above, because SetSelectedLocations looks items
                // up in Locations.
                await SetSelectedLocations();
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Load Default Locations", ex.Message, NotificationType.Error);
            }
        }

        private async Task SetSelectedLocations()
        {
            IEnumerable<UserLocationDto> userLocations = await _userLocationRepository.GetByUser(AppState.CurrentUser.UserId);

            foreach (UserLocationDto location in userLocations)
            {
                // Single throws InvalidOperationException when a stored id matches no loaded
                // location or more than one. That is not an AppException, so the catch in
                // GetLocations does not handle it.
                Locations.Single(l => l.LocationId == location.LocationId).IsSelected = true;
            }
        }
    }
}
