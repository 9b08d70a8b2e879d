/*
 * Lets a dispatcher search residents by name and open a dialog listing the visitor vehicles of the
 * chosen resident. Pressing Enter with a non-blank term asks ResidentRepository for matches and
 * replaces Residents with the results. Choosing a resident first loads its phone record. Only when
 * that succeeds does a VisitorVehiclesViewModel dialog open, owned by this screen's window. An
 * AppException during that load shows an error notification instead of the dialog.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Visitor;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Dispatch.Services;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Dispatch.Classes;
using Common.DTOs;

namespace Dispatch.ViewModels.VisitorCalls
{
    public class ResidentSearchViewModel : Screen
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly ResidentRepository _residentRepository;
        private readonly IWindowManager _windowManager;

        private BindableCollection<ResidentSearchModel> _residents;
        private string _searchTerm;
        public ResidentSearchViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            // The repository is built here from the injected factory. The factory itself is kept
            // so it can be handed on to the vehicles dialog.
            _residentRepository = new ResidentRepository(httpClientFactory);
        }

        public BindableCollection<ResidentSearchModel> Residents
        {
            get => _residents;
            set
            {
                if (Equals(_residents, value)) return;
                _residents = value;
                NotifyOfPropertyChange(nameof(Residents));
            }
        }
        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                // Ordinal comparison means a change in case alone still counts as a new value and
                // raises a change notification.
                if (string.Equals(_searchTerm, value, StringComparison.Ordinal)) return;
                _searchTerm = value;
                NotifyOfPropertyChange(nameof(SearchTerm));
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task SearchBoxKeyUp(Key key)
        {
            // The blank-term check runs before the key test, so a blank or whitespace term ignores
            // every key, including Enter.
            if (string.IsNullOrWhiteSpace(SearchTerm))
                return;
            if (key == Key.Enter)
            {
                List<ResidentSearchModel> results = await _residentRepository.SearchByName(SearchTerm);
                // A new collection replaces the old one instead of being cleared and refilled, so
                // the bound list gets a single Residents change.
                Residents = new BindableCollection<ResidentSearchModel>(results);
            }
        }

        public async Task ShowVehicles(ResidentSearchModel resident)
        {
            // A null argument, such as when nothing is selected, does nothing.
            if (resident != null)
            {
                PhoneModel phone = await GetPhone(resident.Id);
                // A null phone means GetPhone has already shown the failure, so no dialog opens.
                if (phone != null)
                    await _windowManager.ShowDialogAsync(
                        new VisitorVehiclesViewModel(phone, _windowManager, _eventAggregator, _mapper, _httpClientFactory),
                        null, SetOwnerToThis());
            }
        }

        private async Task<PhoneModel> GetPhone(int residentId)
        {
            try
            {
                return await _residentRepository.GetPhoneFromId(residentId);
            }
            catch (AppException ex)
            {
                // The last argument sends the message to the notification area named for this
                // view, not the default one.
                NotificationHandler.ShowNotification("Unable to Load Resident", ex.Message, NotificationType.Error, "ResidentSearchNotificationArea");

                return null;
            }
        }

        /// <summary>
        /// Builds Caliburn window settings as an ExpandoObject whose Owner is this screen's view.
        /// If the view is not a Window, Owner is null.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.Owner = GetView() as Window;
            return settings;
        }
    }
}
