/*
 * Exercises the screens around the account detail (eLocate ranges, on-hold migration and
 * combining, visitor accounts, account clears, the accounts report and pending accounts), each
 * through its view model with a FakeApi answering and recording HTTP calls. The Screens helper
 * provides the HTTP client factory, the mapper, the user id and the text of generated PDFs. The
 * recording window manager's Answer callback scripts the dialogs, and EventRecorder captures the
 * events each screen publishes. Request bodies are parsed as JSON and their fields are looked up
 * without regard to case.
 */
using System.Net;
using System.Text.Json;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.OnHold;
using Common.DTOs.PendingAccount;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Models.AccountClear;
using Dispatch.ViewModels;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.AccountClear;
using Dispatch.ViewModels.ELocate;
using Dispatch.ViewModels.OnHold;
using Dispatch.ViewModels.PendingAccount;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.Validation;

namespace Dispatch.Tests.Accounts;

/// <summary>
/// The screens beside the account detail: each one through its view model, answered at the HTTP boundary.
/// </summary>
public class AccountSideScreensTests
{
    /// <summary>
    /// Parses a recorded request body as JSON; it fails if the body is empty or not JSON.
    /// </summary>
    private static JsonElement Body(FakeApi.Request request)
    {
        return JsonDocument.Parse(request.Body).RootElement;
    }

    /// <summary>
    /// Finds a property by case-insensitive name, so tests can use the C# property names whatever
    /// casing the serializer wrote. If the property is missing, First throws and the test fails.
    /// </summary>
    private static JsonElement Field(JsonElement json, string name)
    {
        return json.EnumerateObject().First(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).Value;
    }

    // eLocates (the range of an account's eRelocator addresses)
    [Fact]
    public async Task ELocateAddRange_PostsTheAccountsRange_AndCloses()
    {
        var api = new FakeApi().On("POST", "/Elocates/AddRange", true);
        // The first argument is the account id, which comes back as AccountId 12 in the posted
        // range.
        var vm = new ELocateAddRangeViewModel(12, Screens.Start(api));
        await vm.ActivateAsync();
        vm.ELocateRange.ELocateNumber = "E-440";
        vm.ELocateRange.Street = "ELM ST";
        vm.ELocateRange.Start = 100;
        vm.ELocateRange.End = 120;

        await vm.AddRange();

        var sent = Assert.Single(api.Requests);
        Assert.Equal("POST", sent.Method);
        Assert.Equal("/Elocates/AddRange", sent.Path);
        var range = Body(sent);
        Assert.Equal(12, Field(range, "AccountId").GetInt32());
        Assert.Equal("E-440", Field(range, "ELocateNumber").GetString());
        Assert.Equal("ELM ST", Field(range, "Street").GetString());
        Assert.Equal(100, Field(range, "Start").GetInt32());
        Assert.Equal(120, Field(range, "End").GetInt32());
        // Increment was never set, so the posted 2 is the range's default.
        Assert.Equal(2, Field(range, "Increment").GetInt32());
        // A successful add closes the screen.
        Assert.False(vm.IsActive);
    }

    // Migrate on-holds to "requested"
    [Fact]
    public async Task MigrateOnHolds_SendsTheChoiceToKeepExistingOnes_AndClosesWhenSomeMoved()
    {
        // The route path ends in the DeleteExisting flag as a bool's text, so false gives "False".
        // The answer 3 is the number of holds moved.
        var api = new FakeApi().On("POST", "/Accounts/MigrateOnHolds/False", 3);
        var vm = new MigrateOnHoldsViewModel(Screens.Start(api), Screens.Mapper) { DeleteExisting = false };
        await vm.ActivateAsync();

        // With a non-zero count answered, the screen closes itself.
        await vm.Migrate();

        var sent = Assert.Single(api.Requests);
        Assert.Equal("POST", sent.Method);
        Assert.Equal("/Accounts/MigrateOnHolds/False", sent.Path);
        Assert.False(vm.IsActive);
    }

