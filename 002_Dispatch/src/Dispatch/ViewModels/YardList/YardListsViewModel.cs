/*
 * Shows recent yard lists and, for a chosen list, its items, and opens a tow detail window for a
 * chosen item. Loading the lists starts in the constructor, while items and details load only when
 * the view calls GetYardListItems or ShowTowDetail with a selection. Both loads replace their
 * bound collection wholesale and report AppException failures as error notifications.
 */
using Caliburn.Micro;

using Common.DTOs.YardList;

using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Dispatch.ViewModels.Tow;

using Notification.Wpf;

using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;

using AutoMapper;
using System.Dynamic;
using System;

namespace Dispatch.ViewModels.YardList
{
    public class YardListsViewModel : Screen
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly IWindowManager _windowManager;
        private readonly YardListItemRepository _yardListItemRepository;
        private readonly YardListRepository _yardListRepository;
        private BindableCollection<YardListItemDto> _yardListItems;
        private BindableCollection<YardListDto> _yardLists;

        public YardListsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            // The repositories are assigned before GetYardLists starts, because it uses
            // _yardListRepository right away.
            _yardListRepository = new YardListRepository(httpClientFactory);
            _yardListItemRepository = new YardListItemRepository(httpClientFactory);
            // The returned task is not awaited, so the constructor can finish before YardLists is
            // set; YardLists stays null until the request completes.
            GetYardLists();
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
        }

        public BindableCollection<YardListItemDto> YardListItems
        {
            get => _yardListItems;
            set
            {
                if (Equals(_yardListItems, value))
                {
                    return;
                }
                _yardListItems = value;
                NotifyOfPropertyChange(() => YardListItems);
            }
        }

        public BindableCollection<YardListDto> YardLists
        {
            get => _yardLists;
            set
            {
                if (Equals(_yardLists, value))
                {
                    return;
                }
                _yardLists = value;
                NotifyOfPropertyChange(() => YardLists);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task GetYardListItems(YardListDto yardList)
        {
            if (yardList is null)
            {
                return;
            }

            try
            {
                // Each selection replaces YardListItems with that list's items only; a failed load
                // leaves the previous items in place.
                var yardListItems = await _yardListItemRepository.GetByYardList(yardList.YardListId);
                YardListItems = new BindableCollection<YardListItemDto>(yardListItems);
            }
            catch (AppException ae)
            {
                NotificationHandler.ShowNotification("Unable to load yard lists", ae.Message, NotificationType.Error);
            }
        }

        public async Task ShowTowDetail(YardListItemDto yardListItem)
        {
            if (yardListItem is not null)
            {
                // The detail window gets the item's VehicleId plus this screen's services, and
                // SetOwnerToThis makes this screen's window its owner.
                await _windowManager.ShowWindowAsync(new TowDetailViewModel(yardListItem.VehicleId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
            }
        }

        private async Task GetYardLists()
        {
            try
            {
                // Asks for an ItemCount of 20 with an EndDate of today at midnight, since
                // DateTime.Today has no time of day.
                var o = new YardListPaginatedSearchDto() { EndDate = DateTime.Today, ItemCount = 20 };
                var yardLists = await _yardListRepository.GetPaginated(o);
                YardLists = new BindableCollection<YardListDto>(yardLists);
            }
            catch (AppException ae)
            {
                NotificationHandler.ShowNotification("Unable to load vehicles.", ae.Message, NotificationType.Error);
            }
        }

        /// <summary>
        /// WindowManager applies the Owner setting to the new window; when the view isn't attached
        /// or isn't a Window, the cast yields null and Owner is null.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new ExpandoObject();
            settings.Owner = this.GetView() as Window;
            return settings;
        }
    }
}
