/*
 * A Caliburn.Micro screen for a dialog that either creates a visitor vehicle for a resident's
 * phone record and registers it for visitor parking, or updates an existing visitor vehicle. The
 * constructor used fixes the path. The first stores the phone and day limit and builds every
 * repository. The second builds only the visitor vehicle repository and sets the editing flag.
 * Save branches on that flag. Creation validates the vehicle, runs the plate checks, creates the
 * vehicle and then registers it for one or more nights. Failures surface as notifications or
 * dialogs, and success closes the screen and publishes an AppEvent.
 */
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;

namespace Dispatch.ViewModels.VisitorCalls
{
  public class VehicleDetailViewModel : Screen
  {
      private readonly IEventAggregator _eventAggregator;
      private readonly IHttpClientFactory _httpClientFactory;
      private readonly IMapper _mapper;

      #region Services
        private readonly AccountRepository _accountRepository;
        private readonly BannedVehicleRepository _bannedVehicleRepository;
        private readonly DoNotTowRepository _doNotTowRepository;
        private readonly VisitorCallRepository _visitorCallRepository;
        private readonly VisitorVehicleRepository _visitorVehicleRepository;
        #endregion
      /// <summary>
      /// Set to true only by the existing-vehicle constructor. In that mode _phone, _maxDays,
      /// _mapper and every repository except _visitorVehicleRepository stay unset, so the create
      /// path and its helpers must run only when this is false.
      /// </summary>
      private readonly bool _editing;
      /// <summary>
      /// Upper limit passed to the night selector. The selector opens only when this is above 1.
      /// </summary>
      private readonly int _maxDays;
      private readonly PhoneModel _phone;
      private readonly IWindowManager _windowManager;
      private string screenTitle;
      private VehicleModel vehicle;
      /// <summary>
      /// Initialized inline so both constructors leave a usable provider for MakeLostFocus to write
      /// into.
      /// </summary>
      private VehicleModelProvider vehicleModelProvider = new VehicleModelProvider();

      #region New Visitor Vehicle
      public VehicleDetailViewModel(
          PhoneModel phone,
          int maxDays,
          IWindowManager windowManager,
          IEventAggregator eventAggregator,
          IMapper mapper,
          IHttpClientFactory httpClientFactory)
      {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;

        _visitorVehicleRepository = new VisitorVehicleRepository(httpClientFactory);
        _visitorCallRepository = new VisitorCallRepository(httpClientFactory);
        _accountRepository = new AccountRepository(_mapper, _httpClientFactory);
        _bannedVehicleRepository = new BannedVehicleRepository(_httpClientFactory);
        _doNotTowRepository = new DoNotTowRepository(_httpClientFactory);

        _phone = phone;
        _maxDays = maxDays;

        // ResidentId is copied from the phone because AccountAllowsMultipleRegistration looks the
        // account up through Vehicle.ResidentId.
        Vehicle = new VehicleModel { ResidentId = _phone.ResidentId };
        ScreenTitle = " New Visitor Vehicle";
      }
      #endregion

