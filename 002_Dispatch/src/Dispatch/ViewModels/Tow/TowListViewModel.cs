/*
 * Runs a plate search and shows the matching tows as a list, then opens a detail window for a
 * chosen tow. The constructor starts the search through a repository built on the given HTTP
 * client factory, and the results land in Tows. The window manager, event aggregator, mapper and
 * client factory are kept only to pass on to each detail view model.
 */
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Extensions;
using Dispatch.Services;
using Dispatch.Static;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Common.DTOs.Tow;

namespace Dispatch.ViewModels.Tow
{
    public class TowListViewModel : Screen
    {
        #region Construtor

        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly TowRepository _towRepository;
        private readonly IWindowManager _windowManager;
        private BindableCollection<TowListDto> _tows;

        public TowListViewModel(string searchTerm, IWindowManager windowManager, IEventAggregator eventAggregator,
            IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _towRepository = new TowRepository(httpClientFactory);

            // Not awaited, so the constructor returns before the search ends. Tows stays null
            // until the results arrive and its setter raises a change notice.
            GetTows(searchTerm);
        }

        #endregion

        #region Bindings

        public BindableCollection<TowListDto> Tows
        {
            get => _tows;
            set
            {
                if (Equals(_tows, value)) return;
                _tows = value;
                NotifyOfPropertyChange(() => Tows);
            }
        }

        #endregion

        #region Actions

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task ShowTowDetail(TowListDto tow)
        {
            // A null tow, as when nothing is selected, does nothing. Otherwise the detail window
            // opens without blocking and is owned by this view's window.
            if (tow != null) await _windowManager.ShowWindowAsync(new TowDetailViewModel(tow.TowId,
                _windowManager, _eventAggregator,  _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        #endregion

        #region Methods
        
        private async Task GetTows(string searchTerm)
        {
            // Matches the plate only within the locations currently selected in the shared
            // application state.
            var tows = await _towRepository.SearchByPlate(AppState.SelectedLocations, searchTerm);
            Tows = new BindableCollection<TowListDto>(tows);
        }

        /// <summary>
        /// Builds a settings object for the window manager, which copies each of its properties
        /// onto the new window. Owner is null if this view is not a Window.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.Owner = GetView() as Window;

            return settings;
        }

        #endregion
    }
}
