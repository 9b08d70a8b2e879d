/*
 * A Caliburn.Micro screen for entering or editing a document's description. One constructor only
 * records a file name for a new document; the other loads an existing document by id through a
 * repository and switches the screen to editing. Save ignores blank text. In edit mode it writes
 * the description back, publishes a document edit event, and closes with true only if that
 * succeeds; otherwise the window stays open with a notification.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Document;
using Dispatch.Services;
using System.ComponentModel;
using System.Net.Http;

namespace Dispatch.ViewModels.Document;

public class DocumentDescriptionViewModel : Screen
{
    readonly DocumentRepository _documentRepository;
    /// <summary>
    /// Set only by the id constructor; when false, Save just closes with true and the caller reads
    /// Description itself.
    /// </summary>
    readonly bool _editing;
    readonly IEventAggregator _eventAggregator;
    readonly IWindowManager _windowManager;
    private string _description;
    private DocumentModel _document;
    private string _fileName;

    public DocumentDescriptionViewModel(string fileName)
    {
        FileName = fileName;
    }

    public DocumentDescriptionViewModel(int id, IWindowManager windowManager, IHttpClientFactory httpClientFactory,
        IEventAggregator eventAggregator)
    {
        _editing = true;
        _documentRepository = new DocumentRepository(httpClientFactory);
        // Not awaited, so the constructor returns at once; Document and Description are filled in
        // when the request completes, or the screen closes on AppException.
        GetDocument(id);
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
    }

    public string Description
    {
        get => _description;
        set
        {
            // The ordinal comparison skips change notifications when the value has not changed.
            if (string.Equals(_description, value, StringComparison.Ordinal))
            {
                return;
            }

            _description = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Description)));
        }
    }

    public DocumentModel Document
    {
        get => _document;
        set
        {
            if (Equals(_document, value))
            {
                return;
            }

            _document = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Document)));
        }
    }

    public string FileName
    {
        get => _fileName;
        set
        {
            if (string.Equals(_fileName, value, StringComparison.Ordinal))
            {
                return;
            }

            _fileName = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(FileName)));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync(false);
    }

    public async Task Save()
    {
        // Null, empty or whitespace-only text leaves the dialog open without feedback.
        if (string.IsNullOrWhiteSpace(Description))
        {
            return;
        }

        if (_editing && !await UpdateDescription())
        {
            return;
        }

        // A dialog result of true tells the caller the description was accepted.
        await TryCloseAsync(true);
    }

    private async Task GetDocument(int id)
    {
        try
        {
            Document = await _documentRepository.Get(id);
            Description = Document.Description;
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Document", ex.Message);
            await TryCloseAsync(false);
        }
    }

    private async Task<bool> UpdateDescription()
    {
        try
        {
            // The loaded model is changed in place before the update call, so it keeps the new
            // text even if the update fails.
            Document.Description = Description;

            await _documentRepository.Update(Document);

            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
            {
                Action = Common.Classes.ActionType.Edit,
                Entity = Common.Classes.Entity.Document
            });
            return true;
        }
        catch (AppException ex)
        {
            // The notification appears in this dialog's own area, and returning false keeps the
            // window open for another try.
            NotificationHandler.ShowNotification("Unable to Delete Log", ex.Message,
                areaName: "DocumentDescriptionNotificationArea");
            return false;
        }
    }
}
