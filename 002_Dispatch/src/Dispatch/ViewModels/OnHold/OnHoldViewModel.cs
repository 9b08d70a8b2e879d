/*
 * Edits one on-hold DTO of an account and saves it through an OnHoldRepository built from the HTTP
 * client factory. The first constructor chains to the second with a new DTO holding the account id
 * and a start of now, then clears _editing, which the second sets. Save updates an edit, and
 * creates a new on-hold only when the repository finds no overlaps. A successful save publishes an
 * on-hold refresh and closes with a true result. A false answer from the repository, or an
 * AppException, shows an error notification and leaves the window open.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.OnHold;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.ViewModels.ChangeLog;
using Notification.Wpf;

namespace Dispatch.ViewModels.OnHold;

/// <summary>
/// Puts an account on hold, or edits one of its on-holds (OnHoldView). A new on-hold that overlaps others of the
/// account goes to the combine dialog, which saves it.
/// </summary>
public class OnHoldViewModel : Screen
{
    private readonly AccountDetailModel _account;
    private readonly bool _editing;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly OnHoldRepository _onHoldRepository;
    private readonly IWindowManager _windowManager;
    private OnHoldDto _onHold;

    /// <summary>
    /// A new on-hold of the account, from now until further notice.
    /// </summary>
    public OnHoldViewModel(AccountDetailModel account, IWindowManager windowManager, IMapper mapper,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        : this(new OnHoldDto { AccountId = account.AccountId, StartDate = DateTime.Now }, account, windowManager, mapper,
            eventAggregator, httpClientFactory)
    {
        _editing = false;
    }

    /// <summary>
    /// One of the account's on-holds.
    /// </summary>
    public OnHoldViewModel(OnHoldDto onHold, AccountDetailModel account, IWindowManager windowManager, IMapper mapper,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _account = account;
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _onHoldRepository = new OnHoldRepository(httpClientFactory);
        _editing = true;

        OnHold = onHold;
    }

    public OnHoldDto OnHold
    {
        get => _onHold;
        set
        {
            if (Equals(_onHold, value)) return;
            _onHold = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnHold)));
        }
    }

    public async Task CloseWindow()
    {
        // Closes with a false result, unlike a successful save, which closes with true.
        await TryCloseAsync(false);
    }

    public void OnHoldUntilFurtherNotice()
    {
        OnHold.EndDate = null;
        // Raising OnHold again makes bindings re-read the DTO and show the cleared end date.
        NotifyOfPropertyChange(() => OnHold);
    }

    public async Task Save()
    {
        try
        {
            if (_editing)
            {
                if (await _onHoldRepository.Update(OnHold))
                {
                    await Saved();
                    return;
                }
            }
            else
            {
                var overlaps = await _onHoldRepository.GetOverlaps(OnHold);

                // A null list counts as no overlaps. Any overlap hands the unsaved on-hold, with
                // the account's property name and location, to the combine dialog instead of
                // creating it here.
                if (overlaps is { Count: > 0 })
                {
                    var combined = await _windowManager.ShowDialogAsync(new CombineOnHoldsViewModel(OnHold, overlaps,
                        _account.PropertyName, _account.LocationId, _httpClientFactory, _windowManager, _eventAggregator));

                    // Only a true dialog result closes this window. False or null leaves it open,
                    // and either way no create and no notification follow here.
                    if (combined == true)
                    {
                        // No refresh event is published here, unlike in Saved.
                        await TryCloseAsync(true);
                    }

                    return;
                }

                if (await _onHoldRepository.Create(OnHold))
                {
                    await Saved();
                    return;
                }
            }

            // Reached when Update or Create returns false.
            NotificationHandler.ShowNotification("Unable to Save On-Hold", "See log for details.", NotificationType.Error);
        }
        catch (AppException e)
        {
            // Only AppException is caught; any other exception leaves Save.
            NotificationHandler.ShowNotification("Unable to Save On-Hold", e.Message, NotificationType.Error);
        }
    }

    public async Task ViewChangeLog()
    {
        // Opens the change log for the entity "OnHold" and this on-hold's id.
        await _windowManager.ShowDialogAsync(new ChangeLogViewModel("OnHold", OnHold.OnHoldId, _httpClientFactory));
    }

    private async Task Saved()
    {
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.OnHold, Action = ActionType.Refresh });
        await TryCloseAsync(true);
    }
}