      #region Existing Visitor Vehicle
      public VehicleDetailViewModel(
        VehicleModel vehicle,
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
      {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;

        _visitorVehicleRepository = new VisitorVehicleRepository(httpClientFactory);

        Vehicle = vehicle;

        _editing = true;
        // The title embeds the existing vehicle's Id, so the vehicle passed in must not be null.
        ScreenTitle = $"Detail for Visitor Vehicle ({vehicle.Id})";
      }

      /// <summary>
      /// Caliburn guard property found by name convention. It is true only when an existing vehicle
      /// is being edited.
      /// </summary>
      public bool CanDelete => _editing; 

      #endregion


      #region Screen Properties
      public string ScreenTitle
      {
          get => screenTitle;
          set
          {
              // Ordinal comparison means PropertyChanged is raised only when the text actually
              // differs.
              if (string.Equals(screenTitle, value, StringComparison.Ordinal)) return;
              screenTitle = value;
              OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
          }
      }

        public VehicleModel Vehicle
      {
          get => vehicle;
          set
          {
              // The static Equals handles a null old or new value without throwing, and skips the
              // notification when nothing changed.
              if (Equals(vehicle, value)) return;
              vehicle = value;
              OnPropertyChanged(new PropertyChangedEventArgs(nameof(Vehicle)));
          }
      }

      public VehicleModelProvider VehicleModelProvider
      {
        get { return vehicleModelProvider; }
        set
        {
          if (Equals(vehicleModelProvider, value)) return;
          vehicleModelProvider = value;
          OnPropertyChanged(new PropertyChangedEventArgs(nameof(VehicleModelProvider)));
        }
      }
        #endregion

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

       
        /// <summary>
        /// Copies the make currently typed on the vehicle into the provider, keeping the provider's
        /// VehicleMake in step with the form.
        /// </summary>
        public void MakeLostFocus()
        {
          VehicleModelProvider.VehicleMake = Vehicle.Make;
        }

        #region Save
        public async Task Save()
        {
            if (_editing)
            {
                await UpdateVisitorVehicle();
            }
            else
            {
                await CreateVisitorVehicle();
            }
        }
        #endregion

        #region Multiple Registrations
        /// <summary>
        /// A lookup failure is reported and then treated as "not allowed". This makes the
        /// cross-address check in CreateVisitorVehicle run rather than be skipped.
        /// </summary>
        private async Task<bool> AccountAllowsMultipleRegistration()
        {
            try
            {
                return await _accountRepository.AllowsMultipleAddressRegistration(Vehicle.ResidentId);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Determine if Multiple Registrations Allowed", e.Message, Notification.Wpf.NotificationType.Error, "VisitorVehicleDetailNotificationArea", -1);    
                return false;
            }
        }
        #endregion


      #region Create New Visitor Vehicle
        private async Task CreateVisitorVehicle()
        {
            // Validation reports its own errors through the window manager. A false result leaves
            // the screen open for correction.
            if (!await ValidationHelper.Validate(_windowManager, new VehicleValidator(), Vehicle))
            {
                return;
            }

            // Every plate check, including the cross-address check below, is skipped when no plate
            // is entered.
            if (!string.IsNullOrEmpty(Vehicle.Plate))
            {
                // Search results are narrowed to the entry whose License exactly equals the plate,
                // using case-sensitive string equality.
                var noGood = (await _doNotTowRepository.Search(_phone.Resident.Address.PropertyId, Vehicle.Plate, AppState.CurrentUser.UserId)).FirstOrDefault(d => d.License == Vehicle.Plate);
                // Only DNT and UFN statuses prompt the user. Any other status, or no match, falls
                // through to the next check.
                if (noGood != null && (noGood.Status == "DNT" || noGood.Status == "UFN"))
                {
                  string until;
                  if (noGood.Status == "UFN")
                  {
                    until = "UFN";
                  }
                  else
                  {
                    // A DNT entry is expected to carry an EndDate. For example, an end date of 7
                    // March yields "through 03/07".
                    until = "through " + noGood.EndDate.Value.ToString("MM/dd");
                  }
                  var registerAnyway = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel($"Vehicle is on a Do Not Tow {until} and does not need to be called in for visitor.", "Register", "Cancel", string.Empty), null, SetOwnerToThis());
                  // ShowDialogAsync returns a nullable bool, so closing the dialog without
                  // choosing (null) counts as Cancel.
                  if (registerAnyway != true)
                  {
                    return;
                  }
                }

                // A plate already registered to this resident stops creation after an OK-only
                // dialog.
                var vehicleAlreadyRegistered = await _visitorVehicleRepository.RegisteredToResident(_phone.ResidentId, Vehicle.Plate);
                if (vehicleAlreadyRegistered)
                {
                    await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("A vehicle with this plate is already registered to this address.", "OK", string.Empty), null, SetOwnerToThis());
                    return;
                }

                // A failed banned lookup returns false, so the plate is then treated as not
                // banned.
                if (await VehicleIsBanned(Vehicle))
                {
                    await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel($"Plate '{Vehicle.Plate}' is not allowed to register as a visitor for this account.", "OK", string.Empty));
                    return;
                }
            }