    // A new on-hold that overlaps others goes to the combine dialog, which saves it or combines it with them
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task OnHold_NewOneOverlappingOthers_IsSavedByTheCombineDialog(bool combine)
    {
        var api = new FakeApi()
            .On("GET", "/OnHold/Overlaps", new[] { new OnHoldDto { OnHoldId = 31, AccountId = 12, Reason = "PAVING" } })
            .On("POST", "/OnHold", true)
            .On("PUT", "/OnHold/Combine", new OnHoldDto { OnHoldId = 31, AccountId = 12, Reason = "STRIPING" });
        var factory = Screens.Start(api);
        var windows = new RecordingWindowManager();
        // The callback plays the user. It activates the combine dialog and runs either Combine or
        // SaveOnHold, then returns true. Every other dialog is refused.
        windows.Answer = async screen =>
        {
            if (screen is CombineOnHoldsViewModel dialog)
            {
                await dialog.ActivateAsync();
                await (combine ? dialog.Combine() : dialog.SaveOnHold());
                return true;
            }

            return false; // "Post on hold to Slack?" No
        };
        var events = new EventAggregator();
        var heard = new EventRecorder(events);
        var account = new AccountDetailModel { AccountId = 12, LocationId = 2, PropertyName = "ELM COURT" };
        var vm = new OnHoldViewModel(account, windows, Screens.Mapper, events, factory);
        await vm.ActivateAsync();
        vm.OnHold.Reason = "STRIPING";

        // Save first asks for overlaps. Because one exists, it opens the combine dialog instead of
        // posting directly, and the dialog makes the save.
        await vm.Save();

        // Exactly two requests, in order: the overlap query, then either the combine PUT or a
        // plain POST depending on the choice.
        Assert.Equal(new[] { "GET /OnHold/Overlaps", combine ? "PUT /OnHold/Combine" : "POST /OnHold" }, api.Requests.Select(r => $"{r.Method} {r.Path}"));
        // The overlap query carries the new hold in its body, so its Reason is STRIPING.
        Assert.Equal("STRIPING", Field(Body(api.Requests[0]), "Reason").GetString());
        // Combine sends an array with the new hold first and the overlapped hold second; a plain
        // save sends the new hold alone.
        var saved = combine ? Body(api.Requests[1])[0] : Body(api.Requests[1]);
        Assert.Equal(12, Field(saved, "AccountId").GetInt32());
        Assert.Equal("STRIPING", Field(saved, "Reason").GetString());
        // No end date was entered, so it is serialized as JSON null.
        Assert.Equal(JsonValueKind.Null, Field(saved, "EndDate").ValueKind);
        if (combine)
        {
            Assert.Equal(31, Field(Body(api.Requests[1])[1], "OnHoldId").GetInt32());
        }

        // The dialog was handed the single overlapping hold, id 31, from the overlap query.
        var combineDialog = Assert.Single(windows.Shown.OfType<CombineOnHoldsViewModel>());
        Assert.Equal(31, Assert.Single(combineDialog.OverlappedOnHolds).OnHoldId);
        // Either path publishes an OnHold Refresh event, and the on-hold screen then closes.
        Assert.Contains(heard.Heard.OfType<AppEvent>(), e => e.Entity == Entity.OnHold && e.Action == ActionType.Refresh);
        Assert.False(vm.IsActive);
    }

    // Accounts that allow visitors
    [Fact]
    public async Task AccountsWithVisitors_ListsThoseOfTheSelectedLocations()
    {
        var api = new FakeApi().On("GET", "/Accounts/AllowVisitors",
            new[] { new AccountNameOnlyModel { AccountId = 8, LocationId = 2, PropertyName = "OAK VILLAS", PropertyCity = "MESA" } });

        // Loading starts in the constructor, so the test polls for the list.
        var vm = new AccountsWithVisitorsViewModel(Screens.Mapper, Screens.Start(api));
        await FakeApi.Until(() => vm.Accounts != null);

        var sent = Assert.Single(api.Requests);
        // Each selected location becomes its own repeated locations parameter, in order.
        Assert.Equal("?locations=2&locations=3", sent.Query);
        Assert.Equal("OAK VILLAS", Assert.Single(vm.Accounts).PropertyName);
    }

