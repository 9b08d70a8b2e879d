/*
 * Holds the loading, rate, document, invoice and checklist helpers of the tow detail screen, all
 * working on the shared Tow model and on the repositories that Initialize builds from the injected
 * factory and mapper. GetTow loads a tow, keeps its starting status, fills the reason and address
 * text and then loads its notes; HandleAsync reloads those notes on a TowNote Refresh event.
 * SetRates takes the tow fee and storage rate either from the account's custom rates or from the
 * location defaults, by vehicle weight, and then recomputes the dependent fees. CreateInvoicePdf
 * renders an invoice to PDF, which is either opened or attached to an email that SendInvoice
 * publishes as a SendEmail event. CreateChecklistItem records follow-up tasks and announces them
 * with an AppEvent and a ClientEvent.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Document;
using Dispatch.Models.Reminder;
using Dispatch.Models.TowNote;
using Dispatch.Reports.Tow;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.Document;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.TowNote;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using TowStatus = Common.Classes.TowStatus;

namespace Dispatch.ViewModels.Tow;

/// <summary>
/// The members the other pieces of TowDetailViewModel call (or its view names) and that no file of the first
/// commit writes.
/// </summary>
public partial class TowDetailViewModel
{
	#region Fields

	/// <summary>
	/// Static, so one instance is shared by every tow detail screen in the process;
	/// PasteReleaseInfo reads from it.
	/// </summary>
	private static readonly ReleaseInfoModel ReleaseInfo = new();

	private bool _reportedDateTimeDialogIsOpen;
	private DateTime _reportedTime;
	private bool _revertButtonTextVisible;
	private string _screenTitle;
	private ELocateModel _selectedAddress;
	private VehicleBuyerNameModel _selectedBuyer;
	private ParkingRuleModel _selectedRule;
	private BindableCollection<EnumItem> _statuses;
	private string _storageString;
	private bool _supressWarningVisible;
	private bool _surrenderedVisible;
	private TowDetailModel _tow;
	private DateTime _towedDate;
	private bool _towedDateTimeDialogIsOpen;
	private DateTime _towedTime;
	private BindableCollection<TowNoteModel> _towNotes;
	private ParkingRuleModel _towReasonListBoxSelectedItem;
	private BindableCollection<ParkingRuleModel> _towReasons;
	private string _towReasonWatermark;
	private BindableCollection<string> _towTypes;
	private bool _vinDialogIsOpen;
	private bool _vinErrorVisible;
	private bool _vinResultPanelVisible;
	private bool _voidedTowIdVisible;
	private bool _voidReleaseVisible;
	private string _warningText;
	private object _yearColor;
	private string _yearFromVin;

	#endregion

	#region Actions

	public async Task AddDoNotTow()
	{
		if (Tow is null) return;

		await _windowManager.ShowDialogAsync(new AddToDoNotTowViewModel(Tow, _httpClientFactory), null, SetOwnerToThis());
	}

	public async Task AddNote()
	{
		if (Tow is null) return;

		await _windowManager.ShowDialogAsync(new TowNoteViewModel(Tow, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
	}

	public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
	{
		// The only check is on entity and action, not on which tow changed, so any TowNote Refresh
		// reloads the notes of this screen's tow.
		if (message.Entity == Entity.TowNote && message.Action == ActionType.Refresh && Tow is not null)
		{
			await GetTowNotes(Tow.TowId);
		}
	}

	public void PasteReleaseInfo()
	{
		// Overwrites the release, payment and released-time fields with the shared values. One Tow
		// notification then refreshes the bindings to these nested properties.
		Tow.ReleasedToAddress1 = ReleaseInfo.ReleasedToAddress1;
		Tow.ReleasedToAddress2 = ReleaseInfo.ReleasedToAddress2;
		Tow.ReleasedToCity = ReleaseInfo.ReleasedToCity;
		Tow.ReleasedToFirstName = ReleaseInfo.ReleasedToFirstName;
		Tow.ReleasedToLastName = ReleaseInfo.ReleasedToLastName;
		Tow.ReleasedToDlnumber = ReleaseInfo.ReleasedToDlnumber;
		Tow.ReleasedToState = ReleaseInfo.ReleasedToState;
		Tow.ReleasedToZip = ReleaseInfo.ReleasedToZip;
		Tow.ReleasedDateTime = ReleaseInfo.ReleasedDateTime;
		Tow.PayMethod = ReleaseInfo.PaymentMethod;
		Tow.PayNumber = ReleaseInfo.PayNumber;
		Tow.PayExpirationDate = ReleaseInfo.PayExpirationDate;
		NotifyOfPropertyChange(nameof(Tow));
	}

	public void PrintInvoice()
	{
		// The PDF goes to the temp folder without payment details and is opened. If generation
		// fails, CreateInvoicePdf has already shown the error and returns null, so nothing opens.
		CreateInvoicePdf(Tow, false, false)?.OpenPdf();
	}

	public async Task ShowProcessingHistory()
	{
		if (Tow is null) return;

		await ProcessingHistoryDetail(null);
	}

	public async Task UnpostTow()
	{
		try
		{
			// The posted time and shift are cleared locally only after the server reports success.
			// A false result and an AppException give different messages.
			if (await _towRepository.UnpostTow(Tow.TowId))
			{
				Tow.PostedDateTime = null;
				Tow.PostedShift = null;
				NotifyOfPropertyChange(nameof(Tow));
				NotificationHandler.ShowNotification("Unposted", "Tow successfully unposted", NotificationType.Success, null, 5000);
			}
			else
			{
				NotificationHandler.ShowNotification("Unable to Unpost Tow", "See log for details.", NotificationType.Error, "TowDetailNotificationArea");
			}
		}
		catch (AppException ex)
		{
			NotificationHandler.ShowNotification("Unable to Unpost Tow", ex.Message, NotificationType.Error, "TowDetailNotificationArea");
		}
	}

	#endregion

	#region Methods

	private void Initialize()
	{
		// The repositories are built here, two of them also with the mapper; until this runs they
		// are null.
		_accountRepository = new AccountRepository(_mapper, _httpClientFactory);
		_changeLogRepository = new ChangeLogRepository(_httpClientFactory);
		_checklistRepository = new ChecklistRepository(_httpClientFactory);
		_deletedRecordRepository = new DeletedRecordRepository(_httpClientFactory);
		_documentRepository = new DocumentRepository(_httpClientFactory);
		_eLocateRepository = new ELocateRepository(_httpClientFactory);
		_emailAddressRepository = new EmailAddressRepository(_mapper, _httpClientFactory);
		_emailLogRepository = new EmailLogRepository(_httpClientFactory);
		_locationRepository = new LocationRepository(_httpClientFactory);
		_parkingRuleRepository = new ParkingRuleRepository(_httpClientFactory);
		_policeDepartmentRepository = new PoliceDepartmentRepository(_httpClientFactory);
		_towNoteRepository = new TowNoteRepository(_httpClientFactory);
		_towRepository = new TowRepository(_httpClientFactory);
		_towYardRepository = new TowYardRepository(_httpClientFactory);
		_userRepository = new UserRepository(_httpClientFactory);
		_vehicleProcessingRepository = new VehicleProcessingRepository(_httpClientFactory);

		CallPatrol = new List<string> { "CALL", "PATROL" };
		// Reuses the location list cached in AppState instead of fetching it again.
		Locations = AppState.Locations;
	}

	private async Task GetTow(int id)
	{
		try
		{
			// On failure Tow keeps its previous value and nothing further is loaded.
			Tow = await _towRepository.Get(id);
		}
		catch (AppException ex)
		{
			NotificationHandler.ShowNotification("Unable to Load Tow", ex.Message, NotificationType.Error, "TowDetailNotificationArea");
			return;
		}

		if (Tow is null) return;

		// Keeps the status as loaded; later edits to Tow.Status do not change it.
		_startingTowStatus = (TowStatus)Tow.Status;
		ReasonText = Tow.ReasonForTow;
		AddressText = Tow.ELocator?.Address;
		SetStorageString();

		// Notes load after the tow. A failure there only warns, and the tow stays shown.
		await GetTowNotes(id);
	}

	private async Task GetTowNotes(int towId)
	{
		try
		{
			// A null response counts as no notes.
			TowNotes = new BindableCollection<TowNoteModel>(await _towNoteRepository.GetByTow(towId) ?? new List<TowNoteModel>());
		}
		catch (AppException ex)
		{
			NotificationHandler.ShowNotification("Unable to Load Tow Notes", ex.Message, NotificationType.Warning, "TowDetailNotificationArea");
		}
	}

	private async Task<TowDetailModel> InitializeNewTow()
	{
		// The next invoice number is fetched before the model is built; the signed-in user is
		// recorded as the one who entered the tow.
		return new TowDetailModel
		{
			EnteredByNavigation = AppState.CurrentUser,
			IccInvoiceNumber = await GetNextInvoiceNumber(),
			TowedDateTime = TimeHelper.RoundUp(DateTime.Now, 5)
		};
	}

	private void SetLocation()
	{
		// Falls back to 0 when no user is signed in.
		Tow.LocationId = AppState.CurrentUser?.LocationId ?? 0;
	}

	private async Task<string> GetNextCommercialNumber()
	{
		var nextInvoice = string.Empty;
		try
		{
			// Uses the tow's location when it is set and non-zero, and otherwise the location of
			// the user in the token. A new tow with LocationId 0 therefore asks for the user's
			// location.
			nextInvoice = await _towRepository.GetNextCommercialInvoiceNumber((Tow?.LocationId ?? 0) != 0 ? Tow?.LocationId ?? 0 : AppState.Token.User.LocationId);
		}
		catch (AppException ae)
		{
			NotificationHandler.ShowNotification("Unable to get next commercial invoice number. Please enter it manually.", ae.Message, NotificationType.Information);
		}
		// An empty string on failure leaves the number for the user to type in.
		return nextInvoice;
	}

	private void SetRates()
	{
		var defValues = AppState.GetDefaultValues(Tow.LocationId);
		// A tow without a vehicle weight is priced as weight 1. The fee switch treats any weight
		// other than 2 or 3 as light, while the storage rate uses the light rate only for weight
		// 1.
		var weight = Tow.VehicleWeight?.VehicleWeightId ?? 1;

		if (Tow.Account.UseCustomRates)
		{
			Tow.TowFee = weight switch { 3 => Tow.Account.CustomHeavyTowFee, 2 => Tow.Account.CustomMediumTowFee, _ => Tow.Account.CustomTowFee };
			Tow.StorageRate = weight == 1 ? Tow.Account.CustomStorageRate : Tow.Account.CustomMediumHeavyStorageRate;
		}
		else
		{
			// If the location has no default values, the fee and storage rate become null.
			Tow.TowFee = weight switch { 3 => defValues?.HeavyDutyTowFee, 2 => defValues?.MediumDutyTowFee, _ => defValues?.LightDutyTowFee };
			Tow.StorageRate = weight == 1 ? defValues?.LightStorageRate : defValues?.MediumHeavyStorageRate;
		}

		// NoInvoiceFee false or null both take the default invoice fee; when it is true, the
		// existing InvoiceFee is kept.
		if (Tow.NoInvoiceFee != true)
		{
			Tow.InvoiceFee = defValues?.InvoiceFee;
		}

		// The oxcart fee, the fee totals and the storage text are recomputed after the base rates
		// are set. A single Tow notification then refreshes every binding.
		SetOxcartFee(Tow.Account);
		SetTowFees();
		SetStorageString();
		NotifyOfPropertyChange(nameof(Tow));
	}

	private async Task SetAddress()
	{
		try
		{
			// Only the account's stored address is fetched; when it returns null, the tow's
			// address stays unchanged.
			var eLocate = await _accountRepository.GetOnlyELocate(Tow.Account.AccountId);
			if (eLocate is null) return;

			Tow.ELocator = eLocate;
			AddressText = eLocate.Address;
			NotifyOfPropertyChange(nameof(Tow));
		}
		catch (AppException ex)
		{
			NotificationHandler.ShowNotification("Unable to Load Address", ex.Message, NotificationType.Warning, "TowDetailNotificationArea");
		}
	}

	private async Task AddElocateAddress()
	{
		// The new address record is built from the typed AddressText and tied to the tow's account
		// and location.
		var eLocate = new ELocateModel
		{
			AccountId = Tow.Account.AccountId,
			Address = AddressText,
			LocationId = Tow.LocationId
		};

		try
		{
			var id = await _eLocateRepository.Create(eLocate);
			// The tow is linked to the record only when the server returns a positive id;
			// otherwise Tow.ELocator is left as it was.
			if (id > 0)
			{
				eLocate.ELocatorId = id;
				Tow.ELocator = eLocate;
			}
		}
		catch (AppException ex)
		{
			NotificationHandler.ShowNotification("Unable to Add Address", ex.Message, NotificationType.Warning, "TowDetailNotificationArea");
		}
	}

	private async Task SetHasPictures(int towId, bool value)
	{
		try
		{
			// The local flag changes only when the server confirms the update.
			if (await _towRepository.SetHasPictures(towId, value))
			{
				Tow.HasPictures = value;
			}
		}
		catch (AppException ex)
		{
			NotificationHandler.ShowNotification("Unable to Mark Tow as Having Pictures", ex.Message, NotificationType.Warning, "TowDetailNotificationArea");
		}
	}

	private async Task ProcessFiles(string[] files)
	{
		// Documents go under Tows/Documents/<id / 100>/<id>, so tow 1234 goes to
		// Tows/Documents/12/1234.
		var directoryPath = Path.Combine(AppState.Paths.StoragePath, "Tows", "Documents", (Tow.TowId / 100).ToString(), Tow.TowId.ToString());

		try
		{
			Directory.CreateDirectory(directoryPath);
		}
		catch (Exception e)
		{
			// Wrapped in AppException with the path and the cause, for the caller to handle.
			throw new AppException("Unable to create directory: " + directoryPath + ". Error: " + e.Message);
		}

		foreach (var file in files)
		{
			var dialog = new DocumentDescriptionViewModel(Path.GetFileName(file));
			// Cancelling the description for any file stops the loop. Files already moved and
			// saved stay; the remaining files are not touched.
			if (await _windowManager.ShowDialogAsync(dialog, null, null) != true) return;

			// A new GUID name keeps the extension and avoids clashes between files of the same
			// name. The original name appears only in the dialog.
			var fileName = $"{Guid.NewGuid()}{Path.GetExtension(file)}";
			try
			{
				// A move, not a copy: the dropped file no longer exists at its old path.
				File.Move(file, Path.Combine(directoryPath, fileName));
			}
			catch (Exception e)
			{
				throw new AppException("Unable to move file: " + file + ". Error: " + e.Message);
			}

			// SaveDirectory holds only the generated file name; the folder follows from the tow id
			// as built above.
			var document = new DocumentModel
			{
				Description = dialog.Description,
				LocationId = Tow.LocationId,
				PrimaryKey = Tow.TowId,
				SavedBy = AppState.CurrentUser!.UserId,
				SavedDateTime = DateTime.Now,
				SaveDirectory = fileName,
				TableId = 2
			};

			// A result of -1 or lower counts as failure.
			if (await _documentRepository.Create(document) > -1)
			{
				NotificationHandler.ShowNotification("Saved", "Document saved successfully.", NotificationType.Success, null, 5000);
			}
			else
			{
				NotificationHandler.ShowNotification("Unable to Save Document", "See log for details.", NotificationType.Error, "TowDetailNotificationArea");
			}
		}
	}

	private string CreateInvoicePdf(TowDetailModel tow, bool includePayment, bool saveToDesktop)
	{
		// The desktop is used only when asked for; otherwise the PDF is written to the temp folder
		// as "Invoice <number>.pdf".
		var folder = saveToDesktop ? Environment.GetFolderPath(Environment.SpecialFolder.Desktop) : Path.GetTempPath();
		var saveLocation = Path.Combine(folder, $"Invoice {tow.IccInvoiceNumber}.pdf");

		var (success, error) = new IccInvoice(new List<TowDetailModel> { tow }).GenerateReport(saveLocation, includePayment);
		// Returns the path on success. On failure it returns null after showing the error, so
		// callers only check for null.
		if (success) return saveLocation;

		NotificationHandler.ShowNotification("Unable to Create Invoice", error, NotificationType.Error, "TowDetailNotificationArea");
		return null;
	}

	private async Task SendInvoice(SendInvoiceType sendInvoiceType)
	{
		var images = new List<string>();

		// Pictures are considered only for the invoice-and-pictures kind, and only if
		// GetEmailPermission, given the account's SendPictures flag, agrees.
		if (sendInvoiceType == SendInvoiceType.InvoiceAndPictures && await GetEmailPermission(Tow.Account.SendPictures))
		{
			var (saveImages, selectedImages) = await ShowGallery();
			// A null first value from ShowGallery cancels the whole send. True attaches the
			// selected images, and false sends the invoice alone.
			if (saveImages is null) return;
			if (saveImages == true) images = selectedImages;
		}

		List<EmailAddressModel> addresses;
		try
		{
			addresses = await _emailAddressRepository.GetByAccount(Tow.Account.AccountId);
		}
		catch (AppException ex)
		{
			NotificationHandler.ShowNotification("Unable to Load Email Addresses", ex.Message, NotificationType.Warning, "TowDetailNotificationArea");
			return;
		}

		// A null or empty address list shows a notice, and no invoice file is created.
		if (addresses is null || addresses.Count == 0)
		{
			await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("There are no email addresses configured for this account.", "OK", null), null, SetOwnerToThis());
			return;
		}

		// The invoice is built only after addresses are confirmed; a null result has already been
		// reported.
		var invoice = CreateInvoicePdf(Tow, false, false);
		if (invoice is null) return;

		var message = new EmailMessage
		{
			Attachments = new List<string> { invoice },
			Body = $@"<b>Lakeside Towing Tow Report</b><br><br>
                       A vehicle was recently towed from your property. This is the information regarding that tow:<br><br>
                       ICC Invoice No.: {Tow.IccInvoiceNumber}<br>
                       Date/Time Towed: {Tow.TowedDateTime?.ToString("MM/dd/yy h:mm tt")}<br>
                       Address: {Tow.ELocator?.Address}<br>
                       Vehicle: {Tow.VehicleYear} {Tow.VehicleMake} {Tow.VehicleModel}<br>
                       Plate: {Tow.License}<br>
                       Reason for Tow: {Tow.ReasonForTow}<br><br>
                       Lakeside Towing<br>
                       100 Example Street<br>
                       Springfield, ST 00000<br><br>
                       Open 24 hours<br>
                       dispatch@towing.example<br>
                       555-0100",
			Subject = $"Tow Report {Tow.IccInvoiceNumber}",
			ToAddresses = addresses.Select(a => a.Address).ToList()
		};
		// Pictures are appended after the invoice, so the invoice is always the first attachment.
		message.Attachments.AddRange(images);

		// The email is not sent here. It is published as a SendEmail event, with the account's
		// property name as Item.
		await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
		{
			Action = ActionType.SendEmail,
			EmailMessage = message,
			Entity = Entity.Tow,
			Item = Tow.Account.PropertyName
		});
	}

	private async Task CheckTowCount()
	{
		try
		{
			var towsCount = await _accountRepository.GetTowsCount(Tow.Account.AccountId);
			// Warns only when the account's limit is active and the count has reached or passed
			// it; for example, 10 tows against a maximum of 10 warns.
			if (towsCount is { TowsCountActive: true } && towsCount.CurrentTowsCount >= towsCount.MaxTowsCount)
			{
				NotificationHandler.ShowNotification("Tow Limit Reached",
					$"{Tow.Account.PropertyName} has reached its limit of {towsCount.MaxTowsCount} tows.", NotificationType.Warning, null, -1);
			}
		}
		catch (AppException ex)
		{
			NotificationHandler.ShowNotification("Unable to Check Tow Count", ex.Message, NotificationType.Warning, "TowDetailNotificationArea");
		}
	}

	private async Task NeedToSendInvoice(TowDetailModel tow, int towId)
	{
		// Skips tows that are not saved yet (id 0 or less) and accounts without SendInvoice, which
		// includes a null Account. The checklist kind and its text follow the account's
		// SendPictures flag.
		if (towId <= 0 || tow.Account is not { SendInvoice: true }) return;

		await CreateChecklistItem(tow.Account.SendPictures ? TargetType.InvoiceAndPictures : TargetType.Invoice, towId,
			$"Send invoice{(tow.Account.SendPictures ? " and pictures" : string.Empty)} for {tow.IccInvoiceNumber}");
	}

	private async Task CheckSendOwnerInfo()
	{
		// A null Account also returns here.
		if (Tow.Account is not { SendOwnerInfo: true }) return;

		await CreateChecklistItem(TargetType.OwnerInfo, Tow.TowId, $"Send owner info for {Tow.IccInvoiceNumber}");
	}

	private async Task CheckCreateNewTow()
	{
		var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Create a new tow to replace the voided one?", "Yes", "No"), null, SetOwnerToThis());
		if (result != true) return;

		await DuplicateTow(false);
	}

	private async Task CreateChecklistItem(TargetType targetType, int towId, string description)
	{
		// The target id comes from the argument, and every other field comes from the current Tow.
		var checklistItem = new ChecklistModel
		{
			Account = Tow.Account?.PropertyName,
			Description = description,
			EnteredDateTime = DateTime.Now,
			Invoice = Tow.IccInvoiceNumber,
			LocationId = Tow.LocationId,
			TargetId = towId,
			TargetType = (int)targetType
		};

		try
		{
			// Both events are published only when the server returns a positive id. The
			// ClientEvent also carries the tow's location as a one-item list.
			if (await _checklistRepository.Create(checklistItem) > 0)
			{
				await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Add, Entity = Entity.Checklist });
				await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
				{
					Action = ActionType.Add,
					Entity = Entity.Checklist,
					Locations = new List<int> { Tow.LocationId }
				});
			}
		}
		catch (AppException ex)
		{
			NotificationHandler.ShowNotification("Unable to Create Checklist Item", ex.Message, NotificationType.Warning, "TowDetailNotificationArea");
		}
	}

	private void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		// CallerMemberName fills in the calling property's name, so a setter can call this without
		// arguments.
		NotifyOfPropertyChange(propertyName);
	}

	#endregion
}
