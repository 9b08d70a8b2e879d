/*
 * Drives the extended stay screen and its detail screen against a fake API. The first test selects
 * a pass-only account, then checks the order and counts of the ready list, the texts and default
 * night, what one saved entry sends, and how the period buttons move the limit date. The second
 * shows that saving in the detail screen makes the main screen reload both of its lists. The
 * constructor sets user 12 at location 1, and Start also makes IoC resolve IMapper to this class's
 * mapper.
 */
using System.Text.Json;
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Account;
using Common.DTOs.ExtendedStay;
using Common.DTOs.User;
using Dispatch.Mapping;
using Dispatch.Static;
using Dispatch.ViewModels.ExtendedStay;

namespace Dispatch.Tests.Visitors;

/// <summary>
/// Extended stays (MainViewModel.ShowExtendedStay opens ExtendedStayViewModel): the nights entered for an
/// account's visitors, and the vehicles or passes of the period with their count of nights.
/// </summary>
public class ExtendedStayTests
{
    private readonly FakeApi _api = new();
    private readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();
    private readonly EventAggregator _events = new();

    public ExtendedStayTests()
    {
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 12, LocationId = 1 } };
        AppState.SelectedLocations = [1];
    }

    [Fact]
    public async Task PassOnlyAccount_ShowsThePeriodsPassesWithTheirNights_AndSavesANightByPass()
    {
        // Yesterday; the screen is expected to offer this night as its default entry date.
        var night = DateTime.Today.AddDays(-1);
        _api.On("GET", "/Accounts/ExtendedStay", new[]
            {
                new AccountExtendedStayDto { AccountId = 7, PropertyName = "ELM COURT", EsUsePassOnly = true, EsPassColorMatters = true, EsRollingPeriodDays = 30, EsMaximunCallsInPeriod = 5 }
            })
            .On("GET", "/ExtendedStay/Account", Array.Empty<ExtendedStayDto>())
            .On("POST", "/ExtendedStay/Account/Ready", new[]
            {
                new ExtendedStayDto { PassNumber = "10", PassColor = "RED", UsedDate = night },
                new ExtendedStayDto { PassNumber = "2", PassColor = "RED", UsedDate = night },
                new ExtendedStayDto { PassNumber = "2", PassColor = "RED", UsedDate = night.AddDays(-1) }
            })
            .On("GET", "/ExtendedStay/PassColorsByAccount/7", new[] { "RED" })
            .On("POST", "/ExtendedStay", 99);
        var vm = new ExtendedStayViewModel(_events, new WindowManager(), _mapper, Start());
        await FakeApi.Until(() => vm.Accounts != null);
        Assert.Equal("?locations=1", _api.Requests[0].Query);

        vm.SelectedAccount = vm.Accounts[0];
        await vm.AccountSelected();

        // Pass 2 comes before pass 10, so the order is not plain string order; only one of pass
        // 2's rows carries its two nights as NightCount 2, and a single night gets no count.
        Assert.Equal(new[] { ("2", (int?)null), ("2", 2), ("10", null) }, vm.ReadyExtendedStays.Select(s => (s.PassNumber, s.NightCount)));
        Assert.Equal(("Enter for night of", "Visitors for last 30 days"), (vm.DayNightText, vm.VisitorPeriodText));
        Assert.Equal(night, vm.ExtendedStayDate);

        // Padded, lower-case input: the body must hold the number trimmed and the colour
        // upper-cased.
        vm.ExtendedStay.PassNumber = " 12 ";
        vm.ExtendedStay.PassColor = "red";
        await vm.SaveEntry();

        var sent = JsonSerializer.Deserialize<ExtendedStayDto>(_api.Requests.Single(r => r is { Method: "POST", Path: "/ExtendedStay" }).Body,
            new JsonSerializerOptions(JsonSerializerDefaults.Web));
        // UserId 12 comes from AppState, not from the pass number that also reads 12; VehiclePlate
        // stays null on a pass-only account.
        Assert.Equal((7, "12", "RED", null, night, 12), (sent.AccountId, sent.PassNumber, sent.PassColor, sent.VehiclePlate, sent.UsedDate, sent.UserId));

        // Weeks from Sunday: '>' moves to the last night of the next week and '<' back; months: to the next month's end.
        (vm.SelectedAccount.EsFixedPeriod, vm.SelectedAccount.EsPeriodLength, vm.SelectedAccount.EsWeeklyStartDate) = (true, 1, (int)DayOfWeek.Sunday);
        // A Saturday, the last night of a week that starts on Sunday; forward adds seven days and
        // back removes them.
        vm.AtLimitDate = new DateTime(2026, 3, 7);
        vm.DateFowardButtonClick();
        Assert.Equal(new DateTime(2026, 3, 14), vm.AtLimitDate);
        vm.DateBackButtonClick();
        Assert.Equal(new DateTime(2026, 3, 7), vm.AtLimitDate);
        // With a period length of 2, the same forward step from the fourteenth lands on the
        // thirtieth of the next month.
        vm.SelectedAccount.EsPeriodLength = 2;
        vm.DateFowardButtonClick();
        Assert.Equal(new DateTime(2026, 4, 30), vm.AtLimitDate);
    }

    [Fact]
    public async Task AnEntryChangedInItsDetail_RefreshesTheLists()
    {
        _api.On("GET", "/Accounts/ExtendedStay", new[] { new AccountExtendedStayDto { AccountId = 7, EsRollingPeriodDays = 30 } })
            .On("GET", "/ExtendedStay/Account", Array.Empty<ExtendedStayDto>())
            .On("POST", "/ExtendedStay/Account/Ready", Array.Empty<ExtendedStayDto>())
            .On("GET", "/ExtendedStay/Account/7/Plates", Array.Empty<object>())
            .On("GET", "/ExtendedStay/99", new ExtendedStayDto { Id = 99, AccountId = 7, VehiclePlate = "XYZ789" })
            .On("PUT", "/ExtendedStay", true);
        var vm = new ExtendedStayViewModel(_events, new WindowManager(), _mapper, Start());
        await FakeApi.Until(() => vm.Accounts != null);
        vm.SelectedAccount = vm.Accounts[0];
        await vm.AccountSelected();

        // A separate detail screen given the same event aggregator; its save must reach the main
        // screen.
        var detail = new ExtendedStayDetailViewModel(99, false, new WindowManager(), _events, Start());
        await FakeApi.Until(() => detail.ExtendedStay != null);
        detail.ExtendedStay.VehiclePlate = "XYZ780";
        await detail.Save();

        Assert.Contains("\"vehiclePlate\":\"XYZ780\"", _api.Requests.Single(r => r.Method == "PUT").Body);
        // Both lists were loaded once when the account was selected, so a second request for each
        // shows the refresh.
        await FakeApi.Until(() => _api.Requests.Count(r => r.Path == "/ExtendedStay/Account/Ready") == 2);
        Assert.Equal(2, _api.Requests.Count(r => r.Path == "/ExtendedStay/Account"));
    }

    /// <summary>The fake API, and the mapper too for the screen's look-ups (IoC).</summary>
    private IHttpClientFactory Start()
    {
        var factory = _api.Start();
        // The current resolver is captured before it is replaced, so each call wraps the previous
        // one; anything but IMapper falls through to it.
        var services = IoC.GetInstance;
        IoC.GetInstance = (type, key) => type == typeof(IMapper) ? _mapper : services(type, key);
        return factory;
    }
}
