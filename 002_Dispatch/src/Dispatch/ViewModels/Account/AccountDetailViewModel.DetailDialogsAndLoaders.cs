//Ignore Spelling: Slack

using Dispatch.ViewModels.OnHold;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.AccountUpdate;
using Common.DTOs.Document;
using Common.DTOs.OnHold;
using Common.DTOs.Visitor;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.Static;
using Dispatch.ViewModels.Document;
using Dispatch.Models.Document;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MailKit;
using MaterialDesignThemes.Wpf;
using PackIconKind = MaterialDesignThemes.Wpf.PackIconKind;

namespace Dispatch.ViewModels.Account;

public partial class AccountDetailViewModel
{
    #region Public Methods

    /// <summary>
    /// Opens the note dialog, which receives only the note's id, owned by this view's window so it
    /// stays on top of it and centres over it.
    /// </summary>
    public async Task ShowNoteDetail(AccountNoteModel note)
    {
        var dlg = new AccountNoteViewModel(note.Id, _windowManager, _eventAggregator, _httpClientFactory);

        await _windowManager.ShowDialogAsync(dlg, null, SetOwnerToThis());
    }

    /// <summary>Passed to the on-hold detail (nothing sets it in the source).</summary>
    public bool ReadOnly { get; set; }

    public async Task ShowOnHoldDetail(OnHoldDto onHold)
    {
        // The on-hold dialog gets the whole DTO and the current Account, unlike the other detail
        // dialogs, which get only an id.
        var dlg = new OnHoldViewModel(onHold, Account, _windowManager, _mapper, _eventAggregator, _httpClientFactory);

        var result = await _windowManager.ShowDialogAsync(dlg, null, SetOwnerToThis());

        // Only an explicit true result leads to the Slack prompt; false or null (closed without a
        // choice) ends here.
        if (result is true)
        {
            await PostOnHoldRemovalToSlack(onHold);
        }
    }

    /// <summary>
    /// Opens the rule dialog from the rule's id, owned by this view's window.
    /// </summary>
    public async Task ShowRuleDetail(ParkingRuleModel parkingRule)
    {
        var dlg = new ParkingRuleViewModel(parkingRule.ParkRuleId, _windowManager, _eventAggregator, _httpClientFactory);

        await _windowManager.ShowDialogAsync(dlg, null, SetOwnerToThis());
    }

    /// <summary>
    /// Opens the warning dialog from the warning's id.
    /// </summary>
    public async Task ShowWarningDetail(AccountWarningDto warning)
    {
        var dlg = new AccountWarningDetailViewModel(warning.AccountWarningId, _windowManager, _eventAggregator,
            _httpClientFactory);

        await _windowManager.ShowDialogAsync(dlg, null, SetOwnerToThis());

        // Runs whatever the dialog returned, since the warning may have been changed or removed
        // and the add button and warning box depend on the warnings.
        ConfigureButtons();
    }

    /// <summary>
    /// Posts every voided sticker not yet sent to Slack in one general-channel message, marks them
    /// as posted, then reloads the list. Nothing is posted when there are no unposted stickers or
    /// no default values for the account's location.
    /// </summary>
    public async Task SlackVoidedStickers()
    {
        // The query stays deferred, so Any, Count, the loop and the id list each re-read
        // VoidedStickers.
        var stickers = VoidedStickers.Where (s => !s.PostedToSlack);

        if (!stickers.Any())
        {
            NotificationHandler.ShowNotification("Not Slacked", "There are no unposted stickers.",
                NotificationType.Error, "AccountDetailNotificationArea", -1);
            return;
        }

        // Example: stickers A1 and B2 give "Prop: The following stickers are void: A1, B2," before
        // the trim below; one sticker uses "sticker is".
        var message = $"{Account.PropertyName}: The following {(stickers.Count() == 1 ? "sticker is" : "stickers are")} void:";
        foreach (var sticker in stickers)
        {
            message += $" {sticker.StickerNumber},";
        }

        // Drops the trailing comma left by the loop. The list is never empty here, so there is
        // always a comma to remove.
        message = message[..^1];

        var defValues = AppState.GetDefaultValues(Account.LocationId);
        if (defValues == null)
            return;

        var client = new SlackClient(defValues.SlackToken);
        var channel = defValues.SlackGeneralChannel;

        var result = await client.PostMessageAsync(channel, message);

        // Item1 of the returned tuple is treated as the success flag; on failure a warning is
        // shown and nothing is marked or reloaded.
        if (result.Item1)
        {
            try
            {
                await _voidedStickerRepository.SetSlackStatus(stickers.Select(s => s.Id).ToList(), true);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Update Slack Status", e.Message,
                    NotificationType.Error, "AccountDetailNotificationArea", -1);
            }

            // Reloads even when updating the posted flag failed, so the list shows what the
            // repository holds.
            await GetVoidedStickers();

            return;
        }

