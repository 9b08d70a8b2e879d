/*
 * Drives the login window. It prefills the location from the saved application setting, requires a
 * location before trying, and asks the user repository for a token. On success it stores the token
 * and the user's locations in AppState, applies the user's theme, and opens the main window with
 * the same window manager, event aggregator, mapper and HTTP client factory. It then closes
 * itself. Failures surface through WarningText, whose setter also raises WarningTextVisible;
 * TextChanged and LocationSelected clear the warning when the user edits the input.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.User;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.User
{
    public class UserLoginViewModel : Screen
    {
        private readonly DefaultValueRepository _defaultValueRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly UserRepository _userRepository;
        private readonly IWindowManager _windowManager;

        private int _defaultLocation;
        private bool _progressBarVisible;

        private UserLoginDto _userLogin;
        private string _warningText;

        private bool _userNameFocused = true;

        public UserLoginViewModel(IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            // These are created here instead of being injected, and the same two instances are
            // handed to MainViewModel after login.
            _windowManager = new WindowManager();
            _eventAggregator = new EventAggregator();

            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _userRepository = new UserRepository(_httpClientFactory);
            _defaultValueRepository = new DefaultValueRepository(httpClientFactory);

            UserLogin = new UserLoginDto();

            // This must run after UserLogin is assigned, because it writes into
            // UserLogin.Location.
            GetDefaultLocation();
        }

        public int DefaultLocation
        {
            get
            {
                return _defaultLocation;
            }
            set
            {
                if (_defaultLocation == value)
                {
                    return;
                }

                _defaultLocation = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DefaultLocation)));
            }
        }

        public bool ProgressBarVisible
        {
            get
            {
                return _progressBarVisible;
            }
            set
            {
                if (_progressBarVisible == value)
                {
                    return;
                }

                _progressBarVisible = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ProgressBarVisible)));
            }
        }

        public UserLoginDto UserLogin
        {
            get
            {
                return _userLogin;
            }
            set
            {
                if (Equals(_userLogin, value))
                {
                    return;
                }

                _userLogin = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(UserLogin)));
            }
        }

        public bool UserNameFocused
        {
            get
            {
                return _userNameFocused;
            }
            set
            {
                if (_userNameFocused == value)
                {
                    return;
                }

                _userNameFocused = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(UserNameFocused)));
            }
        }

        public string WarningText
        {
            get
            {
                return _warningText;
            }
            set
            {
                // Ordinal comparison treats null and empty as different, so clearing a null
                // warning still raises events; WarningTextVisible is false in both cases.
                if (string.Equals(_warningText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _warningText = value;
                // WarningTextVisible has no backing field and is computed from WarningText, so its
                // change has to be announced here.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(WarningTextVisible)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(WarningText)));
            }
        }

        public bool WarningTextVisible
        {
            get
            {
                return !string.IsNullOrEmpty(WarningText);
            }
        }

        public void LocationSelected()
        {
            WarningText = string.Empty;
        }

        public async void Login()
        {
            // A location of 0 means none was chosen. The check comes before the progress bar is
            // shown, so nothing needs resetting on this return.
            if (UserLogin.Location == 0)
            {
                WarningText = "Please select a location above.";
                return;
            }

            ProgressBarVisible = true;

            try
            {
                TokenResponse tokenResponse = await _userRepository.Login(UserLogin);

                // A null token is treated as bad credentials. The form is replaced with a new
                // UserLoginDto, discarding what was typed. The return still runs the finally
                // block, which hides the progress bar.
                if (tokenResponse == null)
                {
                    UserLogin = new UserLoginDto();
                    UserNameFocused = true;
                    WarningText = "Invalid Username/Password";
                    return;
                }

                // Runs only after a token was received, so a failed attempt never stores a
                // location.
                SaveDefaultLocation();
                AppState.Token = tokenResponse;
                LoadDefaultValues();

                // Cleared first so entries already present in the shared list do not mix with this
                // user's locations.
                AppState.SelectedLocations.Clear();

                // Example: a user with LocationId 3 and no UserLocations gets [3]. A user with
                // UserLocations 1 and 4 gets [1, 4], and LocationId is not added.
                if (!tokenResponse.User.UserLocations.Any())
                {
                    AppState.SelectedLocations.Add(tokenResponse.User.LocationId);
                }
                else
                {
                    AppState.SelectedLocations.AddRange(tokenResponse.User.UserLocations.Select(u => u.LocationId));
                }

                // Fallback theme for users with none stored. It is written onto the token's user
                // object before the theme is applied.
                if (string.IsNullOrWhiteSpace(tokenResponse.User.ThemeColor))
                {
                    tokenResponse.User.ThemeColor = "DarkCyan";
                }

                Theme.ChangeTheme(tokenResponse.User.ThemeColor, false);

                await _windowManager.ShowWindowAsync(new MainViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
                await TryCloseAsync();
            }
            catch (AppException ex)
            {
                WarningText = ex.Message;
            }
            catch (Exception ex)
            {
                NotificationHandler.ShowNotification("Exception", ex.Message, Notification.Wpf.NotificationType.Error);
            }
            finally
            {
                // Runs on every path once the progress bar has been shown, including the
                // invalid-credentials return.
                ProgressBarVisible = false;
            }
        }

        public async Task QuitApp()
        {
            await TryCloseAsync();
        }

        public void TextChanged()
        {
            WarningText = string.Empty;
        }

        private static void LoadDefaultValues()
        {
            AppState.DefaultValues = new List<DefaultValueModel>();
        }

        private void GetDefaultLocation()
        {
            // A setting of 0 or less means nothing is saved, and UserLogin.Location keeps its
            // default.
            if (Properties.Settings.Default.DefaultLocation > 0)
            {
                UserLogin.Location = Properties.Settings.Default.DefaultLocation;
            }
        }

        private void SaveDefaultLocation()
        {
            // Example: with the setting at 0, a login at location 5 stores 5; a later login at
            // location 7 leaves it at 5.
            if (Properties.Settings.Default.DefaultLocation == 0)
            {
                // Only set if we don't have a default location.
                Properties.Settings.Default.DefaultLocation = UserLogin.Location;
                // Persists the setting so that GetDefaultLocation finds it the next time the
                // application starts.
                Properties.Settings.Default.Save();
            }
        }
    }
}
