/*
 * Searches do-not-tow records inside a start/end date-time window, keyed by account, user or
 * location, and shows the results in Searches. The constructor sets the window to the whole of
 * today and preselects the current user's location from AppState. Each bound of the window has a
 * pair of working properties (StartDate/StartTime, EndDate/EndTime). The open methods fill that
 * pair from the combined value, and only the save methods write it back, so cancelling a dialog
 * leaves the bound unchanged. Search picks one repository call from which selections are set, and
 * each successful call replaces Searches with a new collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.DTOs.Account;
using Common.DTOs.DoNotTowSearch;
using Common.DTOs.User;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;

namespace Dispatch.ViewModels.DoNotTowSearch
{
    /// <summary>
    /// Searches do-not-tows by location, user or account within a date range
    /// </summary>
    public class DoNotTowSearchViewModel : Screen
    {
        /* Fields */
        private DoNotTowSearchRepository
            _doNotTowSearchRepository;

        private AccountProvider _accountProvider;
        /// <summary>
        /// _startDateTime and _endDateTime are the bounds actually sent in every query; the
        /// separate date and time fields are edit buffers for the two dialogs.
        /// </summary>
        private DateTime _endDate;
        private DateTime _endDateTime;
        /// <summary>
        /// Bound by the view to show or hide the end date-time dialog; set true only by the open
        /// methods and false by save or cancel.
        /// </summary>
        private bool _endDateTimeDialogIsOpen;
        private DateTime _endTime;
        private BindableCollection<LocationModel> _locations;
        private BindableCollection<DoNotTowSearchDto> _searches;
        private AccountNameDto _selectedAccount;
        private LocationModel _selectedLocation;
        private UserNameDto _selectedUser;
        private DateTime _startDate;
        private DateTime _startDateTime;
        private bool _startDateTimeDialogIsOpen;
        private DateTime _startTime;
        private UserProvider _userProvider;

        public DoNotTowSearchViewModel(System.Net.Http.IHttpClientFactory httpClientFactory)
        {
            AccountProvider = new AccountProvider();
            // Today at midnight plus one day minus one second gives 23:59:59 of today, so the
            // default window covers the whole current day.
            EndDateTime = DateTime.Today.AddDays(1).AddSeconds(-1);
            StartDateTime = DateTime.Today;
            UserProvider = new UserProvider();

            _doNotTowSearchRepository = new DoNotTowSearchRepository(httpClientFactory);

            // The list is copied into a new bindable collection, so items added to Locations do
            // not alter AppState.Locations.
            Locations = new BindableCollection<LocationModel>(AppState.Locations);
            // FirstOrDefault yields null when no location matches the current user's LocationId,
            // and SearchByLocation and SetLocation then read a null SelectedLocation.
            SelectedLocation = Locations.FirstOrDefault(
                l => l.LocationId == AppState.CurrentUser.LocationId);
        }

        /* Properties */
        public AccountProvider AccountProvider
        {
            get => _accountProvider;
            set
            {
                if (Equals(_accountProvider, value))
                    return;
                _accountProvider = value;
                NotifyOfPropertyChange(() => AccountProvider);
            }
        }

        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                // DateTime.Equals compares the stored values, so setting the same date-time again
                // raises no change notification.
                if (DateTime.Equals(_endDate, value))
                    return;
                _endDate = value;
                NotifyOfPropertyChange(() => EndDate);
            }
        }

        public DateTime EndDateTime
        {
            get => _endDateTime;
            set
            {
                if (DateTime.Equals(_endDateTime, value))
                    return;
                _endDateTime = value;
                NotifyOfPropertyChange(() => EndDateTime);
            }
        }

        public bool EndDateTimeDialogIsOpen
        {
            get => _endDateTimeDialogIsOpen;
            set
            {
                if (_endDateTimeDialogIsOpen == value)
                    return;
                _endDateTimeDialogIsOpen = value;
                NotifyOfPropertyChange(() => EndDateTimeDialogIsOpen);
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

        public BindableCollection<LocationModel> Locations
        {
            get => _locations;
            set
            {
                if (Equals(_locations, value))
                    return;
                _locations = value;
                NotifyOfPropertyChange(() => Locations);
            }
        }

        /// <summary>
        /// Each search assigns a new collection instead of editing this one, so the setter's
        /// notification is what tells the view to rebind.
        /// </summary>
        public BindableCollection<DoNotTowSearchDto> Searches
        {
            get => _searches;
            set
            {
                if (Equals(_searches, value))
                    return;
                _searches = value;
                NotifyOfPropertyChange(() => Searches);
            }
        }

        /// <summary>
        /// When set, this wins over SelectedUser in Search.
        /// </summary>
        public AccountNameDto SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                if (Equals(_selectedAccount, value))
                    return;
                _selectedAccount = value;
                NotifyOfPropertyChange(() => SelectedAccount);
            }
        }

        public LocationModel SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (Equals(_selectedLocation, value))
                    return;
                _selectedLocation = value;
                NotifyOfPropertyChange(() => SelectedLocation);
            }
        }

        public UserNameDto SelectedUser
        {
            get => _selectedUser;
            set
            {
                if (Equals(_selectedUser, value))
                    return;
                _selectedUser = value;
                NotifyOfPropertyChange(() => SelectedUser);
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

        public DateTime StartDateTime
        {
            get => _startDateTime;
            set
            {
                if (DateTime.Equals(_startDateTime, value))
                    return;
                _startDateTime = value;
                NotifyOfPropertyChange(() => StartDateTime);
            }
        }

        public bool StartDateTimeDialogIsOpen
        {
            get => _startDateTimeDialogIsOpen;
            set
            {
                if (_startDateTimeDialogIsOpen == value)
                    return;
                _startDateTimeDialogIsOpen = value;
                NotifyOfPropertyChange(() => StartDateTimeDialogIsOpen);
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

        public UserProvider UserProvider
        {
            get => _userProvider;
            set
            {
                if (Equals(_userProvider, value))
                    return;
                _userProvider = value;
                NotifyOfPropertyChange(() => UserProvider);
            }
        }

        /* Methods */
        /// <summary>
        /// Clears the selected account and user
        /// </summary>
        public void ClearSearch()
        {
            // With both cleared, the next Search falls back to searching by SelectedLocation.
            SelectedAccount = null;
            SelectedUser = null;
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Closes the end date-time window without saving the changes
        /// </summary>
        public void EndDateTimeDialogCancel()
        {
            // Only the flag changes; EndDateTime keeps its previous value, and EndDate/EndTime are
            // refilled on the next open.
            EndDateTimeDialogIsOpen = false;
        }

        /// <summary>
        /// Opens the end date-time dialog.
        /// </summary>
        public void EndDateTimeDialogOpen()
        {
            (DateTime date, DateTime time) = TimeHelper.DateAndTimeFromDate(EndDateTime);

            // The buffers are refreshed from EndDateTime on every open, so edits left from a
            // cancelled dialog do not carry over.
            EndDate = date;
            EndTime = time;
            EndDateTimeDialogIsOpen = true;
        }

        /// <summary>
        /// Saves changes to the end date-time
        /// </summary>
        public void EndDateTimeDialogSave()
        {
            // Only this path writes EndDate and EndTime back into EndDateTime, the value used by
            // the queries.
            EndDateTimeDialogIsOpen = false;
            EndDateTime = TimeHelper.DateTimeFromDateAndTime(EndDate, EndTime);
        }

        /// <summary>
        /// Opens the window to change the default end date and time
        /// </summary>
        public void OpenEndDateTimeDialog()
        {
            (DateTime date, DateTime time) = TimeHelper.DateAndTimeFromDate(EndDateTime);

            // Same steps as EndDateTimeDialogOpen: the buffers are reloaded from EndDateTime
            // before the dialog is shown.
            EndDate = date;
            EndTime = time;
            EndDateTimeDialogIsOpen = true;
        }

        /// <summary>
        /// Opens the window to change the default start date and time
        /// </summary>
        public void OpenStartDateTimeDialog()
        {
            (DateTime date, DateTime time) = TimeHelper.DateAndTimeFromDate(StartDateTime);

            // Refreshes the start buffers from StartDateTime, so a previously cancelled edit is
            // discarded.
            StartDate = date;
            StartTime = time;
            StartDateTimeDialogIsOpen = true;
        }


        /// <summary>
        /// Performs the search based on current values
        /// </summary>
        public async Task Search()
        {
            // If no account and no user selected
            if (SelectedAccount == null && SelectedUser == null)
            {
                // Example: neither account nor user chosen, so the query is keyed by
                // SelectedLocation.LocationId.
                await SearchByLocation();
            }
            // If no selected account but has a selected user
            else if (SelectedAccount == null)
            {
                // Example: user chosen and account empty, so the query is keyed by
                // SelectedUser.UserId.
                await SearchByUser();
            }
            // Account selected. Search only by account ignoring user
            else
            {
                // Example: both account and user chosen, so only SelectedAccount.AccountId is used
                // and the user is ignored.
                await SearchByAccount();
            }
        }

        /// <summary>
        /// Sets the user location.
        /// </summary>
        public void SetLocation()
        {
            // Passes the chosen location's ID to UserProvider; it reads SelectedLocation directly,
            // so a location must be selected.
            UserProvider.LocationId = SelectedLocation.LocationId;
        }

        /// <summary>
        /// Closes the start date-time window without saving the changes.
        /// </summary>
        public void StartDateTimeDialogCancel()
        {
            // Leaves StartDateTime as it was; the StartDate/StartTime buffers are reloaded on the
            // next open.
            StartDateTimeDialogIsOpen = false;
        }

        /// <summary>
        /// Saves changes to the start date-time
        /// </summary>
        public void StartDateTimeDialogSave()
        {
            // Closes the dialog, then combines the edited date and time into StartDateTime, which
            // later queries read.
            StartDateTimeDialogIsOpen = false;
            StartDateTime = TimeHelper.DateTimeFromDateAndTime(StartDate, StartTime);
        }

        private async Task SearchByAccount()
        {
            // Key carries the account ID; the same DTO shape is reused for location and user
            // searches, with only Key and the repository method changing.
            var query = new DoNotTowSearchQueryDto
            {
                Key = SelectedAccount.AccountId,
                StartDate = StartDateTime,
                EndDate = EndDateTime
            };

            try
            {
                List<DoNotTowSearchDto> res =
                  await _doNotTowSearchRepository.GetByAccount(query);

                // On an AppException this line is skipped and Searches keeps whatever the previous
                // search returned.
                Searches = new BindableCollection<DoNotTowSearchDto>(res);
            }
            catch (AppException)
            {
            }
        }

        private async Task SearchByLocation()
        {
            // Key carries the location ID, so this needs SelectedLocation to be non-null.
            var query = new DoNotTowSearchQueryDto
            {
                Key = SelectedLocation.LocationId,
                StartDate = StartDateTime,
                EndDate = EndDateTime
            };

            try
            {
                List<DoNotTowSearchDto> res =
                  await _doNotTowSearchRepository.GetByLocation(query);

                // As with the account search, the result list is wrapped in a new collection, and
                // a failed call leaves Searches unchanged.
                Searches = new BindableCollection<DoNotTowSearchDto>(res);
            }
            catch (AppException)
            {
            }
        }

        private async Task SearchByUser()
        {
            // Key carries the user ID; this path runs only when SelectedUser is set and
            // SelectedAccount is null.
            var query = new DoNotTowSearchQueryDto
            {
                Key = SelectedUser.UserId,
                StartDate = StartDateTime,
                EndDate = EndDateTime
            };

            try
            {
                List<DoNotTowSearchDto> res =
                  await _doNotTowSearchRepository.GetByUser(query);

                // Results replace Searches only on success; an AppException leaves the earlier
                // results shown.
                Searches = new BindableCollection<DoNotTowSearchDto>(res);
            }
            catch (AppException)
            {
            }
        }
    }
}
