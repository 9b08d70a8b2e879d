/*
 * Detail screen for creating or editing a police department. The constructor without an id starts
 * a blank DTO; the id constructor loads an existing department and sets _editing, which later
 * makes Save call Update instead of Create. Save validates first, then on success publishes a
 * PoliceDept Updated event and closes; failures surface as notifications and keep the window open
 * so the user can retry.
 */
using Caliburn.Micro;
using Common.DTOs.Police;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using System.Net.Http;
using System.Threading.Tasks;
using Notification.Wpf;

namespace Dispatch.ViewModels.Police;

public class PoliceDeptDetailViewModel : Screen
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly PoliceDepartmentRepository _policeDepartmentRepository;
    private readonly IWindowManager _windowManager;
    private bool _editing;
    private BindableCollection<LocationModel> _locations = new();
    private PoliceDepartmentDto _policeDept;
    private string _screenTitle;

    public PoliceDeptDetailViewModel(IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _policeDepartmentRepository = new PoliceDepartmentRepository(httpClientFactory);
        PoliceDept = new PoliceDepartmentDto();
        GetLocations();
        ScreenTitle = "New Police Department";
    }

    public PoliceDeptDetailViewModel(int id,
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _policeDepartmentRepository = new PoliceDepartmentRepository(httpClientFactory);
        // GetPoliceDept is started without being awaited, so the constructor returns while the
        // load runs and PoliceDept stays null until it completes or the screen closes on error.
        GetLocations();
        GetPoliceDept(id);
        ScreenTitle = $"Police Department ({id})";
        _editing = true;
    }

    /// <summary>
    /// Non-managers see the fields as read-only; this is re-read from AppState on every access, but
    /// no change notification is raised for it.
    /// </summary>
    public bool FieldsReadOnly => !AppState.UserIsManager();

    public BindableCollection<LocationModel> Locations
    {
        get { return _locations; }
        set
        {
            if (Equals(_locations, value)) return;
            _locations = value;
            NotifyOfPropertyChange(() => Locations);
        }
    }

    public PoliceDepartmentDto PoliceDept
    {
        get { return _policeDept; }
        set
        {
            if (Equals(_policeDept, value)) return;
            _policeDept = value;
            NotifyOfPropertyChange(() => PoliceDept);
        }
    }

    public string ScreenTitle
    {
        get { return _screenTitle; }
        set
        {
            if (string.Equals(_screenTitle, value)) return;
            _screenTitle = value;
            NotifyOfPropertyChange(() => ScreenTitle);
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Save()
    {
        bool valid = await ValidationHelper.Validate(_windowManager,
            new PoliceDeptValidator(),
            PoliceDept);
        // Validate returns false when the department fails PoliceDeptValidator, and nothing is
        // sent to the server.
        if (!valid) return;

        bool saved;
        if (_editing)
        {
            saved = await UpdateDepartment();
        }
        else
        {
            saved = await CreateDepartment();
        }

        if (saved)
        {
            // The same Updated action is published for both a new and an edited department.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
            {
                Entity = Common.Classes.Entity.PoliceDept,
                Action = Common.Classes.ActionType.Updated
            });
            await TryCloseAsync();
        }
    }

    private async Task<bool> CreateDepartment()
    {
        try
        {
            // Any result above -1 counts as success: 0 or 12 saves, while -1 reports failure
            // without an exception.
            return await _policeDepartmentRepository.Create(PoliceDept) > -1;
        }
        catch (AppException ex)
        {
            // Errors go to the notification area named for this window, and returning false keeps
            // the screen open.
            NotificationHandler.ShowNotification("Unable To Create Department",
                ex.Message,
                NotificationType.Error,
                "PoliceDeptDetailNotificationArea");
            return false;
        }
    }

    private void GetLocations()
    {
        // Copies AppState.Locations into a new collection, so this screen's list is not the shared
        // one itself.
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
    }

    private async Task GetPoliceDept(int id)
    {
        try
        {
            PoliceDept = await _policeDepartmentRepository.Get(id);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable To Load Department", ex.Message, NotificationType.Error);
            // A department that cannot be loaded closes the screen, and unlike save errors the
            // notification uses the default area.
            await TryCloseAsync();
        }
    }

    private async Task<bool> UpdateDepartment()
    {
        try
        {
            return await _policeDepartmentRepository.Update(PoliceDept);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable To Update Department",
                ex.Message,
                NotificationType.Error,
                "PoliceDeptDetailNotificationArea");
            return false;
        }
    }
}
