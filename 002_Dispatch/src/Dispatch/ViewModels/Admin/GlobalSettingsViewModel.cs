/*
 * Lets an admin view and save the default values of one location chosen from the locations cached
 * in AppState. The constructor copies AppState.Locations into a bindable list and preselects the
 * current user's location. It then calls SetLocation, which loads that location's entry from
 * AppState.DefaultValues or starts a blank one. The private _editing flag, set by SetLocation and
 * by a successful Save, decides whether Save sends an update or a create through
 * DefaultValueRepository. Results are shown to the user as notifications, not returned to the
 * caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.Admin
{
    public class GlobalSettingsViewModel : Screen
    {
        private readonly DefaultValueRepository _defaultValueRepository;

        private readonly IEventAggregator _eventAggregator;

        private readonly System.Net.Http.IHttpClientFactory _httpClientFactory;

        private readonly IWindowManager _windowManager;

        /// <summary>
        /// True when DefaultValue matches an entry already found in AppState.DefaultValues, so Save
        /// calls Update; false means Save calls Create.
        /// </summary>
        private bool _editing;

        private DefaultValueModel _defaultValue;

        private BindableCollection<LocationModel> _locations;

        private LocationModel _selectedLocation;

        public GlobalSettingsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
            System.Net.Http.IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _httpClientFactory = httpClientFactory;
            _defaultValueRepository = new DefaultValueRepository(httpClientFactory);
            Locations = new BindableCollection<LocationModel>(AppState.Locations);
            // SetLocation reads SelectedLocation.LocationId, so the selection has to be made
            // before SetLocation is called on the next line.
            SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == AppState.CurrentUser.LocationId);
            SetLocation();
        }

        public DefaultValueModel DefaultValue
        {
            get => _defaultValue;

            set
            {
                if (Equals(_defaultValue, value)) return;
                _defaultValue = value;
                NotifyOfPropertyChange(() => DefaultValue);
            }
        }

        public BindableCollection<LocationModel> Locations
        {
            get => _locations;

            set
            {
                if (Equals(_locations, value)) return;
                _locations = value;
                NotifyOfPropertyChange(() => Locations);
            }
        }

        public LocationModel SelectedLocation
        {
            get => _selectedLocation;

            set
            {
                if (Equals(_selectedLocation, value)) return;
                _selectedLocation = value;
                NotifyOfPropertyChange(() => SelectedLocation);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task Save()
        {
            var result = false;

            try
            {
                // After the first successful create, _editing becomes true, so a second click on
                // Save updates the same record instead of creating another.
                if (_editing)
                    result = await _defaultValueRepository.Update(DefaultValue);
                else
                    result = await _defaultValueRepository.Create(DefaultValue);

                if (result)
                {
                    _editing = true;
                    NotificationHandler.ShowNotification("Success", "Settings successfully updated.",
                        NotificationType.Success, null, 3000);
                    return;
                }

                // Reached when the repository returns false without throwing. Only AppException is
                // caught below, so any other exception propagates to the caller of Save.
                NotificationHandler.ShowNotification("Unable to save settings", "See log for details.",
                    NotificationType.Error,
                        "GlobalSettingsNotificationArea",
                        -1);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to save settings", e.Message, NotificationType.Error,
                        "GlobalSettingsNotificationArea",
                        -1);
            }
        }

        /// <summary>
        /// Replaces DefaultValue with the entry for SelectedLocation. For example, if
        /// AppState.DefaultValues has no entry with LocationId 3 and location 3 is selected, a new
        /// model with LocationId 3 is created and _editing is cleared, so the next Save creates it.
        /// </summary>
        public void SetLocation()
        {
            // The lookup runs against the list cached in AppState, not against the repository.
            DefaultValue = AppState.DefaultValues.FirstOrDefault(d => d.LocationId == SelectedLocation.LocationId);
            if (DefaultValue == null)
            {
                _editing = false;
                DefaultValue = new DefaultValueModel
                {
                    LocationId = SelectedLocation.LocationId
                };
            }
            else
            {
                _editing = true;
            }
        }
    }
}
