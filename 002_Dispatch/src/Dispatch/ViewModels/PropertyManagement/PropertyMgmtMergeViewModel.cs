/*
 * Dialog for merging property management entries: the user marks one entry among those passed in,
 * and Merge sends all their ids to the repository with the marked one first. Construction clears
 * IsSelected on every supplied model, so selection starts empty. On success it shows a
 * notification, publishes a ManagementCompanyFilter Refresh event and closes; ShowDetail opens an
 * entry's detail window owned by this one.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Services;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;

namespace Dispatch.ViewModels.PropertyManagement;

public class PropertyMgmtMergeViewModel : Screen
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly PropertyManagementRepository _propertyManagementRepository;
    private readonly IWindowManager _windowManager;
    private BindableCollection<PropertyManagementNameModel> _propertyManagement;

    public PropertyMgmtMergeViewModel(List<PropertyManagementNameModel> management,
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _propertyManagementRepository = new PropertyManagementRepository(httpClientFactory);
        PropertyManagement = SetPropManagement(management);
    }

    public BindableCollection<PropertyManagementNameModel> PropertyManagement
    {
        get { return _propertyManagement; }
        set
        {
            if (Equals(_propertyManagement, value)) return;
            _propertyManagement = value;
            NotifyOfPropertyChange(() => PropertyManagement);
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Merge()
    {
        // OrderByDescending is stable, so selected entries move to the front and the rest keep
        // their original order.
        List<PropertyManagementNameModel> merge = PropertyManagement.OrderByDescending(p => p.IsSelected)
            .ToList();
        // Proceeds only when exactly one entry is selected: with entries A, B*, C the order is B,
        // A, C and it continues; with none selected merge[0] is unselected, and with two selected
        // merge[1] is selected, so both cases return silently.
        if (!merge[0].IsSelected || merge[1].IsSelected)
        {
            return;
        }

        try
        {
            // The id list keeps that order, so the selected entry's id is always first.
            bool saved = await _propertyManagementRepository.Merge(merge.Select(o => o.ManagementId)
                .ToList());
            if (saved)
            {
                NotificationHandler.ShowNotification("Merged",
                    "Successfully merged entries,",
                    Notification.Wpf.NotificationType.Success);
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Entity = Common.Classes.Entity.ManagementCompanyFilter,
                    Action = Common.Classes.ActionType.Refresh
                });
                await TryCloseAsync();
            }
            else
            {
                // A false result leaves the dialog open with the selections intact.
                NotificationHandler.ShowNotification("Error",
                    "Unable to merge entries,",
                    Notification.Wpf.NotificationType.Error);
            }
        }
        catch (Exceptions.AppException ex)
        {
            NotificationHandler.ShowNotification($"Unable to merge entries",
                ex.Message,
                Notification.Wpf.NotificationType.Error);
        }
    }

    public async Task ShowDetail(PropertyManagementNameModel propertyManagement)
    {
        if (propertyManagement == null) return;
        await _windowManager.ShowWindowAsync(
            new PropertyManagementDetailViewModel(propertyManagement.ManagementId,
                _windowManager,
                _eventAggregator,
                _httpClientFactory), null, SetOwnerToThis());
    }

    private static BindableCollection<PropertyManagementNameModel> SetPropManagement(
        List<PropertyManagementNameModel> management)
    {
        foreach (PropertyManagementNameModel manage in management)
        {
            // This mutates the caller's models, so the same objects elsewhere also lose their
            // selection.
            manage.IsSelected = false;
        }

        return new BindableCollection<PropertyManagementNameModel>(management);
    }

    private dynamic SetOwnerToThis()
    {
        dynamic settings = new System.Dynamic.ExpandoObject();
        // Caliburn applies each setting to the matching window property, making the detail window
        // owned by this one; if the view is not a Window, Owner is null.
        settings.Owner = GetView() as Window;

        return settings;
    }
}
