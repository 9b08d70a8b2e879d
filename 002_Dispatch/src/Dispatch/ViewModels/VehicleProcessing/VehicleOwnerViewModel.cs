/*
 * Backs the vehicle owner screen for one tow. It loads the tow's detail record, works out which
 * junk-processing notice comes next, and lets the user save owner data, print a first or final
 * notice, open the COP dialog, or move, reverse or stop the processing step. Loading starts from
 * the constructor without being awaited, so VehicleOwner and NextNotice fill in later and the
 * bound guard and color properties refresh through change notifications. Printing a notice runs in
 * order: SaveOwner, PDF generation in the temp folder, SaveReport's move into document storage
 * plus a document record, and then a new processing status. Most successful actions publish a
 * DataModified event and close the screen, while failures appear as notifications.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Document;
using Dispatch.Reports;
using Dispatch.Reports.VehicleProcessing;
using Dispatch.Services;
using QuestPDF.Fluent;
using System;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using static Dispatch.Static.AppState;

namespace Dispatch.ViewModels.VehicleProcessing
{
    /// <summary>
    /// Handles AppEvent so that another screen can close this one by publishing a VehicleProcessing
    /// Close event.
    /// </summary>
    public class VehicleOwnerViewModel : Screen, IHandle<AppEvent>
    {
        // Services.
        private readonly DocumentRepository _documentRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly TowRepository _towRepository;
        private readonly VehicleProcessingRepository _vehicleProcessingRepository;
        private readonly IWindowManager _windowManager;

        // Fields.
        private SolidColorBrush colorGreen = new((Color)ColorConverter.ConvertFromString("#FFC5F7C5"));

        /// <summary>
        /// These are the highlight and default brushes for the three print buttons; only the button
        /// whose label equals NextNotice gets colorGreen.
        /// </summary>
        private SolidColorBrush colorWhite = new(Colors.White);
        /// <summary>
        /// GetNextNotice sets this when a vehicle with no lien holder info is older than 8.
        /// PrintNotice then records a First status instead of printing the final notice.
        /// </summary>
        private bool _holdForFinal;
        private string? nextNotice;
        private string screenTitle;
        private TowDetailModel vehicleOwner;

        public VehicleOwnerViewModel(
            int towId,
            IWindowManager windowManager,
            IEventAggregator eventAggregator,
            IMapper mapper,
            IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            // Because the subscription is on a background thread, HandleAsync may run off the UI
            // thread; OnScreenClosing is the matching unsubscribe.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _httpClientFactory = httpClientFactory;

            _vehicleProcessingRepository = new VehicleProcessingRepository(httpClientFactory);
            _documentRepository = new DocumentRepository(httpClientFactory);
            _towRepository = new TowRepository(httpClientFactory);

            ScreenTitle = $"Vehicle Owner Information ({towId})";

            // The task is discarded, so loading does not block construction and its own catch
            // reports AppException failures. The screen can therefore appear before VehicleOwner
            // is set.
            _ = GetVehicleOwner(towId);
        }

        // Properties.
        public bool CanSendBack => VehicleOwner?.VehicleProcessings?.LastOrDefault().Status > 0;
        /// <summary>
        /// Forward is allowed below status 3 and back above status 0. If the owner or its
        /// processing list is null, the lifted null comparison is false, which disables both.
        /// </summary>
        public bool CanSendForward => VehicleOwner?.VehicleProcessings?.LastOrDefault().Status < 3;

        /// <summary>
        /// Compares against the exact strings GetNextNotice returns, so any change to those texts
        /// must also be made here and in the two brushes below.
        /// </summary>
        public Brush COPColor => NextNotice is "Print COP" ? colorGreen : colorWhite;

        public string? NextNotice {
            get { return nextNotice; }
            set {
                // Ordinal equality short-circuits, so assigning the same notice again raises no
                // notifications.
                if (string.Equals(nextNotice, value, StringComparison.Ordinal))
                    return;
                nextNotice = value;
                // The three brushes are computed from NextNotice, so they are raised here for the
                // bindings to repaint the buttons.
                NotifyOfPropertyChange(() => COPColor);
                NotifyOfPropertyChange(() => PrintFinalColor);
                NotifyOfPropertyChange(() => PrintFirstColor);
                NotifyOfPropertyChange(() => NextNotice);
            }
        }

        public Brush PrintFinalColor => NextNotice is "Print Final Notice" ? colorGreen : colorWhite;
        public Brush PrintFirstColor => NextNotice is "Print First Notice" ? colorGreen : colorWhite;

        public string ScreenTitle {
            get { return screenTitle; }
            set {
                if (string.Equals(screenTitle, value, StringComparison.Ordinal))
                    return;
                screenTitle = value;
                NotifyOfPropertyChange(() => ScreenTitle);
            }
        }

        public TowDetailModel? VehicleOwner {
            get { return vehicleOwner; }
            set {
                // Uses object.Equals, so whether a reloaded copy counts as a change depends on
                // TowDetailModel's equality.
                if (Equals(vehicleOwner, value))
                    return;
                vehicleOwner = value;
                // CanSendBack and CanSendForward read the owner's processing list, so the SendBack
                // and SendForward guards are re-evaluated whenever the owner is replaced.
                NotifyOfPropertyChange(() => CanSendBack);
                NotifyOfPropertyChange(() => CanSendForward);
                NotifyOfPropertyChange(() => VehicleOwner);
            }
        }

        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken) {
            // Only a Close action for the VehicleProcessing entity closes the screen. Other
            // events, including the Age DataModified event this screen publishes, are ignored.
            if (message.Entity == Entity.VehicleProcessing && message.Action == ActionType.Close)
                await TryCloseAsync();
        }

        public void OnScreenClosing() {
            _eventAggregator.Unsubscribe(this);
        }

        public async Task PrintCop() {
            // JunkingViewModel gets the tow id and the shared services. SetOwnerToThis passes an
            // Owner setting so the dialog window is owned by this screen's window.
            await _windowManager.ShowDialogAsync(new JunkingViewModel(
                VehicleOwner.TowId,
                _windowManager,
                _eventAggregator,
                _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task PrintNotice(bool isFinal = false) {
            // Owner data is saved first so that the notice and the stored tow record reflect the
            // edits on screen. A false result or a handled AppException stops printing.
            if (!await SaveOwner()) {
                NotificationHandler.ShowNotification("Unable to Save Owner Info.", "See log for details.", Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
                return;
            }

            // This is the hold path: instead of a final notice, the status is recorded as First
            // and the screen closes, with no PDF generated or saved. It runs only for the final
            // button and only after GetNextNotice has set the hold flag.
            if (isFinal && _holdForFinal) {
                if (await SetProcessingStatus(VehicleOwner, Common.Classes.VehicleProcessingStatus.First)) {
                    await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel(
                        "Vehicle will be held in 'First Sent' for 14 days. Final notice can be sent at that time.",
                        "OK", string.Empty));

                    await NotifyOfUpdate();
                    await TryCloseAsync();
                }

                return;
            }

            // Generate and View Report.
            JunkNotice firstNotice = new(VehicleOwner, DateTime.Now, isFinal);

            string filePath = Path.Combine(Path.GetTempPath(), "JunkNotice.pdf");
            // Only the JunkNoticeSave.pdf path is written to. SaveReport moves that file into
            // document storage, so the same temp name is free on the next print.
            string filePathSave = Path.Combine(Path.GetTempPath(), "JunkNoticeSave.pdf");

            // The PDF is produced before anything is stored. If SaveReport throws AppException (a
            // directory or move failure), the method returns without changing the processing
            // status.
            firstNotice.GeneratePdf(filePathSave);

            try {
                await SaveReport(filePathSave, isFinal);
            } catch (AppException ex) {
                NotificationHandler.ShowNotification("Unable to Save Document", ex.Message, Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
                return;
            }

            (bool success, string errorMessage) = firstNotice.GenerateReport();

            // Status advances only when GenerateReport succeeds: a final notice records Closed and
            // a first notice records First. By this point the document has already been saved,
            // even if report generation fails.
            if (success) {
                if (await SetProcessingStatus(VehicleOwner, isFinal ? Common.Classes.VehicleProcessingStatus.Closed : Common.Classes.VehicleProcessingStatus.First)) {
                    await NotifyOfUpdate();
                    await TryCloseAsync();
                }
            } else
                NotificationHandler.ShowNotification("Unable to Generate Report.", errorMessage, Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
        }

        public async Task Save() {
            if (!await SaveOwner()) {
                NotificationHandler.ShowNotification("Unable to Save Owner Info.", "See log for details.", Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
                return;
            }

            // Publishes the same Age DataModified event as NotifyOfUpdate before closing.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.DataModified, Entity = Entity.Age });
            await TryCloseAsync();
        }

        public async Task<bool> SaveOwner() {
            try {
                // Only AppException is caught here; other exceptions from mapping or from the
                // repository propagate to the caller.
                TowCreateUpdateModel towModel = _mapper.Map<TowCreateUpdateModel>(VehicleOwner);
                return await _towRepository.Update(towModel);
            } catch (AppException ex) {
                NotificationHandler.ShowNotification("Unable to Save Owner Info", ex.Message, Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
                return false;
            }
        }

        public async Task SendBack() {
            // ShowDialogAsync returns bool?, so the != true test aborts on both Cancel (false) and
            // closing the dialog (null).
            if (await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel(
                "Send this to previous step in processing?", "Send Back", "Cancel")) != true)
                return;

            try {
                // The repository decides which step comes before. A false return without an
                // AppException is reported with a pointer to the log.
                if (await _vehicleProcessingRepository.DecrementProcessingStep(VehicleOwner.TowId)) {

                    await NotifyOfUpdate();
                    NotificationHandler.ShowNotification("Success", "Vehicle processing sent back to previous step.", Notification.Wpf.NotificationType.Success, areaName: null, expirationTime: 3000);
                    await TryCloseAsync();
                } else
                    NotificationHandler.ShowNotification("Unable to send back to previous step.", "See log for details.", Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
            } catch (AppException ex) {
                NotificationHandler.ShowNotification("Unable to send back to previous step", ex.Message, Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
            }
        }

        public async Task SendForward() {
            if (await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel(
                "Send this to the next step in processing?", "Send Forward", "Cancel")) != true)
                return;

            try {
                // Mirrors SendBack but uses IncrementProcessingStep; CanSendForward enables this
                // only below status 3.
                if (await _vehicleProcessingRepository.IncrementProcessingStep(VehicleOwner.TowId)) {

                    await NotifyOfUpdate();
                    NotificationHandler.ShowNotification("Success", "Vehicle processing sent forward to next step.", Notification.Wpf.NotificationType.Success, areaName: null, expirationTime: 3000);
                    await TryCloseAsync();
                } else
                    NotificationHandler.ShowNotification("Unable to send forward to next step.", "See log for details.", Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
            } catch (AppException ex) {
                NotificationHandler.ShowNotification("Unable to send forward to next step.", ex.Message, Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
            }
        }

        public async Task TerminateProcessing() {
            if (await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel(
                "Stop processing on this vehicle?", "Stop", "Cancel")) != true)
                return;

            try {
                // Unlike the step moves, terminating passes both the tow id and its location id.
                if (await _vehicleProcessingRepository.TerminateProcessing(VehicleOwner.TowId, VehicleOwner.LocationId)) {

                    await NotifyOfUpdate();
                    NotificationHandler.ShowNotification("Success", "Processing has been stopped for this vehicle.", Notification.Wpf.NotificationType.Success, areaName: null, expirationTime: 5000);
                    await TryCloseAsync();
                } else
                    NotificationHandler.ShowNotification("Unable to Terminate Processing", "See log for details.", Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
            } catch (AppException ex) {
                NotificationHandler.ShowNotification("Unable to Terminate Processing", ex.Message, Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
            }
        }

        public void TextChanged() {
            // Recomputes from the current, possibly edited VehicleOwner, so entering owner or lien
            // holder info can switch which button is highlighted.
            NextNotice = GetNextNotice();
        }

        private string GetNextNotice() {

            // Only the last entry of VehicleProcessings decides the step.
            VehicleProcessingModel latestProcessingStatus = VehicleOwner.VehicleProcessings?.LastOrDefault();
            // Status checks run before the owner checks, so statuses 2 to 4 fix the label
            // regardless of entered info. For example, status 1 with owner info present, no lien
            // holder and VehicleAge 9 gives Print Final Notice and sets the hold flag. VehicleAge
            // 8 gives Print First Notice, because the test is strictly greater than 8.
            if (latestProcessingStatus.Status == 4)
                return "Processing Complete";
            if (latestProcessingStatus.Status == 3)
                return "Print COP";
            if (latestProcessingStatus.Status == 2)
                return "Print Final Notice";
            // This label, like Processing Complete, matches none of the three brush tests, so no
            // print button turns green.
            if (!VehicleOwner.HasOwnerInfo() && !VehicleOwner.HasLienHolderInfo())
                return "Enter Owner/Lien Holder Info";
            if (!VehicleOwner.HasLienHolderInfo() && VehicleOwner.VehicleAge() > 8) {
                _holdForFinal = true;
                return "Print Final Notice";
            }
            return "Print First Notice";
        }

        private string GetStoragePath(int towId) {
            // The secondary root is used only when it is configured and already holds a folder for
            // this tow. Otherwise documents go to the primary StoragePath.
            if (string.IsNullOrWhiteSpace(Paths.SecondaryStoragePath))
                return Paths.StoragePath;

            if (Directory.Exists($@"{Paths.SecondaryStoragePath}\Tows\Documents\{towId}"))
                return Paths.SecondaryStoragePath;

            return Paths.StoragePath;
        }

        private async Task GetVehicleOwner(int towId) {
            try {
                // VehicleOwner is set first because GetNextNotice reads it and its setter
                // refreshes the guards.
                VehicleOwner = await _towRepository.Get(towId);
                NextNotice = GetNextNotice();
            } catch (AppException ex) {
                NotificationHandler.ShowNotification("Unable to Retrieve Owner Info.", ex.Message, Notification.Wpf.NotificationType.Error, "VehicleOwnerNotificationArea");
            }
        }

        private async Task NotifyOfUpdate() {
            // Publishes DataModified for the Age entity; HandleAsync on this screen ignores it.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.DataModified, Entity = Entity.Age });
        }

        private async Task SaveReport(string filePathSave, bool isFinal) {
            string savedName = string.Empty;

            string root = GetStoragePath(VehicleOwner.TowId);

            // Documents are grouped by TowId / 100 using integer division, so tow 12345 goes into
            // folder 123 and then into subfolder 12345 under Tows\Documents.
            string saveLocation = $@"{root}\\Tows\\Documents\\{VehicleOwner.TowId / 100}\\{VehicleOwner.TowId}";
            string description;

            try {
                // CreateDirectory succeeds if the folder already exists. Failures are rethrown as
                // AppException so that PrintNotice can report them and stop.
                Directory.CreateDirectory(saveLocation);
            } catch (Exception ex) {
                throw new AppException($"Unable to create directory: {saveLocation}. Error: {ex.Message}");
            }

            description = isFinal ? "FINAL NOTICE" : "FIRST NOTICE";
            try {
                string extension = Path.GetExtension(filePathSave);
                // A new GUID file name keeps each printed notice as a separate file rather than
                // overwriting an earlier one in the same tow folder.
                Guid newSave = Guid.NewGuid();

                savedName = $"{newSave}{extension}";
                string filePath = Path.Combine(saveLocation, savedName);

                // If the move fails, the error is logged to the database and then rethrown as
                // AppException, so PrintNotice returns before any status change.
                File.Move(filePathSave, filePath);
            } catch (Exception ex) {
                await new SystemLogModel { EnteredDate = DateTime.Now, LogLevel = "Error", LogMessage = ex.Message }.SaveToDatabase();

                throw new AppException($"Unable to move file: {filePathSave}. Error: {ex.Message}");
            }

            try {
                // SaveDirectory receives only the GUID file name, not the folder built above.
                DocumentModel document = new() {
                    Description = description,
                    LocationId = VehicleOwner.LocationId,
                    PrimaryKey = VehicleOwner.TowId,
                    SavedBy = CurrentUser.UserId,
                    SavedDateTime = DateTime.Now,
                    SaveDirectory = savedName,
                    TableId = 2
                };

                // A Create result of -1 or less counts as failure. Errors here are only shown as
                // notifications and not rethrown, so PrintNotice still goes on to generate the
                // report and update the status.
                if (await _documentRepository.Create(document) > -1)
                    NotificationHandler.ShowNotification("Saved", "Document saved successfully.", Notification.Wpf.NotificationType.Success, expirationTime: 5000);
                else
                    NotificationHandler.ShowNotification("Unable to Save Document", "See log for details.", Notification.Wpf.NotificationType.Error);
            } catch (AppException ex) {
                NotificationHandler.ShowNotification("Unable to Save Document", ex.Message, Notification.Wpf.NotificationType.Error);
            }
        }

        /// <summary>
        /// Caliburn's window manager applies each property of the settings object to the created
        /// window, so Owner makes the dialog a child of this view's Window. The as cast yields null
        /// when the view is not a Window.
        /// </summary>
        private dynamic SetOwnerToThis() {
            dynamic myDynamicObject = new ExpandoObject();
            myDynamicObject.Owner = this.GetView() as Window;
            return myDynamicObject;
        }

        private async Task<bool> SetProcessingStatus(TowDetailModel vehicleOwner, Common.Classes.VehicleProcessingStatus status) {

            try {
                // Create adds a processing record with the given status. A false result and an
                // AppException are both shown as warnings and return false, so callers skip
                // notifying and closing.
                if (!await _vehicleProcessingRepository.Create(vehicleOwner.LocationId, vehicleOwner.TowId, status)) {
                    NotificationHandler.ShowNotification("Unable to Update Processing Status", "See log for details.", Notification.Wpf.NotificationType.Warning, "VehicleOwnerNotificationArea");
                    return false;
                }
            } catch (AppException ex) {
                NotificationHandler.ShowNotification("Unable to Update Processing Status", ex.Message, Notification.Wpf.NotificationType.Warning, "VehicleOwnerNotificationArea");
                return false;
            }

            return true;
        }
    }
}
