/*
 * Dialog for adding, editing and deleting a note attached to a tow, talking to the server through
 * TowNoteRepository. The constructor taking a TowDetailModel builds a new note stamped with the
 * current user, the current time and the tow's id. The constructor taking an id loads an existing
 * note and sets _editing, which makes Save call Update instead of Create. A successful save or
 * delete publishes a Refresh event for tow notes through the event aggregator and then closes the
 * window. Repository failures raised as AppException become notifications and leave the window
 * open.
 */
using System.Net.Http;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.TowNote;
using Dispatch.Services;
using Dispatch.Static;

namespace Dispatch.ViewModels.TowNote;

public class TowNoteViewModel : Screen
{
    /// <summary>
    /// Set only by the id constructor, and it decides between Update and Create in Save.
    /// </summary>
    private readonly bool _editing;

    private readonly IEventAggregator _eventAggregator;

    private readonly TowNoteRepository _towNoteRepository;

    private readonly IWindowManager _windowManager;

    private string _screenTitle;

    private TowNoteModel _towNote;

    public TowNoteViewModel(
        TowDetailModel tow,
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _eventAggregator = eventAggregator;
        _windowManager = windowManager;

        // Each instance builds its own repository from the injected factory.
        _towNoteRepository = new TowNoteRepository(httpClientFactory);

        TowNote = new TowNoteModel
        {
            DispatcherId = AppState.CurrentUser.UserId,
            EnteredDateTime = DateTime.Now,
            TowId = tow.TowId
        };

        ScreenTitle = "Adding New Tow Note";
    }

    public TowNoteViewModel(
        int id,
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _eventAggregator = eventAggregator;
        _windowManager = windowManager;

        _towNoteRepository = new TowNoteRepository(httpClientFactory);

        GetTowNote(id);

        ScreenTitle = $"Tow Note ({id})";

        _editing = true;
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

    public TowNoteModel TowNote
    {
        get => _towNote;
        set
        {
            // Equals compares references unless TowNoteModel overrides it, so assigning a
            // different object raises the notification.
            if (Equals(_towNote, value))
            {
                return;
            }

            _towNote = value;
            NotifyOfPropertyChange(nameof(TowNote));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task DeleteTowNote()
    {
        var result = await _windowManager.ShowDialogAsync(
            new ConfirmationDialogViewModel("Delete this note?", "Delete", "Cancel", ""));

        // A null dialog result is treated the same as Cancel.
        if (!(result ?? false))
        {
            return;
        }

        if (await DeleteNote())
        {
            await PublishUpdateAndClose();
        }
    }

    public async Task Save()
    {
        bool result;

        if (_editing)
        {
            result = await UpdateNote();
        }
        else
        {
            result = await CreateNote();
        }

        // On failure the window stays open, with a notification if an exception was caught, so the
        // user can try again.
        if (result)
        {
            await PublishUpdateAndClose();
        }
    }

    private async Task<bool> CreateNote()
    {
        try
        {
            var id = await _towNoteRepository.Create(TowNote);

            // Any id of 0 or above counts as created. An id of -1 or lower is a failure and shows
            // no notification.
            return id > -1;
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Tow Note", ex.Message, areaName: "TowNoteNotificationArea");
            return false;
        }
    }

    private async Task<bool> DeleteNote()
    {
        try
        {
            var result = await _towNoteRepository.Delete(TowNote.Id);

            return result;
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Delete Tow Note", ex.Message, areaName: "TowNoteNotificationArea");
            return false;
        }
    }

    private async Task GetTowNote(int id)
    {
        try
        {
            TowNote = await _towNoteRepository.Get(id);
        }
        catch (AppException ex)
        {
            // Unlike the other handlers, this one shows its notification without the
            // TowNoteNotificationArea name.
            NotificationHandler.ShowNotification("Unable to Load Tow Note", ex.Message);
        }
    }

    private async Task PublishUpdateAndClose()
    {
        // The event carries no note id, so it says only that tow notes changed, not which one.
        await _eventAggregator.PublishOnBackgroundThreadAsync(
            new AppEvent
            {
                Action = ActionType.Refresh,
                Entity = Entity.TowNote
            });


        await TryCloseAsync();
    }

    private async Task<bool> UpdateNote()
    {
        try
        {
            var result = await _towNoteRepository.Update(TowNote);
            return result;
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Update Tow Note", ex.Message, areaName: "TowNoteNotificationArea");
            return false;
        }
    }
}
