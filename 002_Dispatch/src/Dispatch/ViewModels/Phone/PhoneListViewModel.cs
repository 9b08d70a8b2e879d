/*
 * Shows the phone numbers of one resident and lets the user delete them. The constructor keeps the
 * given phone, builds a repository from the HTTP client factory, starts loading that resident's
 * numbers, and sets the unit text. Delete asks the repository to remove a number. If that succeeds
 * it reloads the whole list, and if not it shows an error notification. Each bindable property
 * raises a change notification only when the new value differs from the stored one.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Models.Phone;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.Phone
{
    public class PhoneListViewModel : Screen
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly PhoneRepository _phoneRepository;
        private readonly IWindowManager _windowManager;
        private PhoneModel _phone;
        private BindableCollection<PhoneNumberModel> _phones;
        private string _screenTitle;
        private string _unit;

        public PhoneListViewModel(PhoneModel phone, IWindowManager windowManager, IEventAggregator eventAggregator,
            System.Net.Http.IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            Phone = phone;
            _phoneRepository = new PhoneRepository(httpClientFactory);
            // GetPhones is started but not awaited, so the constructor returns before the list
            // arrives and Phones stays null until the request completes.
            GetPhones(phone.ResidentId);
            // SetUnitText walks Phone.Resident.Address.Property, so Phone must already be assigned
            // above and every link in that chain must be non-null.
            SetUnitText();
            ScreenTitle = "Phone Numbers";
        }

        public PhoneModel Phone
        {
            get => _phone;
            set
            {
                if (Equals(_phone, value)) return;
                _phone = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Phone)));
            }
        }

        public BindableCollection<PhoneNumberModel> Phones
        {
            get => _phones;
            set
            {
                if (Equals(_phones, value)) return;
                _phones = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Phones)));
            }
        }

        public string ScreenTitle
        {
            get => _screenTitle;
            set
            {
                if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) return;
                _screenTitle = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
            }
        }

        public string Unit
        {
            get => _unit;
            set
            {
                if (string.Equals(_unit, value, StringComparison.Ordinal)) return;
                _unit = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Unit)));
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task Delete(PhoneNumberModel phone)
        {
            // A null selection is ignored, so nothing is sent to the repository.
            if (phone == null) return;

            // The reload uses the screen's Phone.ResidentId, not the deleted item, and builds a
            // fresh collection for that resident.
            if (await _phoneRepository.Delete(phone.Id))
            {
                await GetPhones(Phone.ResidentId);
            }
            else
            {
                // The last argument names the notification area in the view where the error
                // appears.
                NotificationHandler.ShowNotification("Unable to Delete Phone", "See log for details",
                    NotificationType.Error, "PhoneListNotificationArea");
            }
        }

        private async Task GetPhones(int residentId)
        {
            var phones = await _phoneRepository.GetByResident(residentId);
            // Assigning a new collection rather than filling the old one makes the Phones setter
            // raise a change notification for the bound list.
            Phones = new BindableCollection<PhoneNumberModel>(phones);
        }

        private void SetUnitText()
        {
            // When the property has no units, Unit stays null. For example, a resident whose Unit
            // is "4B" gets "Unit 4B".
            if (Phone.Resident.Address.Property.HasUnits) Unit = $"Unit {Phone.Resident.Unit}";
        }
    }
}