        NotificationHandler.ShowNotification("Not Slacked", "Unable to send to Slack.",
            NotificationType.Warning, "AccountDetailNotificationArea", -1);
    }

    public void HoldEndDialogCancel()
    {
        HoldEndDialogIsOpen = false;
    }

    public void HoldEndDialogSave()
    {
        // Combines the separate date and time pickers into one value on the account; Cancel only
        // closes the dialog and keeps the old value.
        HoldEndDialogIsOpen = false;
        Account.OnHoldEndDate = TimeHelper.DateTimeFromDateAndTime(HoldEndDate, HoldEndTime);
        // Raised by hand so bindings re-read the remove-hold button visibility after the hold date
        // changes.
        NotifyOfPropertyChange(() => RemoveHoldBtnVisisble);
    }

    public void HoldStartDialogCancel()
    {
        HoldStartDialogIsOpen = false;
    }

    public void HoldStartDialogSave()
    {
        HoldStartDialogIsOpen = false;
        // Same as the end-date save, but for the hold start.
        Account.OnHoldStartDate = TimeHelper.DateTimeFromDateAndTime(HoldStartDate, HoldStartTime);
        NotifyOfPropertyChange(() => RemoveHoldBtnVisisble);
    }

    public void StartTimeDialogCancel()
    {
        StartTimeDialogIsOpen = false;
    }

    public void StartTimeDialogSave()
    {
        StartTimeDialogIsOpen = false;
        // With no time picked, the count start falls back to 06:00 today.
        Account.TowsCountStartTime = StartTime ?? DateTime.Today.AddHours(6);
    }

    public void UsePassOnlyUnchecked()
    {
        // Turning off pass-only also clears both color options.
        Account.EsPassColorMatters = false;
        Account.EsPassMultipleColors = false;
    }

    public async Task ViewDocuments()
    {
        await SearchClick();
    }

    public async Task ViewPictures()
    {
        await ImagesClick();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Shows the AppException message under an "Error Loading ..." title in the account detail
    /// notification area; the loaders below use it so a failed load leaves the previous value in
    /// place.
    /// </summary>
    private static void ShowExceptionNotification(string entity, AppException appException)
    {
        NotificationHandler.ShowNotification("Error Loading " + entity, appException.Message,
            NotificationType.Error, "AccountDetailNotificationArea", -1);
    }

    /// <summary>
    /// Builds one block per account from its earliest-starting hold, each followed by a blank line.
    /// Accounts with no holds are skipped. A null start sorts first, since nullable ordering puts
    /// null before any date.
    /// </summary>
    private string BuildAccountsOnHoldString(List<AccountOnHoldDto> accountsOnHold)
    {
        var sb = new StringBuilder();

        foreach (var account in accountsOnHold.ToList())
        {
            var onHold = account.OnHolds.OrderBy(o => o.StartDate).FirstOrDefault();
            if (onHold == null) continue;

            // The start is left out when it is null or has already begun, so only future holds
            // show "FROM". Example: a hold from 07/04 18:30 with no end gives "Prop FROM 07/04
            // 18:30 UFN".
            var start = onHold.StartDate == null || onHold.StartDate <= DateTime.Now ? string.Empty : $"FROM {onHold.StartDate.Value:MM/dd HH:mm}";
            var end = onHold.EndDate == null ? "UFN" : $"UNTIL {onHold.EndDate:MM/dd h:mm tt}";

            sb.Append($"{account.PropertyName} {start} {end}\n\n");
        }

        return sb.ToString();
    }

    private async Task CheckOnHoldChange()
    {
        // Compares against the hold dates saved earlier in _oldOnHoldStartDate and
        // _oldOnHoldEndDate. When nothing changed, neither the prompt nor the refresh happens.
        if (_oldOnHoldStartDate == Account.OnHoldStartDate && _oldOnHoldEndDate == Account.OnHoldEndDate)
        {
            return;
        }

        var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel(
            "Post on hold changes to Slack?",
            "Yes",
            "No"));

        if (result == true)
        {
            await PostOnholdToSlack();
        }

        // The refresh goes out whether or not the user chose to post to Slack.
        await HubSendRefresh();
    }

    /// <summary>
    /// After a warning changed: the buttons and box that depend on the warnings.
    /// </summary>
    private void ConfigureButtons()
    {
        NotifyOfPropertyChange(() => CanAddAccountWarning);
        NotifyOfPropertyChange(() => WarningBoxVisible);
    }

    private async Task<bool> ConfirmSetInactive()
    {
        var messageBox = new ConfirmationDialogViewModel("Are you sure you want to set this account to inactive?",
           "Yes", "No");
        // Shown without owner settings. Any result other than true, including closing the dialog,
        // counts as "No".
        var result = await _windowManager.ShowDialogAsync(messageBox);
        return result is true;
    }

    private StickerCreateUpdateModel CreateNewSticker(string newStickerText)
    {
        // New entries are void and unposted, so SlackVoidedStickers picks them up. The account id
        // is stored in PropertyId.
        return new StickerCreateUpdateModel
        {
            EnteredById = AppState.CurrentUser.UserId,
            IsVoid = true,
            PostedToSlack = false,
            PropertyId = Account.AccountId,
            StickerNumber = newStickerText,
            DateEntered = DateTime.Now
        };
    }

    /// <summary>
    /// Being async void, callers cannot await it, so Account is only set once the fetch completes.
    /// The holds are loaded after the account because GetOnholds reads Account.AccountId.
    /// </summary>
    private async void GetAccount(int id)
    {
        try
        {
            // Replaces the whole Account, so holds and other lists stored on it must be loaded
            // again afterwards.
            Account = await _accountRepository.Get(id);

            await GetOnholds();
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Error Loading Account", e.Message, NotificationType.Error);
        }
    }

    private async Task GetAccountNotes()
    {
        try
        {
            var notes = await _accountNoteRepository.GetByAccount(Account.AccountId);
            // A new collection is assigned instead of filling the old one, so the property change
            // replaces the bound list.
            AccountNotes = new(notes);
        }
        catch (AppException e)
        {
            // Unlike most loaders, this shows its own notification without the account detail
            // notification area.
            NotificationHandler.ShowNotification("Error Loading Account Notes", e.Message, NotificationType.Error);
        }
    }

    private async Task GetAccountUpdates()
    {
        try
        {
            var updates = await _accountUpdateRepository.GetByAccount(Account.AccountId);
            // Same replace-the-collection pattern as the notes; errors go through
            // ShowExceptionNotification.
            AccountUpdates = new(updates);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("Account Updates", appException);
        }
    }

    /// <summary>
    /// Takes the account id as a parameter instead of reading Account, so it can run before Account
    /// is set.
    /// </summary>
    private async Task GetAccountWarnings(int accountId)
    {
        try
        {
            var warnings = await _accountWarningRepository.GetByAccount(accountId);
            Warnings = new(warnings);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("Account Warnings", appException);
        }
    }

    private async Task GetAuthorizedCallers()
    {
        try
        {
            // Stored directly on Account instead of in a separate collection property.
            Account.AuthorizedCallers = await _authorizedCallerRepository.GetByAccount(Account.AccountId);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("Authorized Callers", appException);
        }
    }

    private async Task GetBannedVehicles()
    {
        try
        {
            var bannedVehicles = await _banVehicleRepository.GetByAccount(Account.AccountId);
            BannedVehicles = new(bannedVehicles);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("Banned Vehicles", appException);
        }
    }

    /// <summary>
    /// Returns the description typed for the file, or null when the dialog is not confirmed;
    /// ProcessFiles treats null as cancelling the upload. Only the file name, not the full path, is
    /// shown.
    /// </summary>
    private async Task<string> GetDecriptionFromUser(string fileName)
    {
        var dialog = new DocumentDescriptionViewModel(Path.GetFileName(fileName));

        var result = await _windowManager.ShowDialogAsync(dialog, null, null);

        return result is true ? dialog.Description : null;
    }

    private async Task GetELocates()
    {
        try
        {
            // Stored on Account like the callers and email addresses.
            Account.ELocates = await _eLocateRepository.GetByAccount(Account.AccountId);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("eRelocator Addresses", appException);
        }
    }

    private async Task GetEmailAddresses()
    {
        try
        {
            Account.EmailAddresses = await _emailAddressRepository.GetByAccount(Account.AccountId);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("Email Addresses", appException);
        }
    }

    private void GetLocations()
    {
        // Copies the application's location list into a new bindable collection; no fetch is
        // involved.
        Locations = new(AppState.Locations);
    }

    private async Task GetOnholds()
    {
        try
        {
            // Stored on Account.OnHolds, which PostOnHoldRemovalToSlack later reads.
            Account.OnHolds = await _onHoldRepository.GetByAccount(Account.AccountId);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("On Holds", appException);
        }
    }

    private async Task GetParkingRules()
    {
        try
        {
            var rules = await _parkingRuleRepository.GetByAccount(Account.AccountId);
            ParkingRules = new(rules);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("Rules", appException);
        }
    }

    private async Task GetRestrictedResidents()
    {
        try
        {
            var restrictedResidents = await _restrictedResidentRepository.GetByAccount(Account.AccountId);
            RestrictedResidents = new(restrictedResidents);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("Restricted Residents", appException);
        }
    }

    /// <summary>
    /// The secondary path is used only when it is configured and that account's document folder
    /// already exists there. Example: with a secondary root set but no Accounts\Documents\42 folder
    /// under it, account 42 gets the primary StoragePath.
    /// </summary>
    private string GetStoragePath(int accountId)
    {
        if (string.IsNullOrWhiteSpace(AppState.Paths.SecondaryStoragePath))
        {
            return AppState.Paths.StoragePath;
        }

        if (Directory.Exists($"{AppState.Paths.SecondaryStoragePath}\\Accounts\\Documents\\{accountId}"))
        {
            return AppState.Paths.SecondaryStoragePath;
        }

        return AppState.Paths.StoragePath;
    }

    private async Task GetVisitorAddresses()
    {
        try
        {
            var vAddresses = await _visitorCallRepository.GetAddresses(Account.AccountId);
            VisitorAddresses = new(vAddresses);
        }
        catch (AppException appException)
        {
            ShowExceptionNotification("Visitor Addresses", appException);
        }
    }

    private async Task GetVoidedStickers()
    {
        // The search text is cleared before reloading, so BindStickers runs on the new list
        // without a leftover filter.
        SearchTerm = string.Empty;

        try
        {
            _stickers = await _accountRepository.GetVoidedStickers(Account.AccountId);
            BindStickers();
        }
        catch (AppException e)
        {
            ShowExceptionNotification("Voided Stickers", e);
        }
    }

    private async Task HubSendRefresh()
    {
        // Sends a refresh for this account's location only, on a background thread.
        await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
        {
            Entity = Entity.Account,
            Action = ActionType.Refresh,
            Locations = new List<int> { Account.LocationId }
        });
    }

    /// <summary>
    /// Fills the location, period-length and day-of-week lists used by the view.
    /// </summary>
    private void Initialize()
    {
        GetLocations();
        LoadPeriodLengths();
        InitializeDaysOfWeek();
    }

    private void InitializeDaysOfWeek()
    {
        // Enum.GetNames returns DayOfWeek names in value order, Sunday first, so the counter
        // matches each day's enum value (Sunday = 0 through Saturday = 6).
        int i = 0;
        foreach (string dow in Enum.GetNames(typeof(DayOfWeek)))
        {
            // Adds to the existing collection without clearing it, so a second call would add a
            // second set of days.
            DaysOfWeek.Add(new BindableDayOfWeek
            {
                Name = dow,
                Value = i++
            });
        }
    }

    private void LoadPeriodLengths()
    {
        // Creates a fresh list on each call. Values start at 1 because of the pre-increment, so
        // the first name gets 1, the next 2, and so on.
        PeriodLengths = new();
        int i = 0;
        foreach (string item in Enum.GetNames(typeof(VisitorPeriodLength)))
        {
            PeriodLengths.Add(new PeriodLengthItem
            {
                Name = item,
                Value = ++i
            });
        }
    }

    /// <summary>
    /// Posts to the general channel, e.g. "Prop: Sticker 'A1' IS NO LONGER VOID.". The Slack result
    /// is not checked, and nothing is sent without default values for the location.
    /// </summary>
    private async Task PostDeleteVoidedToSlack(string propertyName, string stickerNumber)
    {
        var message = propertyName + ": Sticker '" + stickerNumber +
            "' IS NO LONGER VOID.";

        var defValues = AppState.GetDefaultValues(Account.LocationId);
        if (defValues == null)
            return;

        var client = new SlackClient(defValues.SlackToken);
        var channel = defValues.SlackGeneralChannel;

        await client.PostMessageAsync(channel, message);
    }

    /// <summary>
    /// Asks first, then posts what the account's holds look like now that one was removed, to the
    /// on-hold channel.
    /// </summary>
    private async Task PostOnHoldRemovalToSlack(OnHoldDto onHold)
    {
        var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel(
            "Post on hold change to Slack?",
            "Yes",
            "No"));

        // Only an explicit "No" stops here; a null result goes on to post.
        if (result == false)
        {
            return;
        }

        string message;

        if (Account.OnHolds == null || Account.OnHolds.Count == 0)
        {
            message = Account.PropertyName + " IS NO LONGER ON HOLD  <!channel>";
        }
        else
        {
            // Takes the first hold in Account.OnHolds in its stored order.
            var newCurrentOnHold = Account.OnHolds.First();
            // A hold that has started or has no start is reported as the current hold, e.g. "Prop
            // ON HOLD UNTIL Fri 07/05 @ 6:00 PM <!channel>". A future start reports the account as
            // off hold along with the next one.
            if (newCurrentOnHold.StartDate == null || newCurrentOnHold.StartDate <= DateTime.Now)
            {
                message = Account.PropertyName + " ON HOLD " + (newCurrentOnHold.EndDate == null
                              ? "UFN"
                              : "UNTIL " + newCurrentOnHold.EndDate.GetValueOrDefault().ToString("ddd MM/dd @ h:mm tt")) +
                          " <!channel>";
            }
            else
            {
                message = $"{Account.PropertyName} IS NO LONGER ON HOLD. NEXT HOLD FOR PROPERTY IS: " +
                          $"{newCurrentOnHold.StartDate.Value:ddd MM/dd @ h:mm tt} " +
                          $"{(newCurrentOnHold.EndDate == null ? "UFN" : "UNTIL " + newCurrentOnHold.EndDate.GetValueOrDefault().ToString("ddd MM/dd @ h:mm tt"))}" +
                          "<!channel>";
            }
        }

        var defValues = AppState.GetDefaultValues(Account.LocationId);
        if (defValues == null)
            return;

        var client = new SlackClient(defValues.SlackToken);
        var channel = defValues.SlackOnHoldChannel;

        await client.PostMessageAsync(channel, message);
    }

    /// <summary>
    /// Posts the account's own hold start and end dates to the on-hold channel. CheckOnHoldChange
    /// calls it after the dates change.
    /// </summary>
    private async Task PostOnholdToSlack()
    {
        string message;

        if (Account.OnHoldStartDate == null &&
            Account.OnHoldEndDate == null)
        {
            message = Account.PropertyName + " IS NO LONGER ON HOLD  <!channel>";
        }
        else
        {
            // The start appears only when its date is after today; a null start becomes
            // DateTime.MinValue through GetValueOrDefault and is left out.
            var startDate = Account.OnHoldStartDate.GetValueOrDefault().Date > DateTime.Today.Date
                ? Account.OnHoldStartDate.Value.ToString("ddd MM/dd @ h:mm tt") + " "
                : string.Empty;

            var endDate = Account.OnHoldEndDate == null
                ? "UFN"
                : " UNTIL " + Account.OnHoldEndDate.GetValueOrDefault().ToString("ddd MM/dd @ h:mm tt");

            // Example: a start tomorrow and an end give "Prop - ON HOLD Sat 07/06 @ 6:00 PM  UNTIL
            // Sun 07/07 @ 8:00 AM <!channel>".
            message = Account.PropertyName +
                      " - ON HOLD " + startDate + endDate + " " +
                      "<!channel>";
        }



        var defValues = AppState.GetDefaultValues(Account.LocationId);
        if (defValues == null)
            return;

        var client = new SlackClient(defValues.SlackToken);
        var channel = defValues.SlackOnHoldChannel;

        await client.PostMessageAsync(channel, message);
    }

    private async Task ProcessFiles(string[] files)
    {
        // Moves each dropped file into the account's document folder under a new GUID name, then
        // records it with the description the user entered.
        var storagePath = GetStoragePath(Account.AccountId);

        var documentPath = $@"{storagePath}" + @"\Accounts\Documents";
        // Gives <storage>\Accounts\Documents\<accountId>.
        var directoryPath = @"" + documentPath + "\\" + Account.AccountId + @"";

        try
        {
            // CreateDirectory does nothing if the folder already exists, so it is safe to call on
            // each upload; a failure becomes an AppException.
            System.IO.Directory.CreateDirectory(directoryPath);
        }
        catch (Exception e)
        {
            throw new AppException("Unable to create directory: " + directoryPath + ". Error: " +
                                   e.Message);
        }

        foreach (string file in files)
        {
            string fileName;

            // Cancelling a description ends the whole loop. Files already handled stay moved and
            // saved, and the rest are left where they were.
            String? description = await GetDecriptionFromUser(file);
            if (description == null)
            {
                return;
            }

            try
            {
                string extension = Path.GetExtension(file);
                var uuid = System.Guid.NewGuid();
                // The GUID name keeps the original extension, so the stored name cannot clash with
                // an earlier upload.
                fileName = $"{uuid}{extension}";

                string destFile = Path.Combine(directoryPath, fileName);
                // File.Move removes the file from its source location.
                File.Move(file, destFile);
            }
            catch (Exception e)
            {
                // The failure is written to the system log before throwing, and the throw stops
                // any remaining files.
                await new SystemLogModel
                {
                    EnteredDate = DateTime.Now,
                    LogLevel = "Error",
                    LogMessage = e.Message
                }.SaveToDatabase();

                throw new AppException("Unable to move file: " + file + ". Error: " + e.Message);
            }

            try
            {
                // Only the generated file name goes into SaveDirectory; the folder is rebuilt from
                // the storage path and account id.
                var document = new DocumentModel
                {
                    Description = description,
                    LocationId = Account.LocationId,
                    PrimaryKey = Account.AccountId,
                    SavedBy = AppState.CurrentUser!.UserId,
                    SavedDateTime = DateTime.Now,
                    SaveDirectory = fileName,
                    TableId = 1
                };

                var response = await _documentRepository.Create(document);
                // Any result of -1 or more counts as saved; a lower value gets an error pointing
                // to the log.
                if (response > -1)
                {
                    NotificationHandler.ShowNotification("Saved", "Document saved successfully.",
                        NotificationType.Success, null, 5000);
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Save Document", "See log for details.",
                        NotificationType.Error);
                }
            }
            catch (AppException appException)
            {
                NotificationHandler.ShowNotification("Unable to Save Document", appException.Message,
                    NotificationType.Error);
            }
        }
    }

    private async Task<bool> SetAccountInactive()
    {
        try
        {
            // The flag is set on the in-memory account before the update and is left set when the
            // update fails.
            Account.Inactive = true;
            var success = await _accountRepository.Update(Account);

            if (success)
            {
                // The refresh event carries no location list, unlike the ClientEvent sent by
                // HubSendRefresh.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Action = ActionType.Refresh,
                    Entity = Entity.Account
                });
                return true;
            }

            NotificationHandler.ShowNotification("Unable to Mark Account as Inactive", "See log for details.",
                NotificationType.Error, "AccountDetailNotificationArea", -1);
            return false;
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Mark Account as Inactive", e.Message,
                NotificationType.Error, "AccountDetailNotificationArea", -1);
            return false;
        }
    }

    /// <summary>
    /// A null icon hides the documents badge; true shows a PDF icon.
    /// </summary>
    private void SetBadgeIcon(bool value)
    {
        DocsButtonBadgeIcon = value == false
            ? null
            : new PackIcon { Kind = PackIconKind.FilePdfBoxOutline };
    }

    private dynamic SetOwnerToThis()
    {
        // Caliburn's window manager copies each property of this settings object onto the dialog
        // window, so Owner ties the dialog to this view's window. If the view is not a Window,
        // Owner is null.
        dynamic settings = new ExpandoObject();
        settings!.Owner = GetView() as System.Windows.Window;

        return settings;
    }

    /// <summary>
    /// Exact, case-sensitive match against the stickers currently in VoidedStickers.
    /// </summary>
    private bool StickerExists(string newStickerText)
    {
        return VoidedStickers.Where(v => v.StickerNumber == newStickerText).Any();
    }

    #endregion
}
