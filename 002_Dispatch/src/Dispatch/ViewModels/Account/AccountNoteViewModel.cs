/*
 * Lets a user view, create, edit or delete one account note in a Caliburn.Micro screen, talking to
 * the server through AccountNoteRepository. The constructor used sets the mode: the id constructor
 * loads an existing note and sets _editing, while the account constructor builds a new note
 * stamped with the current user and time. Save validates the note, then calls UpdateNote or
 * CreateNote depending on _editing. After a successful save or delete, PublishAndClose broadcasts
 * a Save event for AccountNote entities and closes the screen. Repository failures raised as
 * AppException are shown as error notifications rather than passed on.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using MimeKit;
using Notification.Wpf;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Account
{
    public class AccountNoteViewModel : Screen
    {
        private readonly AccountNoteRepository _accountNoteRepository;       
        /// <summary>
        /// True only when the screen is built from an id. It decides which branch Save takes and
        /// feeds both Can* guards, and being readonly it never changes after construction.
        /// </summary>
        private readonly bool _editing;
        private readonly IEventAggregator _eventAggregator;      
        private readonly IWindowManager _windowManager;       

        private AccountNoteModel accountNote;
        public AccountNoteViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;          
            _accountNoteRepository = new AccountNoteRepository(httpClientFactory);
            // The load is started but not awaited, so the constructor returns before AccountNote
            // is set. The AccountNote setter's change notification refreshes the view once the
            // fetch completes. A failed load leaves AccountNote null and only shows a
            // notification.
            GetAccountNote(id); 
            _editing = true;
            ScreenTitle = $"Account Note ({id})";
        }

        public AccountNoteViewModel(AccountDetailModel account, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;            
            _accountNoteRepository = new AccountNoteRepository(httpClientFactory);
            // DispatcherName joins the token user's first and last name with one space, while
            // UserId comes from AppState.CurrentUser; EnteredDateTime is local time.
            AccountNote = new AccountNoteModel()
            {
                AccountId = account.AccountId,
                DispatcherName = AppState.Token.User.FirstName + " " + AppState.Token.User.LastName,
                UserId = AppState.CurrentUser.UserId,
                EnteredDateTime = DateTime.Now
            };
            ScreenTitle = $"Entering New Account Note";
        }

        public AccountNoteModel AccountNote
        {
            get { return accountNote; }
            set
            {
                // Assigning a note equal to the current one raises no PropertyChanged.
                if (Equals(accountNote, value))
                {
                    return;
                }

                accountNote = value;
                NotifyOfPropertyChange(() => AccountNote);
            }
        }
       
        public bool CanDeleteNote
        {
            // Deleting needs both an existing note and a manager; a new note has no stored Id to
            // delete.
            get { return _editing && AppState.UserIsManager(); }
        }

        public bool CanSave
        {
            // Anyone may save a new note, but editing an existing note needs a manager. For
            // example, a non-manager gets false in edit mode and true in create mode.
            get { return AppState.UserIsManager() || !_editing; }
        }

        private string screenTitle;

        public string ScreenTitle
        {
            get { return screenTitle; }
            set
            {
                if (string.Equals(screenTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                screenTitle = value;
                NotifyOfPropertyChange(() => ScreenTitle);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task DeleteNote()
        {
            // Only an explicit true confirms; false or null (dialog dismissed) returns without
            // deleting.
            var result = await _windowManager.ShowDialogAsync(
                new ConfirmationDialogViewModel("Delete this note?", "Delete", "Cancel"));

            if (result != true)
            {
                return;
            }

            try
            {
                // If Delete returns false, a generic error points to the log; an AppException
                // shows its own message. In both cases the screen stays open.
                var success = await _accountNoteRepository.Delete(AccountNote.Id);

                if (success)
                {
                    await PublishAndClose();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Delete Note", "See log for details.", NotificationType.Error, "AccountNoteNotificationArea");
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Delete Note", e.Message, NotificationType.Error, "AccountNoteNotificationArea");
            }          
        }

        public async Task Save()
        {
            // If validation reports the note invalid, nothing is sent to the server.
            var valid = await ValidationHelper.Validate(_windowManager, new AccountNoteValidator(), AccountNote);

            if (!valid)
            {
                return;
            }

            bool success;
            if (_editing)
            {
                success = await UpdateNote();
            }
            else
            {
                success = await CreateNote();
            }

            // On failure CreateNote or UpdateNote has already shown the error, so the screen stays
            // open for correction.
            if (success)
            {
                await PublishAndClose();
            }
        }

        private async Task<bool> CreateNote()
        {
            try
            {
                var id = await _accountNoteRepository.Create(AccountNote);

                // Create returns the new id, and only -1 or lower counts as failure; an id of 0
                // counts as success.
                return id > -1;                
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Create Account Note", e.Message, NotificationType.Error, "AccountNoteNotificationArea");
                return false;
            }
        }

        private async Task GetAccountNote(int id)
        {
            try
            {
                AccountNote = await _accountNoteRepository.Get(id);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Account Note", e.Message, NotificationType.Error);
            }
        }

        private async Task PublishAndClose()
        {
            // The event is published and awaited before the screen closes, so subscribers to the
            // aggregator learn that account notes changed.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
            {
                Action = ActionType.Save,
                Entity = Entity.AccountNote
            });

            await TryCloseAsync();
        }

        private async Task<bool> UpdateNote()
        {
            try
            {
                var success = await _accountNoteRepository.Update(AccountNote);

                return success;
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Update Account Note", e.Message, NotificationType.Error, "AccountNoteNotificationArea");
                return false;
            }
        }
    }
}
