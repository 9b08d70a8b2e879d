/*
 * Lists the documents attached to one record, identified by a table id and a primary key, and lets
 * the user open, edit or remove them. The constructor starts loading the list through
 * DocumentRepository. The same private loader runs again after a successful removal and whenever
 * an AppEvent reports an edited document, each time replacing Documents with a new collection.
 * File locations are built from a storage root chosen by GetStoragePath plus a folder layout that
 * depends on the table. The constructor subscribes to the event aggregator and OnScreenClosing
 * unsubscribes, so the two calls form a pair.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Document;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;
using System.Net.Http;
using System.Windows;

namespace Dispatch.ViewModels.Document
{
    public class DocumentListViewModel : Screen, IHandle<AppEvent>
    {
        private readonly DocumentRepository _documentRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        /// <summary>
        /// Key of the owning record; besides filtering the list it is a folder name, and for tows
        /// its integer hundredth is the parent folder name.
        /// </summary>
        private readonly int _primaryKey;
        /// <summary>
        /// Selects the folder layout: 1 means account documents; RemoveDocument treats any other
        /// value as tows, while ShowDocument reads each document's own TableId instead.
        /// </summary>
        private readonly int _tableId;
        private readonly IWindowManager _windowManager;
        private BindableCollection<DocumentModel> _documents;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="primaryKey"></param>
        /// <param name="windowManager"></param>
        /// <param name="eventAggregator"></param>
        public DocumentListViewModel(int tableId, int primaryKey, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _tableId = tableId;
            _primaryKey = primaryKey;
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // Subscribed on a background thread, so HandleAsync and the reload it triggers run off
            // the UI thread.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _httpClientFactory = httpClientFactory;

            _documentRepository = new DocumentRepository(httpClientFactory);

            // The returned task is not awaited, so the constructor returns while loading continues
            // and Documents stays null until the first result arrives.
            GetDocuments(tableId, primaryKey);
        }

        /// <summary>
        /// Property: Documents
        /// </summary>
        public BindableCollection<DocumentModel> Documents
        {
            get => _documents;
            set
            {
                // Reference comparison; since GetDocuments always builds a new collection, every
                // reload raises a change notification.
                if (Equals(_documents, value))
                {
                    return;
                }
                _documents = value;
                NotifyOfPropertyChange(() => Documents);
            }
        }

        /// <summary>
        /// Close window
        /// </summary>
        /// <returns></returns>
        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Method: Edit document
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public async Task EditDocument(DocumentModel document)
        {
            if (document == null)
            {
                return;
            }

            // This view does not reload when the dialog closes; the list refreshes only when an
            // edit event reaches HandleAsync.
            await _windowManager.ShowDialogAsync(new DocumentDescriptionViewModel(document.DocumentId, _windowManager, _httpClientFactory, _eventAggregator), null, SetOwnerToThis());
        }

        /// <summary>
        /// Event handler: Handles incoming events
        /// </summary>
        /// <param name="message"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            // Only document edit events trigger a reload; other entities and actions are ignored.
            if (message.Entity == Entity.Document && message.Action == ActionType.Edit)
            {
                await GetDocuments(_tableId, _primaryKey);
            }
        }

        /// <summary>
        /// Event handler: Unsubscribes view model from event aggregator
        /// </summary>
        public void OnScreenClosing()
        {
            _eventAggregator.Unsubscribe(this);
        }
        

        /// <summary>
        /// Remove document record and save file to desktop
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public async Task RemoveDocument(DocumentModel document)
        {
            // Anything other than true, including a null result from a dialog closed without a
            // choice, cancels the removal.
            if (await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Remove document from this account (document will be copied to desktop before removing)?", "Yes, remove", "Cancel", ""), null, null) != true)
            {
                return;
            }

            var filepath = string.Empty;
            if (_tableId == 1)
            {
                filepath = $"{GetStoragePath(document.PrimaryKey)}\\\\Accounts\\\\Documents\\\\{_primaryKey}\\\\{document.SaveDirectory}";
            }
            else
            {
                filepath = $"{GetStoragePath(document.PrimaryKey)}\\\\Tows\\\\Documents\\\\{_primaryKey / 100}\\\\{_primaryKey}\\\\{document.SaveDirectory}";
            }

            try
            {
                // The file is moved before the record is deleted, and a failed move returns early,
                // so the record is kept whenever the file did not reach the desktop. The desktop
                // file keeps the SaveDirectory name, and File.Move throws if a file of that name
                // already exists there.
                File.Move(filepath, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), document.SaveDirectory));
                NotificationHandler.ShowNotification("File Moved", "The document file has been moved to the desktop.", NotificationType.Information, null, 5000);
            }
            catch (Exception e)
            {
                NotificationHandler.ShowNotification("Unable to Move File", e.Message, NotificationType.Error, "DocumentListNotificationArea");
                return;
            }

            try
            {
                // A false result leaves the list unrefreshed; only AppException is caught here, so
                // other repository failures propagate to the caller after the file has already
                // moved.
                if (await _documentRepository.Delete(document.DocumentId))
                {
                    await GetDocuments(_tableId, _primaryKey);
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Move File", "See log for details.", NotificationType.Error, "DocumentListNotificationArea");
                }
            }
            catch (AppException appException)
            {
                NotificationHandler.ShowNotification("Unable to Delete Document", appException.Message, NotificationType.Error, "DocumentListNotificationArea");
            }
        }

        /// <summary>
        /// Method: Show document
        /// </summary>
        /// <param name="document"></param>
        public void ShowDocument(DocumentModel document)
        {
            if (document == null)
            {
                return;
            }

            // The storage root depends on whether the secondary store has a folder for this
            // document's key.
            var storagePath = GetStoragePath(document.PrimaryKey);
            string filepath;
            
            // The layout comes from the document's own TableId, and any value other than 1 or 2
            // throws.
            switch (document.TableId)
            {
                case 1:
                    filepath = $"{storagePath}\\Accounts\\Documents\\{_primaryKey}\\{document.SaveDirectory}";
                    break;
                case 2:
                    // Tow files sit in a bucket folder from integer division, e.g. key 12345 gives
                    // Tows\Documents\123\12345\ followed by the file name.
                    filepath = $"{storagePath}\\Tows\\Documents\\{_primaryKey / 100}\\{_primaryKey}\\{document.SaveDirectory}";
                    break;
                default:
                    throw new ArgumentException($"ShowDocument: Invalid table id: {document.TableId}");
            }

            filepath.OpenPdf();
        }

        /// <summary>
        /// Method: Get documents
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="primaryKey"></param>
        /// <returns></returns>
        private async Task GetDocuments(int tableId, int primaryKey)
        {
            // Fetches the documents for the given table id and key, then swaps in a whole new
            // collection rather than editing the existing one.
            var result = await _documentRepository.Get(tableId, primaryKey);
            Documents = new BindableCollection<DocumentModel>(result);
        }

        private string GetStoragePath(int accountId)
        {
            // With no secondary root configured, the primary storage path is used.
            if (string.IsNullOrWhiteSpace(AppState.Paths.SecondaryStoragePath))
            {
                return AppState.Paths.StoragePath;
            }
            // The secondary root is chosen only when its Accounts\Documents\{accountId} folder
            // exists, even for tow documents; e.g. key 42 with that folder present returns the
            // secondary root, otherwise the primary one.
            return Directory.Exists($"{AppState.Paths.SecondaryStoragePath}\\Accounts\\Documents\\{accountId}") ? AppState.Paths.SecondaryStoragePath : AppState.Paths.StoragePath;
        }

        /// <summary>
        /// Method: Dialog settings with this view as owner
        /// </summary>
        /// <returns></returns>
        private dynamic SetOwnerToThis()
        {
            // Caliburn's window manager copies the settings' properties onto the created window,
            // so the dialog opens owned by this view; if the view is not a Window, Owner is null.
            dynamic dynamicSettings = new ExpandoObject();
            dynamicSettings.Owner = GetView() as Window;
            return dynamicSettings;
        }
    }
}
