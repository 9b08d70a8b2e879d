/*
 * Dialog for writing, editing and deleting a note attached to a tow-on-sight record through
 * TowOnSightNoteRepository. One constructor starts a new note for the given record with the
 * current user as dispatcher. The id constructor fetches an existing note and sets _editing, so
 * Save updates instead of creating. After the repository reports success, Save and DeleteNote both
 * end in NotifyAndClose, which publishes an Updated event for the TowOnSight entity and closes the
 * window. A false result or a caught exception shows a notification and keeps the window open.
 */
using System.Net.Http;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Common.DTOs.TowOnSightNote;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using AppEvent = Dispatch.Models.AppEvent;

namespace Dispatch.ViewModels.TowOnSightNote;

public class TowOnSightNoteViewModel : Screen
{
    private readonly IHttpClientFactory _httpClientFactory;

    private readonly IEventAggregator _eventAggregator;

    private readonly TowOnSightNoteRepository _towOnSightNoteRepository;

    private readonly IWindowManager _windowManager;

    private readonly bool _editing;

    private string _screenTitle;

    private TowOnSightNoteDto _towOnSightNote;

    public TowOnSightNoteViewModel(
        TowOnSightCreateUpdateModel towOnSight,
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;

        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;

        _towOnSightNoteRepository = new TowOnSightNoteRepository(httpClientFactory);

        // EnteredDateTime is left unset here because Save stamps it.
        TowOnSightNote = new TowOnSightNoteDto
        {
            Dispatcher = AppState.CurrentUser,
            TowOnSightId = towOnSight.Id
        };

        ScreenTitle = @"Enter New Note";
    }

    public TowOnSightNoteViewModel(
        int id,
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;

        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;

        _towOnSightNoteRepository = new TowOnSightNoteRepository(httpClientFactory);

        GetNote(id);

        _editing = true;

        ScreenTitle = $"Edit Note {id}";
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal))
            {
                return;
            }

            _screenTitle = value;
            NotifyOfPropertyChange(nameof(ScreenTitle));
        }
    }

    public TowOnSightNoteDto TowOnSightNote
    {
        get => _towOnSightNote;
        set
        {
            if (Equals(_towOnSightNote, value))
            {
                return;
            }

            _towOnSightNote = value;
            NotifyOfPropertyChange(nameof(TowOnSightNote));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task DeleteNote()
    {
        var result = await _windowManager.ShowDialogAsync(
            new ConfirmationDialogViewModel("Delete this note?", "Delete", "Cancel", ""));

        // A null dialog result is handled the same as Cancel.
        if (!(result ?? false))
        {
            return;
        }

        try
        {
            var deleted = await _towOnSightNoteRepository.Delete(TowOnSightNote.TowOnSightNoteId);

            if (deleted)
            {
                await NotifyAndClose();

                return;
            }

            // Reached when the repository returns false rather than throwing.
            NotificationHandler.ShowNotification(@"Error", "Unable to delete note");
        }
        catch (Exception e)
        {
            // This handler catches any exception type, while Save catches only AppException.
            NotificationHandler.ShowNotification("Unable to delete note", e.Message);
        }
    }

    public async Task Save()
    {
        // A blank or whitespace-only note, or a note that is still null, is ignored without any
        // message.
        if (string.IsNullOrWhiteSpace(TowOnSightNote?.Note))
        {
            return;
        }

        // Stamped on every save, so editing a note also replaces its entered time with the time of
        // the edit.
        TowOnSightNote.EnteredDateTime = DateTime.Now;

        try
        {
            // One of the two branches below always overwrites this value.
            var saved = false;

            if (_editing)
            {
                saved = await _towOnSightNoteRepository.Update(TowOnSightNote);
            }
            else
            {
                saved = await _towOnSightNoteRepository.Create(TowOnSightNote);
            }

            if (saved)
            {
                await NotifyAndClose();

                return;
            }

            NotificationHandler.ShowNotification("Error", "Unable to save note");
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to save note", ex.Message);
        }
    }

    private async Task GetNote(int id)
    {
        try
        {
            // If the fetch throws, TowOnSightNote keeps its earlier value, which is null when
            // called from the id constructor, and Save then does nothing.
            TowOnSightNote = await _towOnSightNoteRepository.Get(id);
        }
        catch (Exception ex)
        {
            NotificationHandler.ShowNotification("Unable to retrieve note", ex.Message);
        }
    }

    private async Task NotifyAndClose()
    {
        // The event names the TowOnSight entity rather than a note entity and carries no id, so
        // listeners learn only that tow-on-sight data changed.
        await _eventAggregator.PublishOnBackgroundThreadAsync(
            new AppEvent
            {
                Entity = Common.Classes.Entity.TowOnSight,
                Action = Common.Classes.ActionType.Updated
            });

        await CloseWindow();
    }
}