    // A driver cleared a property; the list of clears shows it
    [Fact]
    public async Task AccountClear_SavedClearReloadsTheListOfClears()
    {
        var api = new FakeApi()
            .On("GET", "/AccountClear", new[] { new AccountClearListModel { Id = 70, AccountName = "OAK VILLAS", DriverName = "SAM", DispatcherName = "JO" } })
            .On("POST", "/AccountClear", 71);
        var factory = Screens.Start(api);
        var events = new EventAggregator();
        // The clears list starts loading in its constructor and shares the aggregator with the
        // clear screen, which is how it learns to reload.
        var clears = new AccountsClearViewModel(events, factory);
        await FakeApi.Until(() => clears.AccountsClear != null);
        var vm = new AccountClearViewModel(new RecordingWindowManager(), events, factory);
        await vm.ActivateAsync();
        vm.AccountClear.Account = new AccountNameDto { AccountId = 8, LocationId = 3, PropertyName = "OAK VILLAS" };
        vm.AccountClear.Driver = new UserNameDto { UserId = 21, FirstName = "SAM" };

        await vm.Save();

        // The list's first request is a GET whose JSON body holds the filter. Its StartDate is
        // seven days back at 07:00; if today is the 15th, that is 07:00 on the 8th.
        var query = Body(api.Requests[0]);
        Assert.Equal(DateTime.Today.AddDays(-7).AddHours(7), Field(query, "StartDate").GetDateTime());
        Assert.Equal(70, Assert.Single(clears.AccountsClear).Id);
        var posted = Assert.Single(api.Requests, r => r.Method == "POST");
        var clear = Body(posted);
        // LocationId is taken from the chosen account, 3 here, not from the driver or the user.
        Assert.Equal(3, Field(clear, "LocationId").GetInt32());
        // The dispatcher is the logged-in user supplied by Screens.
        Assert.Equal(Screens.UserId, Field(clear, "DispatcherId").GetInt32());
        Assert.Equal(8, Field(Field(clear, "Account"), "AccountId").GetInt32());
        Assert.Equal(21, Field(Field(clear, "Driver"), "UserId").GetInt32());
        Assert.False(vm.IsActive);
        // The list reloads asynchronously after the save event; a second GET shows it happened.
        await FakeApi.Until(() => api.Requests.Count(r => r.Method == "GET") == 2);
        // Keeps the list screen reachable while the reload runs, since the EventAggregator holds
        // it only by weak reference.
        GC.KeepAlive(clears);
    }

    // A clear without account and driver is not sent; the validation dialog says why
    [Fact]
    public async Task AccountClear_WithoutAccountAndDriver_ShowsTheErrorsAndSendsNothing()
    {
        var api = new FakeApi();
        var windows = new RecordingWindowManager();
        var vm = new AccountClearViewModel(windows, new EventAggregator(), Screens.Start(api));
        await vm.ActivateAsync();

        await vm.Save();

        // Both missing fields are reported in one dialog, in this order. Override is not offered,
        // so the user cannot push the clear through.
        var dialog = Assert.Single(windows.Shown.OfType<ValidationErrorsViewModel>());
        Assert.Equal(new[] { "Account must be selected", "Driver must be selected" }, dialog.Errors);
        Assert.False(dialog.CanOverride);
        Assert.Empty(api.Requests);
        // The screen stays open so the user can correct the clear.
        Assert.True(vm.IsActive);
    }

    // The accounts report (PDF)
    [Fact]
    public async Task AccountsReport_ListsTheChosenKindsOfTheLocationInTheChosenOrder()
    {
        // Three accounts: two CALL and one PATROL, in neither city nor contract order.
        var api = new FakeApi().On("GET", "/Accounts", new[]
        {
            new AccountNameDto { ContractNumber = "C3", PropertyName = "PINE PLAZA", PropertyAddress1 = "3 PINE RD", PropertyCity = "TEMPE", CallPatrol = "CALL" },
            new AccountNameDto { ContractNumber = "C1", PropertyName = "ASH ARMS", PropertyAddress1 = "1 ASH RD", PropertyCity = "MESA", CallPatrol = "CALL" },
            new AccountNameDto { ContractNumber = "C2", PropertyName = "ELM ESTATES", PropertyAddress1 = "2 ELM RD", PropertyCity = "CHANDLER", CallPatrol = "PATROL" }
        });
        // IncludePatrol false drops the PATROL account, ELM ESTATES. Location 3 and sort order 3
        // set the query and the row order.
        var vm = new AccountsReportViewModel(Screens.Mapper, Screens.Start(api)) { IncludePatrol = false, SelectedSortOrder = 3, SelectedLocationId = 3 };
        // The report is written to disk; only a PDF produced after this moment counts as this
        // test's output.
        var since = DateTime.UtcNow.AddSeconds(-2);

        // CreateReport is not awaited, so the test polls until a new PDF's text can be read.
        vm.CreateReport();
        string text = null;
        await FakeApi.Until(() => (text = Screens.PdfTextSince(since)) != null);

        var sent = Assert.Single(api.Requests);
        // The query names the chosen location and always sends includeInactive, here False.
        Assert.Equal("?locations=3&includeInactive=False", sent.Query);
        Assert.Contains("ASH", text);
        Assert.Contains("PINE", text);
        Assert.DoesNotContain("ELM", text);
        // The MESA row (ASH ARMS) must come before the TEMPE row (PINE PLAZA) in the sort order
        // chosen.
        Assert.True(text.IndexOf("MESA", StringComparison.Ordinal) < text.IndexOf("TEMPE", StringComparison.Ordinal));
    }

