/*
 * Backs a dialog for writing a note on a tow request. One constructor prepares a blank note for a
 * given request, and the other loads an existing note and turns on editing and deletion. Save
 * sends the note to the tow request repository as either a create or an update, depending on that
 * mode. Delete asks for confirmation first. Each successful change publishes a note event through
 * the event aggregator and then closes the dialog, while a failure shows an error notification and
 * leaves the dialog open.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Tow_Request;
using Dispatch.Services;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Dispatch.Static;

namespace Dispatch.ViewModels.TowRequest
{
    public class TowRequestNoteViewModel : Screen
    {
        /// <summary>
        /// Target area passed to every error notification this dialog shows.
        /// </summary>
        private const string NotificationArea = "TowRequestNoteNotificationArea";

        private readonly IEventAggregator _eventAggregator;

        #region Repositories

        private readonly TowRequestRepository _towRequestRepository;

        #endregion Repositories

        private readonly IWindowManager _windowManager;
        /// <summary>
        /// Set only by the existing-note constructor; it makes Save update instead of create and
        /// enables Delete.
        /// </summary>
        private bool _editing;

        private TowRequestNoteModel _note;

        /// <summary>
        /// New-note mode keeps no window manager, and _editing stays false.
        /// </summary>
        public TowRequestNoteViewModel(int towRequestId, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _eventAggregator = eventAggregator;
            _towRequestRepository = new TowRequestRepository(httpClientFactory);

            Note = InitializeNewNote(towRequestId);
        }

        public TowRequestNoteViewModel(TowRequestNoteModel note, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _eventAggregator = eventAggregator;
            _towRequestRepository = new TowRequestRepository(httpClientFactory);

            Note = note;
            _windowManager = windowManager;
            _editing = true;
        }

        #region Computed Properties

        /// <summary>
        /// Caliburn.Micro guard paired with Delete, so deletion is offered only for a note that
        /// already exists.
        /// </summary>
        public bool CanDelete => _editing;

        public TowRequestNoteModel Note
        {
            get => _note;
            set
            {
                // Skips the change notification when an equal note is assigned again.
                if (Equals(_note, value)) return;
                _note = value;
                NotifyOfPropertyChange(() => Note);
            }
        }

        #endregion Computed Properties

        #region Event Handlers

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task Delete()
        {
            // Anything but an explicit true from the dialog cancels the deletion, including null
            // when the dialog is dismissed.
            if (await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete this note?", "Delete", "Cancel", "")) != true) return;

            try
            {
                // A false result means the repository could not delete. Only AppException is
                // caught below, so other exceptions reach the caller.
                if (!await _towRequestRepository.DeleteNote(Note.TowRequestNoteId))
                {
                    NotificationHandler.ShowNotification("Unable to Delete Note", "See log for details.",
                        Notification.Wpf.NotificationType.Error, NotificationArea);
                    return;
                }

                await PublishAndClose();
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Delete Note", ex.Message, Notification.Wpf.NotificationType.Error, NotificationArea);
            }
        }

        public async Task Save()
        {
            if (_editing)
            {
                await UpdateNote();
            }
            else
            {
                await CreateNote();
            }
        }

        #endregion Event Handlers

        #region Helper Methods

        private async Task CreateNote()
        {
            // Blank or whitespace-only text returns with no notification, leaving the dialog open.
            if (string.IsNullOrWhiteSpace(Note.Note)) return;
            try
            {
                // A negative result from the repository means the create failed; zero or above
                // counts as success.
                if (await _towRequestRepository.CreateNote(Note) < 0)
                {
                    NotificationHandler.ShowNotification("Unable to Create Note", "See log for details.",
                        Notification.Wpf.NotificationType.Error, NotificationArea);
                    return;
                }
                await PublishAndClose();
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Create Note", ex.Message, Notification.Wpf.NotificationType.Error, NotificationArea);
            }
        }

        private TowRequestNoteModel InitializeNewNote(int towRequestId)
        {
            return new TowRequestNoteModel()
            {
                EnteredDateTime = DateTime.Now,
                TowRequestId = towRequestId,
                DispatcherId = AppState.CurrentUser.UserId,
            };
        }

        private async Task PublishAndClose()
        {
            // The same Update event for TowRequestNote is sent after a create, an update or a
            // delete, so subscribers cannot tell which one happened. Publishing finishes before
            // the dialog closes.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent()
            {
                Action = ActionType.Update,
                Entity = Entity.TowRequestNote
            });
            await TryCloseAsync();
        }

        private async Task UpdateNote()
        {
            try
            {
                // A false result means the update failed, and the dialog stays open with the
                // edited text.
                if (!await _towRequestRepository.UpdateNote(Note))
                {
                    NotificationHandler.ShowNotification("Unable to Update Note", "See log for details.",
                        Notification.Wpf.NotificationType.Error, NotificationArea);
                    return;
                }

                await PublishAndClose();
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Update Note", ex.Message, Notification.Wpf.NotificationType.Error, NotificationArea);
            }
        }

        #endregion Helper Methods
    }
}
