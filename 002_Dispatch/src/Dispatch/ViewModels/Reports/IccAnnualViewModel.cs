/*
 * Loads the ICC annual report figures for a chosen year into Report for display. Year starts at
 * the previous calendar year, and View fetches the figures through TowRepository.
 */
using Caliburn.Micro;

using Common.DTOs.Tow;

using Dispatch.Exceptions;
using Dispatch.Services;

using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Reports;

public class IccAnnualViewModel : Screen
{
    #region Fields

    private readonly TowRepository _towRepository;

    private IccAnnualReportDto _report;
    private int _year;

    #endregion Fields

    #region Constructors

    public IccAnnualViewModel(IHttpClientFactory httpClientFactory)
    {
        _towRepository = new TowRepository(httpClientFactory);
        Year = DateTime.Now.Year - 1;
    }

    #endregion Constructors

    #region Properties

    public IccAnnualReportDto Report
    {
        get => _report;
        set
        {
            if (Equals(_report, value))
            {
                return;
            }

            _report = value;
            NotifyOfPropertyChange(() => Report);
        }
    }

    public int Year
    {
        get => _year;
        set
        {
            if (_year == value)
            {
                return;
            }

            _year = value;
            NotifyOfPropertyChange(() => Year);
        }
    }

    #endregion Properties

    #region Methods

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task View()
    {
        try
        {
            // An AppException is swallowed, leaving the previous Report in place and showing
            // nothing to the user.
            Report = await _towRepository.GetIccReportValues(Year);
        }
        catch (AppException)
        {
        }
    }

    #endregion Methods
}