    // A pending account edited and saved; the list reloads, and keeps its rows when a reload fails
    [Fact]
    public async Task PendingAccount_SavedEditReloadsTheList()
    {
        var pending = new PendingAccountDto { PendingAccountId = 5, AccountName = "BIRCH BAY", Address = "5 BIRCH LN" };
        var api = new FakeApi()
            .On("GET", "/PendingAccounts", new[] { pending })
            .On("GET", "/PendingAccounts/5", pending)
            .On("PUT", "/PendingAccounts", true);
        var factory = Screens.Start(api);
        var windows = new RecordingWindowManager();
        var events = new EventAggregator();
        // The list and the detail screen share the aggregator and the recording window manager;
        // the list starts loading on construction.
        var list = new PendingAccountsViewModel(windows, events, factory);
        await FakeApi.Until(() => list.PendingAccounts != null);
        var vm = new PendingAccountDetailViewModel(5, windows, events, factory);
        await FakeApi.Until(() => vm.PendingAccount != null);
        await vm.ActivateAsync();
        vm.PendingAccount.SignsInstalled = true;

        // Save sends the edited pending account as a PUT and then closes the screen.
        await vm.Save();

        Assert.Equal("BIRCH BAY", Assert.Single(list.PendingAccounts).AccountName);
        Assert.Equal("Pending Account (5)", vm.ScreenTitle);
        var put = Assert.Single(api.Requests, r => r.Method == "PUT");
        Assert.Equal(5, Field(Body(put), "PendingAccountId").GetInt32());
        Assert.True(Field(Body(put), "SignsInstalled").GetBoolean());
        Assert.False(vm.IsActive);
        // The list reloads in response to the save, and this waits for that second GET.
        await FakeApi.Until(() => api.Requests.Count(r => r.Path == "/PendingAccounts" && r.Method == "GET") == 2);

        // Registering the same route again makes later list GETs answer 500.
        api.On("GET", "/PendingAccounts", "Server down", HttpStatusCode.InternalServerError);
        // A PendingAccount Delete event triggers another reload, and this one fails.
        await list.HandleAsync(new AppEvent { Entity = Entity.PendingAccount, Action = ActionType.Delete }, CancellationToken.None);
        // The failed reload leaves the previously loaded rows in place.
        Assert.Equal("BIRCH BAY", Assert.Single(list.PendingAccounts).AccountName);
    }

    // A pending account is deleted only once the user confirms
    [Fact]
    public async Task PendingAccount_DeletedOnlyAfterConfirming()
    {
        var api = new FakeApi()
            .On("GET", "/PendingAccounts/5", new PendingAccountDto { PendingAccountId = 5, AccountName = "BIRCH BAY" })
            .On("DELETE", "/PendingAccounts/5", true);
        // The first answer declines every dialog, including the delete confirmation.
        var windows = new RecordingWindowManager { Answer = _ => Task.FromResult<bool?>(false) };
        var events = new EventAggregator();
        var heard = new EventRecorder(events);
        var vm = new PendingAccountDetailViewModel(5, windows, events, Screens.Start(api));
        await FakeApi.Until(() => vm.PendingAccount != null);
        await vm.ActivateAsync();

        // A declined confirmation sends no DELETE and leaves the screen open.
        await vm.Delete();
        Assert.DoesNotContain(api.Requests, r => r.Method == "DELETE");
        Assert.True(vm.IsActive);

        windows.Answer = _ => Task.FromResult<bool?>(true);
        // With the confirmation accepted, the DELETE is sent, a PendingAccount Delete event is
        // published and the screen closes.
        await vm.Delete();

        Assert.Single(api.Requests, r => r.Method == "DELETE" && r.Path == "/PendingAccounts/5");
        // Each call to Delete asked for confirmation, so two confirmation dialogs were shown.
        Assert.Equal(2, windows.Shown.OfType<ConfirmationDialogViewModel>().Count());
        Assert.Contains(heard.Heard.OfType<AppEvent>(), e => e.Entity == Entity.PendingAccount && e.Action == ActionType.Delete);
        Assert.False(vm.IsActive);
    }
}
