/*
 * Drives the account view models the way the program wires them together, and answers their HTTP
 * calls with a FakeApi that records every request and its method, path, query and body. Each test
 * builds a FakeApi with On(method, path, answer), hands the factory from Start() to the view
 * models, and either awaits a command or polls with FakeApi.Until. It then checks the recorded
 * requests and the view-model state. Screens that never reference each other, such as the
 * new-account and accounts-list screens, react to each other only through a shared
 * EventAggregator. The static AppState supplies the user, manager flag and selected locations that
 * the screens read.
 */
using System.Net;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.AccountUpdate;
using Common.DTOs.AccountUpdateNotification;
using Common.DTOs.ParkingRule;
using Common.DTOs.User;
using Dispatch.Mapping;
using Dispatch.Models;
using Dispatch.Models.Email_Address;
using Dispatch.Reports.Account.Rules;
using Dispatch.Static;
using Dispatch.ViewModels;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.AccountUpdate;
using Dispatch.ViewModels.AccountUpdateNotification;
using Dispatch.ViewModels.ParkingRule;
using NLog;
using QuestPDF.Fluent;
using UglyToad.PdfPig;

namespace Dispatch.Tests.Accounts;

/// <summary>
/// The account screens, driven through their view models as the program joins them, answered at the
/// HTTP boundary.
/// </summary>
public class AccountScreensTests
{
    /// <summary>
    /// Account id used by every canned route below; it shows up as 42 in paths, request bodies and
    /// the screen title.
    /// </summary>
    private const int AccountId = 42;

    /// <summary>
    /// Built from the program's own Maps profile, so view models map DTOs exactly as they do in the
    /// app.
    /// </summary>
    private readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();

    /// <summary>
    /// xUnit creates a new instance for each test, so this resets the static AppState before every
    /// test. Because AppState is static, each test reads this one shared user and location setup.
    /// </summary>
    public AccountScreensTests()
    {
        // The user id 5 is what later shows up as enteredBy and userId in saved updates and
        // callers. Location 3 becomes the locations=3 search parameter.
        AppState.Token = new TokenResponse
        {
            Token = "t",
            User = new UserNameDto { UserId = 5, FirstName = "Pat", LastName = "Lee", IsManager = true, LocationId = 3 }
        };
        AppState.Locations = new List<LocationModel>();
        AppState.SelectedLocations = new List<int> { 3 };
        // A null DefaultValues makes the screens run without configured defaults.
        AppState.DefaultValues = null;
    }

    /// <summary>Records each screen opened; answers "yes" to a confirmation and "closed" to anything else.</summary>
    private class RecordingWindowManager : IWindowManager
    {
        /// <summary>
        /// The views passed in, in opening order, so a test can assert exactly which dialogs a
        /// command opened.
        /// </summary>
        public List<object> Opened { get; } = new();

        public Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Opened.Add(rootModel);
            // True only for ConfirmationDialogViewModel, so any confirm-then-act command goes
            // ahead. Every other dialog gets null, as if it was closed without a choice.
            return Task.FromResult<bool?>(rootModel is ConfirmationDialogViewModel ? true : null);
        }

        public Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Opened.Add(rootModel);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Canned answers for the detail screen's startup loads: the account, an empty on-hold list and
    /// one warning. Tests add further routes to the returned FakeApi by chaining more On calls.
    /// </summary>
    private static FakeApi AccountApi() => new FakeApi()
        .On("GET", $"/Accounts/{AccountId}", new AccountDetailModel
        {
            AccountId = AccountId, PropertyName = "Oak Ridge", LocationId = 3, PropertyAddress1 = "1 Oak St",
            PropertyCity = "Dayton", CallPatrol = "CALL", MaxTowsCount = 2,
            OnHolds = new List<global::Common.DTOs.OnHold.OnHoldDto>()
        })
        .On("GET", $"/OnHold/Account/{AccountId}", new object[0])
        .On("GET", $"/AccountWarnings/Account/{AccountId}", new[]
        {
            new AccountWarningDto { AccountWarningId = 8, AccountId = AccountId, Description = "Gate code changed" }
        });