            // If this account does not allow for multiple registrations of the same address. Send this property to the address.
            if (!await AccountAllowsMultipleRegistration() && !string.IsNullOrEmpty(Vehicle.Plate))
            {
                // If car is already registered to another address in this account
                PhoneModel vehicleRegisteredToAddress = await _visitorVehicleRepository.RegisteredToAccount(_phone.Resident.Address.PropertyId, Vehicle.Plate);
                // A non-null result means the plate is registered to another address under the
                // same property. Creation stops whether or not the user chooses to open that
                // address.
                if (vehicleRegisteredToAddress != null)
                {
                    var res2 = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("This vehicle is already registered to another address. Account does not allow vehicles to be registered by more than one address. Do you want to go to this address?", "Yes", "No"), null, SetOwnerToThis());

                    if (res2 == true)
                    {
                        // Opens the other address's visitor vehicles as a modal dialog owned by
                        // this window, built from the phone record the lookup returned.
                        await _windowManager.ShowDialogAsync(new VisitorVehiclesViewModel(vehicleRegisteredToAddress, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
                    }

                    return;
                }
            }

            try
            {
                // A non-positive id counts as failure without an exception.
                int newId = await _visitorVehicleRepository.Create(Vehicle);
                if (newId > 0)
                {
                    // Closing and publishing wait for registration to succeed. If the user cancels
                    // the night selector, the vehicle record already exists but the screen stays
                    // open.
                    if (await RegisterVehicle(newId))
                    {
                        await TryCloseAsync();
                        await _eventAggregator.PublishOnUIThreadAsync(new AppEvent { Action = Common.Classes.ActionType.Edit, Entity = Common.Classes.Entity.VisitorVehicle });
                    }
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Create Vehicle", "See log for details.", Notification.Wpf.NotificationType.Error, "VisitorVehicleDetailNotificationArea", -1);
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Create Vehicle", e.Message, Notification.Wpf.NotificationType.Error, "VisitorVehicleDetailNotificationArea", -1);
            }
        }
        private async Task<int> GetAddressId()
        {
            try
            {
                return await _visitorVehicleRepository.RegisteredAdressId(Vehicle);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Get Registered Address Id", e.Message, Notification.Wpf.NotificationType.Error, "VisitorVehicleDetailNotificationArea", -1);
            }

            return -1;
        }
        /// <summary>
        /// Returns 0 when the selector is cancelled or closed. RegisterVehicle treats that as a
        /// signal to abort.
        /// </summary>
        private async Task<int> GetNumberOfNights(int maxNights)
        {
            MultiNightSelectorViewModel selectNights = new MultiNightSelectorViewModel(maxNights);
            var res = await _windowManager.ShowDialogAsync(selectNights);
            if (res == true)
            {
                return selectNights.NumberOfNights;
            }

            return 0;
        }
        private async Task<bool> RegisterVehicle(int newId)
        {
            // When AppState.TestingVehicleRegistrationDateTime is set, it replaces the current
            // time, so registrations can be pinned to a fixed moment.
            DateTime registrationDateTime = AppState.TestingVehicleRegistrationDateTime ?? DateTime.Now;
            int numberOfNights = 1;
            // With a maximum of 1 day, one night is registered without a dialog. With a maximum of
            // 3 on a property allowing multi-day registration, the user picks up to 3, and
            // cancelling returns false.
            if (_phone.Resident.Address.Property.AllowMultipleDayRegistration && _maxDays > 1)
            {
                numberOfNights = await GetNumberOfNights(_maxDays);
                if (numberOfNights <= 0)
                {
                    return false;
                }
            }

            var newRegistration = new VisitorRegistrationModel
            {
                VehicleId = newId,
                PhoneNumber = _phone.PhoneNumber,
                NumberOfDays = numberOfNights,
                RegistrationDateTime = registrationDateTime,
                EnteredBy = Static.AppState.CurrentUser.UserId
            };

            try
            {
                if (await _visitorCallRepository.Register(newRegistration))
                {
                    // Signals that visitor call data changed. CreateVisitorVehicle separately
                    // publishes the VisitorVehicle event once this returns true.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Common.Classes.Entity.VisitorCall, Action = Common.Classes.ActionType.Edit });
                    return true;
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Register Vehicle", "See log for details.", Notification.Wpf.NotificationType.Error, "ResidentDetailNotificationArea", -1);
                    return false;
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Register Vehicle", e.Message, Notification.Wpf.NotificationType.Error, "ResidentDetailNotificationArea", -1);
                return false;
            }
        }


        /// <summary>
        /// Builds the dynamic settings object Caliburn's window manager applies to the dialog
        /// window, so dialogs are owned by this screen's window. Owner is null when the view is not
        /// yet attached or is not a Window.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new ExpandoObject();
            settings.Owner = GetView() as Window;
            return settings;
        }
        #endregion

        #region update visitor vehicle
        private async Task UpdateVisitorVehicle()
        {
            if (!await ValidationHelper.Validate(_windowManager, new VehicleValidator(), Vehicle))
            {
                return;
            }

            try
            {
                // Update returns false for a handled failure, which leaves the screen open with a
                // notification. On success, the event is published before closing, the reverse of
                // the create path's order.
                if (await _visitorVehicleRepository.Update(Vehicle))
                {
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = Common.Classes.ActionType.Edit, Entity = Common.Classes.Entity.VisitorVehicle });
                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Update Vehicle", "See log for details.", Notification.Wpf.NotificationType.Error, "ResidentDetailNotificationArea", -1);
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Update Vehicle", e.Message, Notification.Wpf.NotificationType.Error, "ResidentDetailNotificationArea", -1);
            }
        }
        #endregion

        #region Banned Vehicles
        /// <summary>
        /// Reads the property id from _phone, so it can only be called on the create path.
        /// </summary>
        private async Task<bool> VehicleIsBanned(VehicleModel vehicle)
        {
            try
            {
                return await _bannedVehicleRepository.IsBanned(_phone.Resident.Address.PropertyId, vehicle.Plate);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Check Banned Vehicles", e.Message, Notification.Wpf.NotificationType.Error, "VisitorVehicleDetailNotificationArea", -1);
                return false;
            }
        }
        #endregion
    }
}
