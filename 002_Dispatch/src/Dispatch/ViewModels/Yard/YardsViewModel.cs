/*
 * Backs the tow-yard list screen by loading every yard through a TowYardRepository into Yards and
 * reloading the full list whenever a tow-yard update event arrives. NewYard and ShowYardDetail
 * open a YardDetailViewModel dialog, either empty or for the chosen yard's id, owned by this
 * screen's window. OnScreenClosing drops the event subscription that the constructor adds.
 */
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Dispatch.ViewModels.Yard
{
    public class YardsViewModel : Screen, IHandle<AppEvent>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IWindowManager _windowManager;
        private readonly TowYardRepository _yardRepository;
        private int _selectedLocation;
        private BindableCollection<TowYardModel> _yards;

        public YardsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // HandleAsync is called off the UI thread for every published AppEvent until
            // OnScreenClosing unsubscribes.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _httpClientFactory = httpClientFactory;
            _yardRepository = new TowYardRepository(_httpClientFactory);
            // Starts at the logged-in user's location, so AppState.Token and its User must already
            // be set.
            SelectedLocation = AppState.Token.User.LocationId;

            // Get data
            _ = GetYards();
        }

        public int SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (_selectedLocation == value)
                    return;

                _selectedLocation = value;
                NotifyOfPropertyChange(() => SelectedLocation);
            }
        }

        public BindableCollection<TowYardModel> Yards
        {
            get => _yards;
            set
            {
                if (Equals(_yards, value))
                    return;

                _yards = value;
                NotifyOfPropertyChange(() => Yards);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            // Other entities and actions are ignored.
            if (message.Entity == Common.Classes.Entity.TowYard && message.Action == Common.Classes.ActionType.Updated)
            {
                await GetYards();
            }
        }

        public async Task NewYard()
        {
            await _windowManager.ShowDialogAsync(new YardDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        public void OnScreenClosing()
        {
            _eventAggregator.Unsubscribe(this);
        }

        public async Task ShowYardDetail(TowYardModel yard)
        {
            if (yard is null)
                return;

            await _windowManager.ShowDialogAsync(new YardDetailViewModel(yard.YardId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        private async Task GetYards()
        {
            var response = await _yardRepository.GetAll();

            // Each load builds a new collection, so the setter's Equals check sees a new reference
            // and raises a change notification.
            Yards = new BindableCollection<TowYardModel>(response);
        }

        /// <summary>
        /// Builds the settings that Caliburn's window manager applies to the dialog window to make
        /// this view its owner; Owner is null when the view is not a Window.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic sizeToContent = new System.Dynamic.ExpandoObject();
            sizeToContent.Owner = GetView() as Window;
            return sizeToContent;
        }
    }
}