    /// <summary>
    /// The constructor starts loading on its own, so this waits for the account and warnings to be
    /// set. It then also waits for the on-hold request to be recorded, so no startup request lands
    /// after a test has begun counting requests.
    /// </summary>
    private async Task<AccountDetailViewModel> OpenAccount(FakeApi api, IWindowManager windowManager,
        IEventAggregator events, IHttpClientFactory factory)
    {
        var vm = new AccountDetailViewModel(AccountId, windowManager, events, _mapper, factory);
        await FakeApi.Until(() => vm.Account != null && vm.Warnings != null);
        await FakeApi.Until(() => api.Requests.Any(r => r.Path == $"/OnHold/Account/{AccountId}"));
        return vm;
    }

    // A new account is created, noted as pending, and the accounts list then searches for it.
    [Fact]
    public async Task NewAccount_SavedAccountIsListedByTheAccountsScreen()
    {
        // POST /Accounts answers the new id 77, which the screen then reports as pending and
        // searches for.
        var api = new FakeApi()
            .On("POST", "/Accounts", 77)
            .On("POST", "/PendingAccounts", true)
            .On("GET", "/Accounts/Names/Search", new[] { new AccountNameDto { AccountId = 77, PropertyName = "Maple Court" } });
        var factory = api.Start();
        var events = new EventAggregator();
        // The list screen is created first and shares the EventAggregator with the new-account
        // screen; that aggregator is the only link by which Save can reach the list.
        var accounts = new AccountsViewModel(new WindowManager(), events, _mapper, LogManager.GetLogger("test"), factory);
        var newAccount = new NewAccountViewModel(new WindowManager(), events, _mapper, LogManager.GetLogger("test"), factory);
        newAccount.Account.PropertyName = "Maple Court";
        newAccount.Account.PropertyAddress1 = "9 Maple Ct";
        newAccount.Account.PropertyCity = "Dayton";
        newAccount.Account.CallPatrol = "CALL";
        newAccount.Account.LocationId = 3;
        // Both the ManagementId object and the PropertyManagementId are set. The next test shows
        // that without a management company, Save sends nothing.
        newAccount.Account.PropertyManagement = new PropertyManagementNameModel { ManagementId = 4 };
        newAccount.Account.PropertyManagementId = 4;

        await newAccount.Save();
        // The list's search runs asynchronously after Save returns, so the test polls until the
        // results arrive.
        await FakeApi.Until(() => accounts.Accounts != null);

        var created = api.Requests.Single(r => r.Method == "POST" && r.Path == "/Accounts");
        Assert.Contains("\"propertyName\":\"Maple Court\"", created.Body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("\"accountId\":77", api.Requests.Single(r => r.Path == "/PendingAccounts").Body, StringComparison.OrdinalIgnoreCase);
        var search = api.Requests.Single(r => r.Path == "/Accounts/Names/Search");
        // The search term is the new account's name and the locations come from
        // AppState.SelectedLocations, so a name of "Maple Court" with locations {3} gives
        // searchTerm=Maple Court and locations=3.
        Assert.Contains("searchTerm=Maple Court", search.Query);
        Assert.Contains("locations=3", search.Query);
        Assert.Equal("Maple Court", accounts.SearchTerm);
        Assert.Equal(77, Assert.Single(accounts.Accounts).AccountId);
        // Caliburn.Micro's EventAggregator holds subscribers by weak reference; this keeps the
        // list screen alive until after the assertions so its handler isn't collected before the
        // event arrives.
        GC.KeepAlive(accounts);
    }

    /// <summary>
    /// With the name, address, city and call-patrol set but no management company, Save sends no
    /// request at all.
    /// </summary>
    [Fact]
    public async Task NewAccount_WithoutManagementCompany_SendsNothing()
    {
        var api = new FakeApi();
        var newAccount = new NewAccountViewModel(new WindowManager(), new EventAggregator(), _mapper, LogManager.GetLogger("test"), api.Start());
        newAccount.Account.PropertyName = "Maple Court";
        newAccount.Account.PropertyAddress1 = "9 Maple Ct";
        newAccount.Account.PropertyCity = "Dayton";
        newAccount.Account.CallPatrol = "CALL";

        await newAccount.Save();

        Assert.Empty(api.Requests);
    }

    // The account detail loads the account and its warnings, saves the tow-count limit and sets the on-hold dates.
    [Fact]
    public async Task AccountDetail_ShowsTheAccountSavesTowCountsAndSetsHoldDates()
    {
        // Only SetMaxTowsCount is added, so any other PUT from SaveTowCounts would find no canned
        // route.
        var api = AccountApi().On("PUT", "/Accounts/SetMaxTowsCount", true);
        var vm = await OpenAccount(api, new WindowManager(), new EventAggregator(), api.Start());

        // The title embeds the account id: AccountId 42 gives "Account Detail (42)".
        Assert.Equal("Account Detail (42)", vm.ScreenTitle);
        Assert.Equal("Oak Ridge", vm.Account.PropertyName);
        Assert.Equal("Gate code changed", Assert.Single(vm.Warnings).Description);
        // One warning was loaded, so the warning box is shown.
        Assert.True(vm.WarningBoxVisible);

        vm.Account.MaxTowsCount = 5;
        vm.Account.TowsCountActive = true;
        await vm.SaveTowCounts();

        var sent = api.Requests.Single(r => r.Path == "/Accounts/SetMaxTowsCount");
        Assert.Equal("PUT", sent.Method);
        Assert.Contains("\"accountId\":42", sent.Body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("\"maxTowsCount\":5", sent.Body, StringComparison.OrdinalIgnoreCase);

        // The on-hold dates are set through their date-and-time popups; Remove Hold clears them.
        vm.OpenHoldStartDialog();
        vm.HoldStartDate = new DateTime(2026, 12, 11);
        vm.HoldStartTime = new DateTime(2000, 1, 1, 8, 30, 0);
        vm.HoldStartDialogSave();
        vm.OpenHoldEndDialog();
        vm.HoldEndDate = new DateTime(2026, 12, 12);
        vm.HoldEndTime = new DateTime(2000, 1, 1, 17, 0, 0);
        vm.HoldEndDialogSave();
        // Saving a popup closes it, so neither popup stays open.
        Assert.False(vm.HoldStartDialogIsOpen || vm.HoldEndDialogIsOpen);
        Assert.Equal(new DateTime(2026, 12, 11, 8, 30, 0), vm.Account.OnHoldStartDate);
        Assert.Equal(new DateTime(2026, 12, 12, 17, 0, 0), vm.Account.OnHoldEndDate);
        // The remove-hold button follows whether hold dates are set: visible after both are set,
        // hidden once RemoveOnHold clears them.
        Assert.True(vm.RemoveHoldBtnVisisble);
        vm.RemoveOnHold();
        Assert.Null(vm.Account.OnHoldStartDate);
        Assert.Null(vm.Account.OnHoldEndDate);
        Assert.False(vm.RemoveHoldBtnVisisble);
    }

    [Fact]
    public async Task AccountDetail_DeletingAnAccountWithTows_MarksItInactiveInstead()
    {
        // HasTows answers true, which sends Delete down the deactivation branch instead of a
        // DELETE request.
        var api = AccountApi()
            .On("GET", $"/Accounts/HasTows/{AccountId}", true)
            .On("PUT", "/Accounts", true);
        // The recording manager answers the confirmation with yes, and it also records that the
        // confirmation was the only window Delete opened.
        var windows = new RecordingWindowManager();
        var vm = await OpenAccount(api, windows, new EventAggregator(), api.Start());

        await vm.Delete();

        Assert.DoesNotContain(api.Requests, r => r.Method == "DELETE");
        var update = api.Requests.Single(r => r.Method == "PUT" && r.Path == "/Accounts");
        // The deactivation is a full account PUT with inactive set to true for id 42.
        Assert.Contains("\"inactive\":true", update.Body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("\"accountId\":42", update.Body, StringComparison.OrdinalIgnoreCase);
        Assert.IsType<ConfirmationDialogViewModel>(Assert.Single(windows.Opened));
    }

    [Fact]
    public async Task AccountDetail_TabDataIsLoadedOnce()
    {
        // Routes for tab 1's loads, the parking rules and the account updates; each is answered
        // once and then cached by the screen.
        var api = AccountApi()
            .On("GET", $"/ParkingRules/Account/{AccountId}/True", new[] { new ParkingRuleModel { ParkRuleId = 1, AccountId = AccountId, RuleDescription = "No parking in fire lane" } })
            .On("GET", $"/AccountUpdate/Account/{AccountId}", new object[0]);
        var vm = await OpenAccount(api, new WindowManager(), new EventAggregator(), api.Start());

        vm.SelectedTabIndex = 1;
        await vm.ActiveTabChanged();
        // Switching back to tab 0 without calling ActiveTabChanged, then to tab 1 again, means the
        // second call finds the rules already loaded.
        vm.SelectedTabIndex = 0;
        vm.SelectedTabIndex = 1;
        await vm.ActiveTabChanged();

        // Only one rules request across two activations of tab 1 shows that the tab's data is
        // fetched only the first time.
        Assert.Single(api.Requests, r => r.Path.StartsWith($"/ParkingRules/Account/{AccountId}"));
        Assert.Equal("No parking in fire lane", Assert.Single(vm.ParkingRules).RuleDescription);
        // Deleting all rules is enabled once at least one rule is loaded.
        Assert.True(vm.CanDeleteAllRules);
    }

    // An account update saved from the account detail shows up in the account's update list.
    [Fact]
    public async Task AccountUpdate_SavedUpdateIsListedOnTheAccount()
    {
        // The update list route answers with the saved update, which the detail screen fetches
        // after the save event.
        var api = AccountApi()
            .On("POST", "/AccountUpdate", true)
            .On("GET", $"/AccountUpdate/Account/{AccountId}", new[] { new AccountUpdateListDto { AccountUpdateId = 3, AuthorizedName = "J. Smith", UpdateNote = "New gate code 1234" } });
        var factory = api.Start();
        var events = new EventAggregator();
        var detail = await OpenAccount(api, new WindowManager(), events, factory);
        // The update screen gets only the account id from the detail screen; the detail learns of
        // the save through the shared EventAggregator.
        var update = new AccountUpdateDetailViewModel(new WindowManager(), events, factory, detail.Account.AccountId);
        update.AccountUpdate.AuthorizedName = "J. Smith";
        update.AccountUpdate.UpdateNote = "New gate code 1234";

        await update.Save();
        // The detail's update list is loaded by the event handler after Save, so the test polls
        // for it.
        await FakeApi.Until(() => detail.AccountUpdates != null);

        var sent = api.Requests.Single(r => r.Method == "POST" && r.Path == "/AccountUpdate");
        Assert.Contains("\"accountId\":42", sent.Body, StringComparison.OrdinalIgnoreCase);
        // enteredBy comes from AppState.Token.User.UserId, set to 5 in the constructor.
        Assert.Contains("\"enteredBy\":5", sent.Body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("New gate code 1234", sent.Body);
        Assert.Equal("J. Smith", Assert.Single(detail.AccountUpdates).AuthorizedName);
    }

    [Fact]
    public async Task AccountUpdate_WithoutNote_IsNotSaved()
    {
        // The FakeApi has no routes, so any request the screen sent would be recorded and fail the
        // emptiness check.
        var api = new FakeApi();
        var update = new AccountUpdateDetailViewModel(new WindowManager(), new EventAggregator(), api.Start(), AccountId);
        // An authorized name alone, with no update note, is rejected before anything is sent.
        update.AccountUpdate.AuthorizedName = "J. Smith";

        await update.Save();

        Assert.Empty(api.Requests);
    }

    // The notifications list; deleting one reloads it.
    [Fact]
    public async Task AccountUpdateNotifications_ListedAndDeleted()
    {
        // A notification wraps its account update, and the list shows the update's note.
        var note = new AccountUpdateNotificationDto
        {
            AccountUpdateNotificationId = 9,
            AccountUpdate = new AccountUpdateDto { AccountUpdateId = 3, AccountId = AccountId, UpdateNote = "New gate code" }
        };
        var api = new FakeApi()
            .On("GET", "/AccountUpdateNotification", new[] { note })
            .On("DELETE", "/AccountUpdateNotification/9", true);
        // The constructor starts loading the list, so the test polls for it.
        var vm = new AccountUpdateNotificationViewModel(new EventAggregator(), new WindowManager(), _mapper, api.Start());
        await FakeApi.Until(() => vm.Notifications != null);
        Assert.Equal("New gate code", Assert.Single(vm.Notifications).AccountUpdate.UpdateNote);

        // Delete sends DELETE with the notification id in the path, here 9, and then reloads.
        await vm.Delete(vm.Notifications[0]);

        Assert.Single(api.Requests, r => r.Method == "DELETE" && r.Path == "/AccountUpdateNotification/9");
        // Two GETs: the initial load plus the reload after the delete.
        Assert.Equal(2, api.Requests.Count(r => r.Method == "GET" && r.Path == "/AccountUpdateNotification"));
    }

    // An authorized caller added from the account detail is sent and the account's callers reloaded;
    // the caller search finds callers by name.
    [Fact]
    public async Task AuthorizedCaller_AddedCallerIsShownOnTheAccount()
    {
        // POST answers the new caller id 12; the callers GET is what the detail screen fetches
        // afterwards.
        var api = AccountApi()
            .On("POST", "/AuthorizedCallers", 12)
            .On("GET", $"/AuthorizedCallers/Account/{AccountId}", new[] { new AuthorizedCallerDTO { AuthorizedCallerId = 12, AccountId = AccountId, Name = "Dana Cole" } });
        var factory = api.Start();
        var events = new EventAggregator();
        var detail = await OpenAccount(api, new WindowManager(), events, factory);
        // The caller screen gets the detail's AccountDetailModel itself, and after the save the
        // reloaded callers appear on that same object.
        var caller = new AuthorizedCallerDetailViewModel(detail.Account, new WindowManager(), events, factory);
        caller.AuthorizedCaller.Name = "Dana Cole";
        caller.AuthorizedCaller.Phone = "9375550100";

        await caller.Save();
        // The reload is triggered by the saved event and runs asynchronously, so the test polls
        // for it.
        await FakeApi.Until(() => detail.Account.AuthorizedCallers != null);

        var sent = api.Requests.Single(r => r.Method == "POST" && r.Path == "/AuthorizedCallers");
        Assert.Contains("\"accountId\":42", sent.Body, StringComparison.OrdinalIgnoreCase);
        // userId is taken from AppState, 5 here.
        Assert.Contains("\"userId\":5", sent.Body, StringComparison.OrdinalIgnoreCase);
        Assert.Equal("Dana Cole", Assert.Single(detail.Account.AuthorizedCallers).Name);
    }

    [Fact]
    public async Task AuthorizedCallersSearch_FindsCallersFromTwoLetters()
    {
        // Only the two-letter term has a route; its path carries the term itself.
        var api = new FakeApi().On("GET", "/AuthorizedCallers/Da", new[] { new AuthorizedCallerSearchModel { AccountId = AccountId, AccountName = "Oak Ridge", Name = "Dana Cole" } });
        var vm = new AuthorizedCallersSearchViewModel(new WindowManager(), new EventAggregator(), _mapper, api.Start());

        // A one-letter term sends no search.
        vm.SearchTerm = "D";
        await vm.SearchTextChanged();
        vm.SearchTerm = "Da";
        await vm.SearchTextChanged();

        // One request in total: only the two-letter term "Da" reached the server.
        Assert.Single(api.Requests);
        Assert.Equal("Oak Ridge", Assert.Single(vm.AuthorizedCallers).AccountName);
    }

    // An e-mail address added from the account detail is sent and the account's addresses reloaded;
    // the address search finds accounts by address.
    [Fact]
    public async Task EmailAddress_AddedAddressIsShownOnTheAccount()
    {
        // POST answers the new address id 21, and the account's address list is served for the
        // reload.
        var api = AccountApi()
            .On("POST", "/EmailAddresses", 21)
            .On("GET", $"/EmailAddresses/Account/{AccountId}", new[] { new EmailAddressModel { EmailAddressId = 21, AccountId = AccountId, Address = "office@oakridge.test" } });
        var factory = api.Start();
        var events = new EventAggregator();
        var detail = await OpenAccount(api, new WindowManager(), events, factory);
        // Like the caller screen, it gets the detail's own account object and fills in that
        // object's EmailAddresses on reload.
        var email = new EmailAddressViewModel(detail.Account, new WindowManager(), events, _mapper, factory);
        email.EmailAddress.Address = "office@oakridge.test";

        await email.Save();
        // The addresses are reloaded through the event, so the test polls.
        await FakeApi.Until(() => detail.Account.EmailAddresses != null);

        var sent = api.Requests.Single(r => r.Method == "POST" && r.Path == "/EmailAddresses");
        Assert.Contains("\"accountId\":42", sent.Body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("office@oakridge.test", sent.Body);
        Assert.Equal("office@oakridge.test", Assert.Single(detail.Account.EmailAddresses).Address);
    }

    [Fact]
    public async Task EmailAddress_NotAnAddress_IsNotSent()
    {
        var api = new FakeApi();
        // Only the account id is set; the address is checked before anything is sent.
        var email = new EmailAddressViewModel(new AccountDetailModel { AccountId = AccountId }, new WindowManager(), new EventAggregator(), _mapper, api.Start());
        // A value that is not an e-mail address makes Save return without a request.
        email.EmailAddress.Address = "office at oakridge";

        await email.Save();

        Assert.Empty(api.Requests);
    }

    [Fact]
    public async Task EmailAddressSearch_FindsAddressesFromThreeLetters()
    {
        // Only the three-letter term has a route; the term is the last path segment.
        var api = new FakeApi().On("GET", "/EmailAddresses/Search/off", new[] { new EmailAddressWithAccountModel { Address = "office@oakridge.test" } });
        var vm = new EmailAddressSearchViewModel(new WindowManager(), new EventAggregator(), _mapper, api.Start());

        // Two letters are not enough for this search, unlike the caller search, which starts at
        // two.
        vm.SearchTerm = "of";
        await vm.SearchTextChanged();
        vm.SearchTerm = "off";
        await vm.SearchTextChanged();

        // Only the three-letter term "off" produced a request.
        Assert.Single(api.Requests);
        Assert.Equal("office@oakridge.test", Assert.Single(vm.EmailAddresses).Address);
    }

    // Set all times of the account's rules; the account detail then reloads its rules.
    [Fact]
    public async Task SetAllTimes_SendsTheTimesAndTheAccountReloadsItsRules()
    {
        // The rules route answers the reloaded rule with Is24Hours set, matching what was just
        // sent.
        var api = AccountApi()
            .On("PUT", "/ParkingRules/SetAllTimes", true)
            .On("GET", $"/ParkingRules/Account/{AccountId}/True", new[] { new ParkingRuleModel { ParkRuleId = 1, AccountId = AccountId, Is24Hours = true } });
        var factory = api.Start();
        var events = new EventAggregator();
        var detail = await OpenAccount(api, new WindowManager(), events, factory);
        // The times screen gets only the account id; the detail screen's rules reload through the
        // shared EventAggregator.
        var times = new SetAllTimesViewModel(detail.Account.AccountId, new WindowManager(), events, factory);
        times.RuleTimes.Is24Hours = true;

        await times.Save();
        // The detail screen never opened the rules tab here, so ParkingRules being set shows the
        // reload came from the save event.
        await FakeApi.Until(() => detail.ParkingRules != null);

        var sent = api.Requests.Single(r => r.Path == "/ParkingRules/SetAllTimes");
        Assert.Equal("PUT", sent.Method);
        Assert.Contains("\"accountId\":42", sent.Body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("\"is24Hours\":true", sent.Body, StringComparison.OrdinalIgnoreCase);
        Assert.True(Assert.Single(detail.ParkingRules).Is24Hours);
    }

    [Fact]
    public async Task SetAllTimes_WithoutTimes_IsNotSent()
    {
        var api = new FakeApi();
        var times = new SetAllTimesViewModel(AccountId, new WindowManager(), new EventAggregator(), api.Start());
        // A start time alone, with no end time and not marked 24 hours, is rejected before
        // anything is sent.
        times.RuleTimes.StartTime = DateTime.Today.AddHours(22);

        await times.Save();

        Assert.Empty(api.Requests);
    }

    [Fact]
    public async Task AccountDetail_DeleteAllRules_ClearsTheRules()
    {
        // Loading the rules tab first gives the screen a rule, so deleting all rules is enabled.
        var api = AccountApi()
            .On("GET", $"/ParkingRules/Account/{AccountId}/True", new[] { new ParkingRuleModel { ParkRuleId = 1, AccountId = AccountId } })
            .On("GET", $"/AccountUpdate/Account/{AccountId}", new object[0])
            .On("PUT", $"/Accounts/{AccountId}/DeleteAllRules", true);
        // The recording manager is used so that any confirmation this command opens is answered
        // yes.
        var vm = await OpenAccount(api, new RecordingWindowManager(), new EventAggregator(), api.Start());
        vm.SelectedTabIndex = 1;
        await vm.ActiveTabChanged();

        await vm.DeleteAllRules();

        Assert.Single(api.Requests, r => r.Method == "PUT" && r.Path == $"/Accounts/{AccountId}/DeleteAllRules");
        // After the PUT succeeds the screen empties its list itself, which in turn disables the
        // delete-all command.
        Assert.Empty(vm.ParkingRules);
        Assert.False(vm.CanDeleteAllRules);
    }

    [Fact]
    public void RulesList_PdfListsEachRuleWithItsTimes()
    {
        // One 24-hour rule with notes and one timed rule from 22:00 to 06:00, which runs past
        // midnight.
        var rules = new List<ParkingRuleModel>
        {
            new() { RuleDescription = "Fire lane", Is24Hours = true, Notes = "Tow on sight" },
            new() { RuleDescription = "Visitor spaces", StartTime = DateTime.Today.AddHours(22), EndTime = DateTime.Today.AddHours(6) }
        };
        // A unique file name in the temp folder for each run.
        var path = Path.Combine(Path.GetTempPath(), $"rules-{Guid.NewGuid()}.pdf");

        new RulesListReport("Oak Ridge", rules).GeneratePdf(path);

        // PdfPig reads the PDF back, and its words are joined with spaces so each expected word
        // can be searched for in one string.
        using var pdf = PdfDocument.Open(path);
        var text = string.Join(" ", pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
        // Words are checked one by one because extraction splits on spaces: the 24-hour rule
        // yields "24" and "Hours", and 22:00 and 06:00 print as "10:00" "PM" and "06:00" "AM".
        foreach (var word in new[] { "Rules", "Oak", "Ridge", "Fire", "lane", "24", "Hours", "Tow", "sight", "Visitor", "10:00", "PM", "06:00", "AM" })
        {
            Assert.Contains(word, text);
        }
    }
}
