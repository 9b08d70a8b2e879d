/*
 * Shows missing-address entries from a repository, sorted by account name. The user can delete an
 * entry, submit it stamped with the current time, or open the owning account's detail window.
 * Delete and Submit each call the repository and reload the whole list on success; a false result
 * or a caught exception shows an error in a named notification area. Loading starts in the
 * constructor, and load failures are reported as notifications rather than thrown.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.MissingAddress;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Dispatch.ViewModels.Account;
using System;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.MissingAddress
{
    public class MissingAddressesViewModel : Screen
    {
        private readonly IWindowManager _windowManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMapper _mapper;
        private readonly IHttpClientFactory _httpClientFactory;
        /// <summary>
        /// Built from the injected client factory; the same factory is handed on to each account
        /// detail window this screen opens.
        /// </summary>
        private readonly MissingAddressRepository _missingAddressRepository;
        private BindableCollection<MissingAddressDto> _missingAddresses;

        public MissingAddressesViewModel(IHttpClientFactory httpClientFactory, IEventAggregator eventAggregator, IWindowManager windowManager, IMapper mapper)
        {
            _eventAggregator = eventAggregator;
            _windowManager = windowManager;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _missingAddressRepository = new MissingAddressRepository(_httpClientFactory);
            // Not awaited, so the constructor returns first and MissingAddresses is null until the
            // first fetch finishes.
            GetAddresses();
        }

        public BindableCollection<MissingAddressDto> MissingAddresses
        {
            get { return _missingAddresses; }
            set
            {
                if (Equals(_missingAddresses, value))
                {
                    return;
                }

                _missingAddresses = value;
                NotifyOfPropertyChange(() => MissingAddresses);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task Delete(MissingAddressDto missingAddress)
        {
            if (missingAddress == null)
            {
                return;
            }
            try
            {
                // The repository reports the outcome as a boolean; true triggers a full reload, so
                // the deleted row disappears when the collection is replaced.
                var success = await _missingAddressRepository.Delete(missingAddress.MissingAddressId);

                if (success)
                {
                    await GetAddresses();
                }
                else
                {
                    // Passes a named notification area, unlike the load-failure message in
                    // GetAddresses, which uses the default one.
                    NotificationHandler.ShowNotification("Unable to Delete Address", "See log for details.",
                        Notification.Wpf.NotificationType.Error, "MissingaddressNotificationArea");
                }
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Delete Address", ex.Message,
                    Notification.Wpf.NotificationType.Error, "MissingaddressNotificationArea");
            }
        }

        public async void ShowAccountDetail(MissingAddressDto? missingAddress)
        {
            if (missingAddress == null)
            {
                return;
            }
            // Builds settings whose Owner is this screen's window, so the detail window opens
            // owned by it; if the view is not a Window, Owner is null.
            dynamic settings = SetOwnerToThis();
            await _windowManager.ShowWindowAsync(new AccountDetailViewModel(missingAddress.AccountId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, settings);
        }

        public async Task Submit(MissingAddressDto missingAddress)
        {
            if (missingAddress == null)
            {
                return;
            }
            try
            {
                // Stamps the submission time on the passed object before the update, so that
                // object carries the time whether or not the update succeeds.
                missingAddress.SubmittedDate = DateTime.Now;
                var success = await _missingAddressRepository.Update(missingAddress);
                if (success)
                {
                    await GetAddresses();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Update Address", "See log for details.",
                        Notification.Wpf.NotificationType.Error, "MissingaddressNotificationArea");
                }
            }
            catch (ApplicationException ex)
            {
                NotificationHandler.ShowNotification("Unable to Update Address", ex.Message,
                    Notification.Wpf.NotificationType.Error, "MissingaddressNotificationArea");
            }
        }

        private async Task GetAddresses()
        {
            try
            {

                var missingAdddresses = await _missingAddressRepository.GetAll();
                // Sorting by AccountName happens here on the client, and the sorted result
                // replaces the collection.
                MissingAddresses = new BindableCollection<MissingAddressDto>(missingAdddresses.OrderBy(m => m.AccountName));
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Load Addresses", ex.Message,
                    Notification.Wpf.NotificationType.Error);
            }
        }

        private object SetOwnerToThis()
        {
            // An ExpandoObject lets the settings carry an Owner property for the window manager to
            // apply to the new window.
            dynamic settings = new ExpandoObject();
            settings.Owner = GetView() as System.Windows.Window;

            return settings;
        }
    }
}
