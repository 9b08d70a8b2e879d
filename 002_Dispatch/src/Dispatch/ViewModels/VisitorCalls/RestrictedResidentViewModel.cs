/*
 * Marks residents living at a chosen address as restricted. The user picks an address from
 * VisitorAddressProvider, which is given this screen's account id, and may add a unit number.
 * Search then loads the residents at that address into Residents. The user ticks residents through
 * IsSelected, and Save sends one RestrictedResidentDto per ticked resident in a single Create
 * call. On success the screen closes with true; cancelling closes it with false. Failures show a
 * notification and leave the screen open so the user can retry.
 */
using Caliburn.Micro;
using Common.DTOs.Visitor;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.VisitorCalls
{
    public class RestrictedResidentViewModel : Screen
    {
        private readonly int _accountId;
        private readonly IEventAggregator _eventAggregator;
        private readonly ResidentRepository _residentRepository;
        private readonly RestrictedResidentRepository _restrictedResidentRepository;
        /// <summary>
        /// Created at the field so the constructor can set AccountId on it before the view binds.
        /// </summary>
        private VisitorAddressProvider _addressProvider = new VisitorAddressProvider();
        private BindableCollection<ResidentListDto> _residents;
        private RestrictedResidentDto _restrictedResident;
        private VisitorAddressModel _selectedAddress;
        /// <summary>
        /// Starts empty rather than null, so Search passes an empty unit number when the user types
        /// none.
        /// </summary>
        private string _unitNumber = string.Empty;
        public RestrictedResidentViewModel(int accountId, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _accountId = accountId;
            _eventAggregator = eventAggregator;

            _restrictedResidentRepository = new RestrictedResidentRepository(httpClientFactory);
            _residentRepository = new ResidentRepository(httpClientFactory);
            RestrictedResident = new RestrictedResidentDto
            {
                AccountId = accountId
            };
            // Passes the account id to the address provider.
            AddressProvider.AccountId = accountId;
        }

        public VisitorAddressProvider AddressProvider
        {
            get => _addressProvider;
            set
            {
                if (Equals(_addressProvider, value)) return;
                _addressProvider = value;
                NotifyOfPropertyChange(nameof(AddressProvider));
            }
        }

        public BindableCollection<ResidentListDto> Residents
        {
            get => _residents;
            set
            {
                if (Equals(_residents, value)) return;
                _residents = value;
                NotifyOfPropertyChange(nameof(Residents));
            }
        }

        public RestrictedResidentDto RestrictedResident
        {
            get => _restrictedResident;
            set
            {
                if (Equals(_restrictedResident, value)) return;
                _restrictedResident = value;
                NotifyOfPropertyChange(nameof(RestrictedResident));
            }
        }

        public VisitorAddressModel SelectedAddress
        {
            get => _selectedAddress;
            set
            {
                if (Equals(_selectedAddress, value)) return;
                _selectedAddress = value;
                NotifyOfPropertyChange(nameof(SelectedAddress));
            }
        }

        public string UnitNumber
        {
            get => _unitNumber;
            set
            {
                if (string.Equals(_unitNumber, value, StringComparison.Ordinal)) return;
                _unitNumber = value;
                NotifyOfPropertyChange(nameof(UnitNumber));
            }
        }
        public async Task CloseWindow()
        {
            // False signals a cancel to the caller, in contrast to the true passed after a
            // successful save.
            await TryCloseAsync(false);
        }

        public async Task Save()
        {
            List<RestrictedResidentDto> restrictedResidents = new();
            // Residents is null until the first search, so it is treated as empty. Saving before
            // any search then ends at the no-selection warning.
            IEnumerable<ResidentListDto> selectedResidents = (Residents ?? Enumerable.Empty<ResidentListDto>()).Where(r => r.IsSelected);
            foreach (ResidentListDto resident in selectedResidents)
            {
                // Each record takes its AccountId from the resident's address PropertyId, not from
                // the screen's account id. The dispatcher is the current user, and the timestamp
                // is local time.
                restrictedResidents.Add(new RestrictedResidentDto
                {
                    AccountId = resident.Address.PropertyId,
                    DispatcherId = AppState.CurrentUser.UserId,
                    ResidentId = resident.Id,
                    DateEntered = DateTime.Now
                });
            }

            // For example, a search that returned five residents with none ticked shows this
            // warning and sends no request.
            if (restrictedResidents.Count == 0)
            {
                NotificationHandler.ShowNotification("Notice.", "There are no residents selected.",
                    NotificationType.Warning);
                return;
            }

            try
            {
                // A false result and an AppException both keep the screen open. The false result
                // gets a generic message pointing to the log; the exception shows its own message.
                if (await _restrictedResidentRepository.Create(restrictedResidents))
                    await TryCloseAsync(true);
                else
                    NotificationHandler.ShowNotification("Unable to save restricted residents.",
                        "See log for details.", NotificationType.Error);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to save restricted residents.", ex.Message,
                    NotificationType.Error);
            }
        }

        public async Task Search()
        {
            // With no address chosen nothing happens, and any earlier results stay in Residents.
            if (SelectedAddress == null) return;

            try
            {
                List<ResidentListDto> results =
                    await _residentRepository.SearchByAddress(SelectedAddress.Id, UnitNumber);
                // Replacing the collection discards the earlier results together with any ticks
                // made on them.
                Residents = new BindableCollection<ResidentListDto>(results);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to retrieve residents.", ex.Message, NotificationType.Error);
            }
        }
    }
}
