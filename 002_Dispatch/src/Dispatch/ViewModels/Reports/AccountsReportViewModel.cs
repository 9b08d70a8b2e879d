/*
 * Builds an account list report for one location, letting the user choose whether call and patrol
 * accounts appear and how the rows are sorted. CreateReport fetches accounts for
 * SelectedLocationId through AccountRepository, drops the excluded service types, orders the rest
 * by SelectedSortOrder, and hands the list to AccountListReport. Each bound property raises a
 * change notification only when its value actually changes. The location list is copied from
 * AppState once, in the constructor.
 */
using AutoMapper;

using Caliburn.Micro;

using Common.DTOs.Account;

using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Reports.Account.AccountList;
using Dispatch.Services;
using Dispatch.Static;

using Notification.Wpf;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Reports;

public class AccountsReportViewModel : Screen
{
    #region Fields

    private readonly AccountRepository _accountRepository;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    /// <summary>
    /// Replaced wholesale on every successful fetch in CreateReport, then narrowed by the filters
    /// and sort; it is never appended to.
    /// </summary>
    private List<AccountNameDto> _accounts = new List<AccountNameDto>();

    private bool _includeCall = true;
    private bool _includePatrol = true;
    private BindableCollection<LocationModel> _locations;
    private int _selectedLocationId;
    private int _selectedSortOrder;

    #endregion Fields

    #region Constructors

    public AccountsReportViewModel(IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        _accountRepository = new AccountRepository(_mapper, _httpClientFactory);
        // Falls back to location id 1 when there is no token or no user, so the picker starts with
        // an id either way.
        SelectedLocationId = AppState.Token?.User?.LocationId ?? 1;
        GetLocations();
    }

    #endregion Constructors

    #region Properties

    public bool IncludeCall
    {
        get => _includeCall;
        set
        {
            if (_includeCall == value)
            {
                return;
            }

            _includeCall = value;
            NotifyOfPropertyChange(() => IncludeCall);
        }
    }

    public bool IncludePatrol
    {
        get => _includePatrol;
        set
        {
            if (_includePatrol == value)
            {
                return;
            }

            _includePatrol = value;
            NotifyOfPropertyChange(() => IncludePatrol);
        }
    }

    public BindableCollection<LocationModel> Locations
    {
        get => _locations;
        set
        {
            if (Equals(_locations, value))
            {
                return;
            }

            _locations = value;
            NotifyOfPropertyChange(() => Locations);
        }
    }

    public int SelectedLocationId
    {
        get => _selectedLocationId;
        set
        {
            if (_selectedLocationId == value)
            {
                return;
            }

            _selectedLocationId = value;
            NotifyOfPropertyChange(() => SelectedLocationId);
        }
    }

    public int SelectedSortOrder
    {
        get => _selectedSortOrder;
        set
        {
            if (_selectedSortOrder == value)
            {
                return;
            }

            _selectedSortOrder = value;
            NotifyOfPropertyChange(() => SelectedSortOrder);
        }
    }

    #endregion Properties

    #region Methods

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async void CreateReport()
    {
        // With both types unchecked no account could pass the filters, so this returns before any
        // network call and produces no report or message.
        if (!IncludeCall && !IncludePatrol)
        {
            return;
        }
        try
        {
            // Passes a one-element list holding the selected location id; any exception is shown
            // with its message and ends the report before filtering.
            _accounts = await _accountRepository.GetList(new() { SelectedLocationId }, false);
        }
        catch (Exception ex)
        {
            NotificationHandler.ShowNotification("Unable to Create Report", ex.Message, NotificationType.Error);
            return;
        }

        // The filters compare CallPatrol exactly and case-sensitively, so an account whose value
        // is neither "CALL" nor "PATROL" stays in the report whatever the check boxes say.
        if (!IncludeCall)
        {
            _accounts = _accounts.Where(a => a.CallPatrol != "CALL").ToList();
        }

        if (!IncludePatrol)
        {
            _accounts = _accounts.Where(a => a.CallPatrol != "PATROL").ToList();
        }
        _accounts = SortBySelection(_accounts);
        // Generation failures come back as a message rather than an exception, so they are shown
        // here through the same notification as fetch errors.
        AccountListReport report = new AccountListReport(_accounts);
        (bool ok, string message) = report.GenerateReport();
        if (!ok)
        {
            NotificationHandler.ShowNotification("Unable to Create Report", message, NotificationType.Error);
        }
    }

    private void GetLocations()
    {
        // Wraps a copy of AppState.Locations in a new bindable collection, so later changes to
        // AppState are not reflected in this list.
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
    }

    /// <summary>
    /// Maps the sort choice to a key: 1 contract number, 2 property address, 3 city, 4 call/patrol
    /// type. Any other value, including the default 0, keeps the order the repository returned.
    /// OrderBy is stable, so accounts with equal keys keep their fetched order.
    /// </summary>
    private List<AccountNameDto> SortBySelection(List<AccountNameDto> accounts)
    {
        accounts = SelectedSortOrder switch
        {
            1 => accounts.OrderBy(a => a.ContractNumber).ToList(),
            2 => accounts.OrderBy(a => a.PropertyAddress1).ToList(),
            3 => accounts.OrderBy(a => a.PropertyCity).ToList(),
            4 => accounts.OrderBy(a => a.CallPatrol).ToList(),
            _ => accounts
        };
        return accounts;
    }

    #endregion Methods
}
