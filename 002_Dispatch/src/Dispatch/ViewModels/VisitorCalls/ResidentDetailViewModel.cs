/*
 * Runs a Caliburn.Micro screen that creates or edits a resident tied to a phone number. The
 * phone-number constructor starts a new resident at the signed-in user's location and subscribes
 * to events. The resident-id constructor turns on edit mode and loads the record in the
 * background. Save validates and then either updates the resident, or checks whether a resident
 * already exists at the chosen address and unit and offers to attach the phone there instead of
 * creating one. Each success publishes a phone-number AppEvent and closes the screen, and failures
 * raise error notifications.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Net.Http;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Notification.Wpf;

namespace Dispatch.ViewModels.VisitorCalls
{
    /// <summary>
    /// Handles AppEvent so it can close when a visitor call closes and pick up addresses created in
    /// the address dialog.
    /// </summary>
    public class ResidentDetailViewModel : Screen, IHandle<AppEvent>
    {
        /// <summary>
        /// Set only by the resident-id constructor. It chooses update over create in Save and,
        /// through AddressEnabled, locks the address in edit mode.
        /// </summary>
        private readonly bool _editing;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly string _phoneNumber;
        private readonly PhoneRepository _phoneRepository;
        private readonly ResidentRepository _residentRepository;
        private readonly VisitorCallRepository _visitorCallRepository;
        private readonly IWindowManager _windowManager;
        private ResidentModel _resident;
        private AccountNameDto _selectedAccount;
        private VisitorAddressModel _selectedAddress;
        /// <summary>
        /// Lookup sources for the account and address pickers. SetLocation narrows accounts to a
        /// location, and AccountLostFocus narrows addresses to the chosen account.
        /// </summary>
        private VisitorAccountProvider _visitorAccountProvider = new VisitorAccountProvider();
        private VisitorAddressProvider _visitorAddressProvider = new VisitorAddressProvider();
        public ResidentDetailViewModel(string phoneNumber, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _phoneNumber = phoneNumber;
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // Only this create-mode constructor subscribes, so only create screens react to
            // AppEvents. HandleAsync runs on a background thread.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _residentRepository = new ResidentRepository(httpClientFactory);
            _phoneRepository = new PhoneRepository(httpClientFactory);
            _visitorCallRepository = new VisitorCallRepository(httpClientFactory);
            // A new resident starts at the location in the current login token, which SetLocation
            // later passes to the account lookup.
            Resident = new ResidentModel
            {
                LocationId = AppState.Token.User.LocationId
            };
        }
        /// <summary>
        /// Edit mode sets only the services that the update path uses. The phone number and the
        /// phone and visitor-call repositories stay unset here.
        /// </summary>
        public ResidentDetailViewModel(int residentId, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _residentRepository = new ResidentRepository(httpClientFactory);
            _editing = true;
            // The load is discarded rather than awaited, so the constructor returns while Resident
            // is still null. GetResident reports its own load errors.
            _ = GetResident(residentId);
        }
        public VisitorAccountProvider AccountProvider
        {
            get => _visitorAccountProvider;
            set
            {
                if (Equals(_visitorAccountProvider, value))
                {
                    return;
                }

                _visitorAccountProvider = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountProvider)));
            }
        }
        /// <summary>
        /// In edit mode the address comes from the loaded record, so the picker is disabled.
        /// </summary>
        public bool AddressEnabled => !_editing;
        public VisitorAddressProvider AddressProvider
        {
            get => _visitorAddressProvider;
            set
            {
                if (Equals(_visitorAddressProvider, value))
                {
                    return;
                }

                _visitorAddressProvider = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AddressProvider)));
            }
        }
        public ResidentModel Resident
        {
            get => _resident;
            set
            {
                if (Equals(_resident, value))
                {
                    return;
                }

                _resident = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Resident)));
            }
        }
        public AccountNameDto SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                if (Equals(_selectedAccount, value))
                {
                    return;
                }

                _selectedAccount = value;
                // UnitVisible is derived from SelectedAccount, so its change is raised here as
                // well.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(UnitVisible)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedAccount)));
            }
        }
        public VisitorAddressModel SelectedAddress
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
        /// <summary>
        /// With no account selected this gives false, so the unit field stays hidden.
        /// </summary>
        public bool UnitVisible => SelectedAccount?.HasUnits ?? false;
        /// <summary>
        /// Passes the chosen account to the address provider so address lookups are filtered by it.
        /// Nothing happens while no account is picked.
        /// </summary>
        public void AccountLostFocus()
        {
            if (SelectedAccount != null)
            {
                AddressProvider.AccountId = SelectedAccount.AccountId;
            }
        }
        /// <summary>
        /// Needs an account, because the new address belongs to it. The dialog result is thrown
        /// away, and the created address arrives later through a VisitorAddress Create event in
        /// HandleAsync.
        /// </summary>
        public async Task AddNewAddress()
        {
            if (SelectedAccount == null)
            {
                return;
            }

            VisitorAddressViewModel viewModel = new VisitorAddressViewModel(SelectedAccount, _windowManager, _eventAggregator, _httpClientFactory);

            _ = await _windowManager.ShowDialogAsync(viewModel);
        }
        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Reacts to two cases only. A closed visitor call closes this screen, and a newly created
        /// visitor address becomes the selection. Every other entity or action is ignored.
        /// </summary>
        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            switch (message.Entity)
            {
                case Entity.VisitorCall:
                    if (message.Action == ActionType.Close)
                    {
                        await TryCloseAsync();
                    }

                    break;
                case Entity.VisitorAddress:
                    if (message.Action == ActionType.Create)
                    {
                        // A missing Id becomes 0. If the lookup fails, GetAddress returns null
                        // after notifying, so the selection is cleared.
                        VisitorAddressModel address = await GetAddress(message.Id.GetValueOrDefault());
                        SelectedAddress = address;
                        NotifyOfPropertyChange(nameof(SelectedAddress));
                    }

                    break;
            }
        }

        /// <summary>
        /// Nothing is saved until an account is chosen, because the validator and the update both
        /// read it.
        /// </summary>
        public async Task Save()
        {
            if (SelectedAccount == null)
            {
                return;
            }

            // Edit mode keeps the loaded record's address, and create mode uses the picked one. A
            // missing address turns into 0, for example a new resident with nothing picked is
            // validated with AddressId 0.
            Resident.AddressId = _editing ? Resident.Address?.Id ?? 0 : SelectedAddress?.Id ?? 0;

            // The validator is told whether the account has units, and a failed validation stops
            // the save before any network call.
            if (!await ValidationHelper.Validate(_windowManager, new ResidentValidator(SelectedAccount.HasUnits), Resident))
            {
                return;
            }

            if (_editing)
            {
                await UpdateResident(Resident);
                return;
            }

            // A null here means either that no resident matched or that the lookup failed and was
            // already reported. In both cases creation goes ahead.
            ResidentModel resident = await AddressExists();
            if (resident != null)
            {
                await ConfirmAddPhoneToAddress(resident);
                return;
            }
            await CreateResident(Resident);
        }

        /// <summary>
        /// Copies the resident's location into the account provider so accounts are looked up for
        /// that location.
        /// </summary>
        public void SetLocation()
        {
            AccountProvider.Location = Resident.LocationId;
        }

        /// <summary>
        /// Attaches the phone to an existing resident instead of creating a duplicate. The
        /// repository signals failure with -1, which gets a generic message, while thrown
        /// AppExceptions show their own text.
        /// </summary>
        private async Task AddPhonetoAddress(int residentId, string phoneNumber)
        {
            try
            {
                int phoneId = await _phoneRepository.Create(residentId, phoneNumber);

                if (phoneId == -1)
                {
                    NotificationHandler.ShowNotification("Unable to Add Phone Number", "See log for details.", NotificationType.Error, "ResidentDetailNotificationArea");
                    return;
                }

            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Add Phone Number", ex.Message, NotificationType.Error, "ResidentDetailNotificationArea");
                return;
            }

            // Listeners learn the number as Item with action Add. A new resident, by contrast, is
            // published as Create.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
            {
                Action = ActionType.Add,
                Entity = Entity.PhoneNumber,
                Item = phoneNumber
            });

            await TryCloseAsync();
        }

        /// <summary>
        /// Asks for a resident matching both the selected address and the entered unit, so
        /// different units at one address count as different residents.
        /// </summary>
        private async Task<ResidentModel> AddressExists()
        {
            try
            {
                ResidentByAddressModel addressModel = new ResidentByAddressModel
                {
                    AddressId = SelectedAddress.Id,
                    Unit = Resident.Unit
                };

                return await _residentRepository.GetByAddress(addressModel);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Check for Existing Address", ex.Message, NotificationType.Error, "ResidentDetailNotificationArea");
                return null;
            }
        }

        /// <summary>
        /// A dialog closed without an answer gives null, which is treated as No, and nothing
        /// happens.
        /// </summary>
        private async Task ConfirmAddPhoneToAddress(ResidentModel resident)
        {
            ConfirmationDialogViewModel viewModel = new ConfirmationDialogViewModel("This address is already in database. Do you want to add this phone number to existing address?", "Yes", "No");
            if (await _windowManager.ShowDialogAsync(viewModel) ?? false)
            {
                await AddPhonetoAddress(resident.Id, _phoneNumber);
            }
        }

        /// <summary>
        /// Sends the resident and the phone number in a single create request. Any id of 0 or more
        /// counts as success, and -1 or lower shows the generic error.
        /// </summary>
        private async Task CreateResident(ResidentModel resident)
        {
            try
            {
                ResidentCreateModel createModel = new ResidentCreateModel
                {
                    Resident = resident,
                    PhoneNumber = _phoneNumber
                };
                int residentId = await _residentRepository.Create(createModel);
                if (residentId > -1)
                {
                    PhoneModel phone = new PhoneModel();
                    phone.PhoneNumber = _phoneNumber;
                    phone.ResidentId = residentId;
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Create, Entity = Entity.PhoneNumber, Item = _phoneNumber });
                    await TryCloseAsync();
                    return;
                }

                NotificationHandler.ShowNotification("Unable to Create Resident", "See log for details.", NotificationType.Error, "ResidentDetailNotificationArea");
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Create Resident", ex.Message, NotificationType.Error, "ResidentDetailNotificationArea");
            }
        }

        /// <summary>
        /// Returns null after showing a notification when the address can't be loaded.
        /// </summary>
        private async Task<VisitorAddressModel> GetAddress(int id)
        {
            try
            {
                return await _visitorCallRepository.GetAddress(id);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Load Address", ex.Message, NotificationType.Error, "ResidentDetailNotificationArea");
                return null;
            }
        }

        /// <summary>
        /// Maps the address's property to an AccountNameDto so the account picker shows the
        /// resident's property. It then rebuilds SelectedAddress from the loaded address so both
        /// pickers match the record.
        /// </summary>
        private async Task GetResident(int residentId)
        {
            try
            {

                Resident = await _residentRepository.Get(residentId);
                SelectedAccount = _mapper.Map<AccountNameDto>(Resident?.Address?.Property);

                SelectedAddress = new VisitorAddressModel
                {
                    Id = Resident.Address.Id,
                    StreetAddress = Resident.Address.StreetAddress,
                    PropertyId = Resident.Address.PropertyId
                };
            }
            catch (AppException ex)
            {
                // No notification area is named here, unlike the other notifications.
                NotificationHandler.ShowNotification("Unable to Load Resident", ex.Message, NotificationType.Error);
            }
        }

        /// <summary>
        /// Builds a dynamic settings bag whose Owner is this screen's view as a Window, or null if
        /// the view is not one. This is the shape the window manager accepts as dialog settings.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new ExpandoObject();
            settings.Owner = GetView() as Window;

            return settings;
        }

        /// <summary>
        /// Writes the current selections back into Resident before sending it. The address id comes
        /// from SelectedAddress, and the address's PropertyId comes from the chosen account's id.
        /// </summary>
        private async Task UpdateResident(ResidentModel resident)
        {
            Resident.AddressId = SelectedAddress.Id;
            Resident.Address.PropertyId = SelectedAccount.AccountId;

            try
            {
                bool result = await _residentRepository.Update(resident);
                if (result)
                {
                    // An Update event with no Item tells phone-number listeners to refresh, and
                    // the screen closes only after a successful update.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.PhoneNumber, Action = ActionType.Update });
                    await TryCloseAsync();
                    return;
                }

                NotificationHandler.ShowNotification("Unable to Update Resident", "See log for details.", NotificationType.Error, "ResidentDetailNotificationArea");

            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Update Resident", ex.Message, NotificationType.Error, "ResidentDetailNotificationArea");
            }

        }


    }
}
