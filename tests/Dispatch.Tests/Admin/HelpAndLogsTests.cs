/*
 * Checks the help, logging and record-keeping admin screens against a FakeApi. It covers help
 * topics loaded at start and edited, system logs listed and deleted by their ticked ids, deleted
 * records searched over a date range, and the duplicate visitor vehicle merge. Where the view
 * model would first ask the user to confirm, some steps call the repository directly. The class
 * has no constructor, so each test sets the AppState it relies on.
 */
using System.Text.Json;
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Models.Deleted_Record;
using Dispatch.Models.Help;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels;
using Dispatch.ViewModels.Admin;
using Dispatch.ViewModels.Help;
using Dispatch.ViewModels.Manager;

namespace Dispatch.Tests.Admin;

/// <summary>
/// Help entries, system logs, deleted records and merging duplicate visitor vehicles.
/// </summary>
public class HelpAndLogsTests
{
    [Fact]
    public async Task Help_IsLoadedAtTheStart_ListsTheTopics_AndASavedNewTopicReloadsTheList()
    {
        var api = new FakeApi();
        api.On("GET", "/Help/All", new[] { new HelpModel { Id = 1, Keyword = "BaseUrl", HelpPage = "http://help/" } });
        api.On("POST", "/Help", 2);
        api.On("GET", "/Locations", new[] { new LocationModel { LocationId = 1, Name = "North" } }).Hold("GET", "/Tows");
        var events = new EventAggregator();
        var factory = api.Start();
        AppState.Token = new TokenResponse { User = new UserNameDto { LocationId = 1, UserLocations = [] } };
        // Help is set to null first so that the wait below passes only after MainViewModel's own
        // load fills it.
        AppState.Help = null;

        // MainViewModel is built only for its start-up loading; the instance is not kept.
        new MainViewModel(new WindowManager(), new EventAggregator(), IoC.Get<IMapper>(), factory);
        await FakeApi.Until(() => AppState.Help != null);
        Assert.Equal("http://help/", Assert.Single(AppState.Help).HelpPage);

        var help = new HelpViewModel(new WindowManager(), events, factory);
        await FakeApi.Until(() => help.Help != null);
        Assert.Equal("BaseUrl", Assert.Single(help.Help).Keyword);

        var detail = new HelpDetailViewModel(new WindowManager(), events, factory);
        detail.Help.Keyword = "Tows";
        detail.Help.HelpPage = "tows.html";
        await detail.Save();

        var post = Assert.Single(api.Requests, r => r.Method == "POST");
        Assert.Equal("/Help", post.Path);
        Assert.Contains("\"keyword\":\"Tows\"", post.Body);
        Assert.Contains("\"helpPage\":\"tows.html\"", post.Body);
        // There are three fetches of /Help/All: MainViewModel's at start, HelpViewModel's load,
        // and one more after the new topic is saved.
        await FakeApi.Until(() => api.Requests.Count(r => r.Path == "/Help/All") == 3);
    }

    [Fact]
    public async Task SystemLogs_ListsTheLogs_AndTheTickedOnesAreWhatADeleteSends()
    {
        var keep = Guid.NewGuid();
        var drop = Guid.NewGuid();
        var api = new FakeApi();
        api.On("GET", "/SystemLogs", new[]
        {
            new SystemLogModel { SystemLoggingGuid = keep, LogLevel = "Info", LogMessage = "started" },
            new SystemLogModel { SystemLoggingGuid = drop, LogLevel = "Error", LogMessage = "MainViewModel: timeout" }
        });
        api.On("DELETE", "/SystemLogs", true);
        var factory = api.Start();

        var logs = new SystemLogsViewModel(new WindowManager(), new EventAggregator(), factory);
        await FakeApi.Until(() => logs.SystemLogs != null);
        Assert.Equal(2, logs.SystemLogs.Count);
        // No log is ticked yet, so delete is disabled; ticking the second row enables it.
        Assert.False(logs.DeleteBtnEnabled);

        logs.ToggleCheckedState(logs.SystemLogs[1]);
        Assert.True(logs.DeleteBtnEnabled);

        // Delete asks for a confirmation owned by the window (WPF); past it, it sends the ticked logs' ids.
        var selected = logs.SystemLogs.Where(s => s.IsSelected).Select(s => s.SystemLoggingGuid).ToList();
        Assert.True(await new SystemLogRepository(factory).Delete(selected));

        var delete = Assert.Single(api.Requests, r => r.Method == "DELETE");
        Assert.Equal("/SystemLogs", delete.Path);
        // Only the ticked log's Guid is sent, as a JSON array in the DELETE body.
        Assert.Equal(new[] { drop }, JsonSerializer.Deserialize<Guid[]>(delete.Body));
    }

    [Fact]
    public async Task DeletedRecords_SearchesTheLastWeekAtTheSelectedLocations_ThenTheChosenStart()
    {
        // Selects locations 1 and 3, which the search sends as the locations array in its body.
        AppState.SelectedLocations = new List<int> { 1, 3 };
        var api = new FakeApi();
        api.On("GET", "/DeletedRecords", new[]
        {
            new DeletedRecordModel { DeletedRecordId = 4, TableName = "Tows", Description = "Tow 1234", LocationId = 1 }
        });

        var records = new DeletedRecordsViewModel(api.Start());
        await FakeApi.Until(() => records.DeletedRecords != null);
        Assert.Equal("Tow 1234", Assert.Single(records.DeletedRecords).Description);

        var first = JsonDocument.Parse(api.Requests[0].Body).RootElement;
        // The first search runs on construction and spans from today minus seven days to a point
        // after today's midnight.
        Assert.Equal(DateTime.Today.AddDays(-7), first.GetProperty("startDate").GetDateTime());
        Assert.True(first.GetProperty("endDate").GetDateTime() > DateTime.Today);
        Assert.Equal("[1,3]", first.GetProperty("locations").GetRawText());

        records.OpenStartDateTimeDialog();
        Assert.True(records.StartDateTimeDialogIsOpen);
        records.StartDate = new DateTime(2026, 3, 1);
        records.StartTime = new DateTime(1, 1, 1, 10, 30, 0);
        // Saving the dialog closes it and joins StartDate's date with StartTime's time of day: 1
        // March 2026 plus 10:30 gives 2026-03-01 10:30 in the next search.
        records.StartDateTimeDialogSave();
        await records.Search();

        Assert.False(records.StartDateTimeDialogIsOpen);
        var second = JsonDocument.Parse(api.Requests[1].Body).RootElement;
        Assert.Equal(new DateTime(2026, 3, 1, 10, 30, 0), second.GetProperty("startDate").GetDateTime());
        // The search stays a GET, with its criteria carried in the JSON body.
        Assert.Equal("GET", api.Requests[1].Method);
    }

    [Fact]
    public async Task MergeDuplicateVehicles_AsksTheServerAndReadsHowManyWereMerged()
    {
        // MainViewModel.MergeDuplicateVehicles confirms, then calls this repository method and shows the count.
        var api = new FakeApi();
        api.On("GET", "/VisitorVehicles/MergeDuplicates", 3);

        var merged = await new VisitorVehicleRepository(api.Start()).MergeDuplicates();

        // The repository returns the number from the GET's response body, 3 here.
        Assert.Equal(3, merged);
        Assert.Equal("/VisitorVehicles/MergeDuplicates", Assert.Single(api.Requests).Path);
    }
}
