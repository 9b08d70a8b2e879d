/*
 * Runs a four-tab screen for entering a new tow request. It prefills a TowRequestDetailModel from
 * the signed-in user and steps through the tabs, validating on each forward move. On save it
 * checks the do-not-tow list, records a typed address that matches no selected address, maps the
 * detail to a create model and posts it. After a successful create it offers a Slack post,
 * publishes create events and closes. The account, address, driver and vehicle-model providers are
 * narrowed as fields lose focus. The constructor runs GetLocations and SetLocation only after
 * TowRequest is assigned, because SetLocation reads and writes it.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;


namespace Dispatch.ViewModels.TowRequest
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public class NewTowRequestViewModel : Screen
    {
        private readonly DoNotTowRepository _doNotTowRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;

        private readonly MissingAddressRepository _missingAddressRepository;
        private readonly TowRequestRepository _towRequestRepository;
        private readonly IWindowManager _windowManager;

        /// <summary>
        /// Tabs are indexed 0 to 3; StepForward stops advancing once TabControlIndex reaches
        /// _stepCount - 1.
        /// </summary>
        private readonly int _stepCount = 4;
        private DateTime _futureDate;
        private bool _futureDateTimeDialogIsOpen;
        private DateTime _futureTime;
        private bool _futureTimeVisible;
        private BindableCollection<LocationModel> _locations;
        private bool _reasonTextboxVisible;
        private ELocateModel _selectedAddress;
        private bool _stickerHoursVisible;
        private int _tabControlIndex;
        /// <summary>
        /// Only StepForward reads this, passing it to TowRequestValidator; Save builds its
        /// validator without it.
        /// </summary>
        private int _timeId;

        private TowRequestDetailModel _towRequest;

        /// <summary>
        /// The providers are created up front so SetLocation, which the constructor calls, can
        /// write to them before any view binds.
        /// </summary>
        private AccountProvider _tpAccount = new AccountProvider();
        private AddressProvider _tpAddress = new AddressProvider();
        private DriverProvider _tpDriver = new DriverProvider();
        private VehicleModelProvider _tpVehicleModel = new VehicleModelProvider();
        public AccountProvider AccountProvider
        {
            get => _tpAccount;
            set
            {
                // Skipping an identical reference means no PropertyChanged is raised and bound
                // controls are not refreshed; every setter below follows the same pattern.
                if (Equals(_tpAccount, value))
                {
                    return;
                }

                _tpAccount = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountProvider)));
            }
        }


        public AddressProvider AddressProvider
        {
            get => _tpAddress;
            set
            {
                if (Equals(_tpAddress, value))
                {
                    return;
                }

                _tpAddress = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AddressProvider)));
            }
        }
        public DriverProvider DriverProvider
        {
            get => _tpDriver;
            set
            {
                if (Equals(_tpDriver, value))
                {
                    return;
                }

                _tpDriver = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DriverProvider)));
            }
        }
        public DateTime FutureDate
        {
            get => _futureDate;
            set
            {
                // DateTime.Equals compares ticks only and ignores Kind, so a value differing only
                // in Kind raises no change.
                if (DateTime.Equals(_futureDate, value))
                {
                    return;
                }

                _futureDate = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FutureDate)));
            }
        }

        public bool FutureDateTimeDialogIsOpen
        {
            get => _futureDateTimeDialogIsOpen;
            set
            {
                if (_futureDateTimeDialogIsOpen == value)
                {
                    return;
                }

                _futureDateTimeDialogIsOpen = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FutureDateTimeDialogIsOpen)));
            }
        }

        public DateTime FutureTime
        {
            get => _futureTime;
            set
            {
                if (DateTime.Equals(_futureTime, value))
                {
                    return;
                }

                _futureTime = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FutureTime)));
            }
        }

        public bool FutureTimeVisible
        {
            get => _futureTimeVisible;
            set
            {
                if (_futureTimeVisible == value)
                {
                    return;
                }

                _futureTimeVisible = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FutureTimeVisible)));
            }
        }


        public BindableCollection<LocationModel> Locations
        {
            get => _locations;
            set
            {
                if (Equals(_locations, value))
                {
                    return;
                }

                _locations = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Locations)));
            }
        }

        public bool ReasonTextboxVisible
        {
            get => _reasonTextboxVisible;
            set
            {
                if (_reasonTextboxVisible == value)
                {
                    return;
                }

                _reasonTextboxVisible = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ReasonTextboxVisible)));
            }
        }


        public ELocateModel SelectedAddress
        {
            get => _selectedAddress;
            set
            {
                if (Equals(_selectedAddress, value))
                {
                    return;
                }

                _selectedAddress = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedAddress)));
            }
        }

        public bool StickerHoursVisible
        {
            get => _stickerHoursVisible;
            set
            {
                if (_stickerHoursVisible == value)
                {
                    return;
                }

                _stickerHoursVisible = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(StickerHoursVisible)));
            }
        }
        public int TabControlIndex
        {
            get => _tabControlIndex;
            set
            {
                if (_tabControlIndex == value)
                {
                    return;
                }

                _tabControlIndex = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TabControlIndex)));
            }
        }
        public int TimeId
        {
            get => _timeId;
            set
            {
                if (_timeId == value)
                {
                    return;
                }

                _timeId = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TimeId)));
            }
        }
        public TowRequestDetailModel TowRequest
        {
            get => _towRequest;
            set
            {
                if (Equals(_towRequest, value))
                {
                    return;
                }

                _towRequest = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TowRequest)));
            }
        }
        public VehicleModelProvider VehicleModelProvider
        {
            get => _tpVehicleModel;
            set
            {
                if (Equals(_tpVehicleModel, value))
                {
                    return;
                }

                _tpVehicleModel = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VehicleModelProvider)));
            }
        }


        /// <summary>
        /// The three repositories are built from the injected factory for each screen instance
        /// rather than injected themselves.
        /// </summary>
        public NewTowRequestViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper,
            IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _towRequestRepository = new TowRequestRepository(httpClientFactory);
            _missingAddressRepository = new MissingAddressRepository(httpClientFactory);
            _doNotTowRepository = new DoNotTowRepository(httpClientFactory);
            // IsResidentCall starts false, so StepForward will not skip tab 1 until the user marks
            // the call as a resident call.
            TowRequest = new TowRequestDetailModel
            {
                LocationId = AppState.Token.User.LocationId,
                TimeCalled = DateTime.Now,
                IsResidentCall = false,
                EnteredBy = AppState.CurrentUser.UserId
            };

            GetLocations();

            SetLocation();
        }

        #region Methods


        /// <summary>
        /// An on-hold account only raises a five-second warning; it does not block entry or saving.
        /// </summary>
        public void AccountLostFocus()
        {
            if (TowRequest.Account != null)
            {
                if (TowRequest.Account.IsOnHold)
                {
                    NotificationHandler.ShowNotification("Warning", "Account is currently on hold.", NotificationType.Error,
                        "NewTowRequestNotificationArea", 5000);
                }

                // Narrows address lookups to the chosen account, so addresses come from that
                // account's property.
                AddressProvider.AccountId = TowRequest.Account.AccountId;

                NotifyOfPropertyChange("Tow");
            }
        }

        /// <summary>
        /// Only an explicit true closes the screen; a dismissed dialog returns null and counts as
        /// No.
        /// </summary>
        public async Task Cancel()
        {
            var result = await _windowManager.ShowDialogAsync(
                new ConfirmationDialogViewModel("Cancel entry of this request?", "Yes, cancel", "No", ""));

            if (result == true)
            {
                await TryCloseAsync();
            }
        }

        public void FutureDateTimeDialogCancel()
        {
            FutureDateTimeDialogIsOpen = false;
        }

        /// <summary>
        /// Date and time are edited in separate pickers and merged here into one FutureDateTime.
        /// </summary>
        public void FutureDateTimeDialogSave()
        {
            FutureDateTimeDialogIsOpen = false;

            TowRequest.FutureDateTime = TimeHelper.DateTimeFromDateAndTime(FutureDate, FutureTime);
            // The TowRequest instance is unchanged, so its setter would raise nothing; notifying
            // directly makes bindings re-read the new future time.
            NotifyOfPropertyChange(() => TowRequest);
        }

        public void KeyPressed(KeyEventArgs e)
        {
            if (e.Key == Key.F1)
            {
                ShowHelp();
            }
        }

        /// <summary>
        /// A cleared make leaves the provider on its previous make, so model suggestions are not
        /// reset.
        /// </summary>
        public void MakeLostFocus()
        {
            if (TowRequest.VehicleMake != null)
            {
                VehicleModelProvider.VehicleMake = TowRequest.VehicleMake;
            }
        }

        /// <summary>
        /// Splits any existing FutureDateTime back into the two picker values so reopening the
        /// dialog shows the saved choice.
        /// </summary>
        public void OpenFutureDateTimeDialog()
        {
            (FutureDate, FutureTime) = TimeHelper.DateAndTimeFromDate(TowRequest.FutureDateTime);

            FutureDateTimeDialogIsOpen = true;
        }


        public void PhoneLostFocus()
        {
            TowRequest.CallerPhone = TowRequest.CallerPhone.ToPhoneNumberFormat();
        }


        /// <summary>
        /// Stat (0) and Future (1) clear StickerHours, while Sticker (2) keeps them and leaves
        /// FutureDateTime untouched; any other id changes nothing. This matters because Save
        /// derives StickerOnly from StickerHours.
        /// </summary>
        public void RequestTimeChecked(int typeId)
        {
            switch (typeId)
            {
                case 0: //Stat
                    StickerHoursVisible = false;
                    TowRequest.StickerHours = null;
                    FutureTimeVisible = false;
                    break;
                case 1: //Future
                    StickerHoursVisible = false;
                    TowRequest.StickerHours = null;
                    FutureTimeVisible = true;
                    break;
                case 2: //Sticker
                    StickerHoursVisible = true;
                    FutureTimeVisible = false;
                    break;
            }
        }

        public async Task Save()
        {
            // Save runs the validator without TimeId, unlike StepForward.
            if (!await ValidationHelper.Validate(_windowManager, new TowRequestValidator(), TowRequest))
            {
                return;
            }

            // Check Do not tow list
            var proceed = true;
            // A blank plate skips the do-not-tow lookup entirely, since the search is keyed on the
            // plate.
            if(!String.IsNullOrWhiteSpace(TowRequest.VehiclePlate))
            {
                proceed = await CheckForDoNotTow();
            }

            if (!proceed)
            {
                return;
            }

            // With no selected address, ELocatorId stays null; SendToSlack later appends the
            // property city for exactly that case.
            if (SelectedAddress != null)
            {
                TowRequest.ELocatorId = SelectedAddress.ELocatorId;
            }
            else
            {
                await CreateMissingAddress(TowRequest);
            }

            // Example: choosing Sticker with 24 hours gives StickerOnly true; choosing Stat or
            // Future first nulls the hours, giving false.
            TowRequest.StickerOnly = TowRequest.StickerHours != null;

            var towRequest = _mapper.Map<TowRequestCreateUpdateModel>(TowRequest);
            // Picking a driver during entry creates the request already in Assigned status.
            if (towRequest.DriverId != null)
            {
                towRequest.RequestStatus = (int)TowRequestStatus.Assigned;
            }

            // Example: at 10:00, a future time of 12:30 is earlier than 13:00, so
            // LastNotificationDateTime is set to now; a future time of 14:00 leaves it unset.
            if (towRequest.FutureDateTime != null && DateTime.Now.AddHours(3d) > towRequest.FutureDateTime)
            {
                towRequest.LastNotificationDateTime = DateTime.Now;
            }

            try
            {
                // Create returns the new request's id; zero or less is treated as failure.
                var success = await _towRequestRepository.Create(towRequest);

                if (success > 0)
                {
                    // The new id lets SendToSlack store the Slack message id and channel against
                    // the created record.
                    await SendToSlack(success);

                    //Notify of request created
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                    {
                        Action = ActionType.Create,
                        Entity = Entity.TowRequest
                    });

                    // Unlike the AppEvent, this event carries the request's location so only
                    // clients for that location need react.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
                    {
                        Action = ActionType.Create,
                        Entity = Entity.TowRequest,
                        Locations = new List<int> { towRequest.LocationId }
                    });

                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Create Tow Request",
                        "See log for details.", NotificationType.Notification, "NewTowRequestNotificationArea", -1);
                }
            }
            catch (AppException ex)
            {
                // Only AppException is caught here; any other exception from Create, SendToSlack
                // or publishing leaves this method.
                NotificationHandler.ShowNotification("Unable to Create Tow Request", ex.Message,
                    NotificationType.Notification, "NewTowRequestNotificationArea", -1);
            }
        }

        /// <summary>
        /// Restricts account and driver lookups to the request's location and clears any chosen
        /// account, so the account must be re-picked from that location's list.
        /// </summary>
        public void SetLocation()
        {
            var locationIds = new List<int>() { TowRequest.LocationId };
            AccountProvider.Locations = locationIds;
            DriverProvider.Locations = locationIds;

            TowRequest.Account = null;
            NotifyOfPropertyChange("TowRequest.Account");
        }


        /// <summary>
        /// Does nothing without an account, because the dialog needs the account id and password.
        /// </summary>
        public async Task ShowAuthCallers()
        {
            if (TowRequest.Account != null)
            {
                var authCallerDialog = new AuthCallerPopupViewModel(TowRequest.Account.AccountId, TowRequest.Account.AccountPassword, _eventAggregator, _httpClientFactory);

                // SetOwnerToThis makes this screen's window the dialog's owner; the caller name is
                // copied only when the dialog returns true.
                var result = await _windowManager.ShowDialogAsync(authCallerDialog, null, SetOwnerToThis());

                if (result == true)
                {
                    TowRequest.CallerName = authCallerDialog.SelectedCaller.Name;
                }
            }

        }


        /// <summary>
        /// Mirrors StepForward: a resident call lands on tab 0 rather than tab 1. Example: tab 2
        /// resident gives 1, then 0; non-resident gives 1.
        /// </summary>
        public void StepBack()
        {
            if (TabControlIndex > 0)
            {
                TabControlIndex--;

                if (TabControlIndex == 1)
                {
                    if (TowRequest.IsResidentCall.GetValueOrDefault())
                    {
                        TabControlIndex--;
                    }
                }
            }
        }


        /// <summary>
        /// Validation uses TimeId and runs even on the last tab, where a pass changes nothing.
        /// </summary>
        public async void StepForward()
        {
            if (!await ValidationHelper.Validate(_windowManager, new TowRequestValidator(TimeId), TowRequest))
            {
                return;
            }

            if (TabControlIndex < _stepCount - 1)
            {
                // Example: from tab 0, a resident call goes to 1, then 2 with the reason box
                // hidden; a non-resident call stops at 1 with it shown.
                TabControlIndex++;
                if (TabControlIndex == 1)
                {
                    if (TowRequest.IsResidentCall.GetValueOrDefault())
                    {
                        ReasonTextboxVisible = false;
                        TabControlIndex++;
                    }
                    else
                    {
                        ReasonTextboxVisible = true;
                    }
                }
                else
                {
                    ReasonTextboxVisible = true;
                }
            }

        }

        /// <summary>
        /// Tabs change only through StepForward and StepBack, so clicks on tab headers are
        /// swallowed to keep validation from being bypassed.
        /// </summary>
        public void TabControlMouseDown(MouseButtonEventArgs e)
        {
            if (e.Source is TabItem)
            {
                e.Handled = true; // prevents the MouseDown event from bubbling up and causing the tab to actually gain focus
            }
        }


        /// <summary>
        /// Normalises the typed year when the field loses focus, before validation sees it.
        /// </summary>
        public void YearLostFocus()
        {
            TowRequest.VehicleYear = TowRequest.VehicleYear.ToFourDigitYearString();
        }
        #endregion Methods



        #region private methods
        /// <summary>
        /// Returns true to let Save continue, false to stop it. It reads Account.AccountId, so an
        /// account must be set by the time Save calls it.
        /// </summary>
        private async Task<bool> CheckForDoNotTow()
        {
            try
            {
                var searchResults = await _doNotTowRepository.Search(TowRequest.Account.AccountId, TowRequest.VehiclePlate, AppState.CurrentUser.UserId);

                // A hit needs a distance of at most 1 from the plate, a non-blank license, and to
                // be active. Active means until further notice or an EndDate of today or later.
                // Example: EndDate yesterday is excluded; EndDate today at midnight equals
                // DateTime.Today and is included.
                var hits = searchResults.Where(d => 
                    d.Distance <= 1 && !string.IsNullOrWhiteSpace(d.License) && 
                    (d.UntilFurtherNotice || (d.EndDate != null && d.EndDate >= DateTime.Today))).ToList();

                if (hits.Any())
                {
                    var authCallerDialog = new RequestDoNotTowViewModel(hits);

                    var result = await _windowManager.ShowDialogAsync(authCallerDialog);

                    // A dismissed dialog returns null, which becomes false and stops the save.
                    return result ?? false;
                }
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Check Vehicle for Do Not Tow",
                    ex.Message, NotificationType.Error, null, 5000);
                // A failed lookup warns the user but does not block saving.
                return true;
            }

            return true;
        }
        
        /// <summary>
        /// Records a typed address that matched no known address; it does not set ELocatorId on the
        /// request.
        /// </summary>
        private async Task CreateMissingAddress(TowRequestDetailModel towRequest)
        {
            // Nothing is recorded for a blank address, and the save continues.
            if (string.IsNullOrWhiteSpace(towRequest.Address))
            {
                return;
            }
            try
            {
                var missingAddressDto = new Common.DTOs.MissingAddress.MissingAddressDto
                {
                    AccountId = towRequest.Account.AccountId,
                    Address = towRequest.Address,
                    AccountName = towRequest.Account.PropertyName
                };
                await _missingAddressRepository.Create(missingAddressDto);
            }
            catch (AppException)
            {
                //Do not show a message, we do not want to stop user from creating request 
            }
        }

        private void GetLocations()
        {
            // Copies the shared location list into a new collection, so changes to Locations do
            // not alter AppState.Locations.
            Locations = new BindableCollection<LocationModel>(AppState.Locations);
        }

        /// <summary>
        /// Posts only after the user confirms. Failures are shown as notifications rather than
        /// thrown, except whatever PostMessageAsync itself raises.
        /// </summary>
        private async Task SendToSlack(int newId)
        {
            var proceed = await _windowManager.ShowDialogAsync(
                new ConfirmationDialogViewModel("Post tow request on Slack?",  "Yes", "No", ""));

            if (proceed != true)
            {
                return;
            }
          
            // Only an exact "MANAGEMENT" call type gets the management prefix; every other value,
            // including null, is labelled a resident call.
            var callType = (TowRequest.CallType == "MANAGEMENT" ? "MGMT CALL:" : "RESIDENT CALL:");

            var stickerHoursText = string.Empty;
            // Sticker takes priority over a future time. Example: a future time of 14:30 on 7
            // March gives "* TOW AFTER 03/07 @ 02:30 PM * ".
            if (TowRequest.StickerOnly)
            {
                stickerHoursText = $"* STICKER FOR {TowRequest.StickerHours} HOURS * ";
            }
            else
            {
                if (TowRequest.FutureDateTime != null)
                {
                    stickerHoursText = $"* TOW AFTER {((DateTime) TowRequest.FutureDateTime):MM/dd @ hh:mm tt} * ";
                }

            }
            // A null ELocatorId marks a free-typed address, so the property city is added to
            // locate it.
            var city = (TowRequest.ELocatorId == null ? ", " + TowRequest.Account.PropertyCity : string.Empty);
            var slackMessage = $"{stickerHoursText}{callType} {TowRequest.Account.PropertyName} - {TowRequest.Address}{city} - {TowRequest.Location} - {TowRequest.VehicleFull} - {TowRequest.Reason} - Per {TowRequest.CallerName} {TowRequest.CallerPhone}";
            // Uses Slack mention syntax: the assigned driver is pinged by SlackId when known,
            // otherwise the whole channel is alerted.
            if (TowRequest.Driver != null && !string.IsNullOrWhiteSpace(TowRequest.Driver.SlackId))
            {
                slackMessage += " <@" + TowRequest.Driver.SlackId + ">";
            }
            else
            {
                slackMessage += " <!channel>";
            }

            // The message is built before this check, but without per-location defaults there is
            // no token or channel, so nothing is posted.
            var defValues = AppState.GetDefaultValues(TowRequest.LocationId);
            if (defValues == null)
            {
                NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Token needs to be entered. An admin will need to do this.", NotificationType.Error, null, -1);
                return;
            }

            var client = new SlackClient(defValues.SlackToken);
            var (success, messageId, messageChannel) = await client.PostMessageAsync(defValues.SlackTowRequestChannel, slackMessage);
            if (!success)
            {
                NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Client returned false.", NotificationType.Error, null, -1);
            }
            else
            {
                try
                {
                    // Stores the returned message id and channel against the new request; failures
                    // only raise a notification, since the request already exists.
                    if (!await _towRequestRepository.UpdateSlack(newId, messageId, messageChannel))
                    {
                        NotificationHandler.ShowNotification("Unable to update Slack Info", 
                            "See log for details.", NotificationType.Error, null, -1);
                    }
                }
                catch (AppException ex)
                {
                    NotificationHandler.ShowNotification("Unable to update Slack Info", ex.Message, NotificationType.Error, null, -1);
                }
            }
        }


        /// <summary>
        /// Caliburn.Micro applies each property of the settings object to the dialog window, so
        /// Owner centres and parents the dialog on this screen; it is null when the view is not a
        /// Window.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic ownerOverride = new System.Dynamic.ExpandoObject();
            ownerOverride.Owner = GetView() as System.Windows.Window;
            return ownerOverride;
        }

        private void ShowHelp()
        {
            // The key selects which help topic AppState opens for this screen.
            AppState.ShowHelp("NewTowRequest");
        }



        #endregion
    }
}
