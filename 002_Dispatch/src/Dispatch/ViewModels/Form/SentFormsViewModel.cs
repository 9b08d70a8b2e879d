/*
 * Lists the sent forms for the currently selected locations and lets the user check forms and
 * delete the checked ones in one request. The list is loaded by GetSentForms, which the
 * constructor starts without awaiting, and which runs again after each successful delete to
 * re-read the server state. Selection lives on each SentFormDto's IsSelected flag. The check
 * methods change those flags and then call Refresh, so the view re-reads them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.DTOs.Form;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Dispatch.Static;
using System.Net.Http;

namespace Dispatch.ViewModels.Form;

public class SentFormsViewModel : Screen
{
    private readonly SentFormRepository _sentFormRepository;
    private readonly IWindowManager _windowManager;

    private bool _selectAllChecked;
    private BindableCollection<SentFormDto> _sentForms;

    public SentFormsViewModel(IWindowManager windowManager, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _sentFormRepository = new SentFormRepository(httpClientFactory);
        // Not awaited; SentForms is null until the first load completes or fails.
        GetSentForms();
    }

    public bool SelectAllChecked
    {
        get => _selectAllChecked;
        set
        {
            if (_selectAllChecked == value) return;
            _selectAllChecked = value;
            NotifyOfPropertyChange();
        }
    }

    public BindableCollection<SentFormDto> SentForms
    {
        get => _sentForms;
        set
        {
            if (Equals(_sentForms, value))
                return;

            _sentForms = value;
            NotifyOfPropertyChange();
        }
    }
        
    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    /// <summary>
    /// Only AppException is caught here, so any other exception from the repository propagates to
    /// the caller.
    /// </summary>
    public async Task DeleteSelected()
    {
        var selected = SentForms.Where(f => f.IsSelected).ToList();

        // No checked forms means no request is sent.
        if (!selected.Any())
            return;

        try
        {
            // All checked ids go in a single call; for example, checked forms 4 and 9 send the
            // list [4, 9].
            if (await _sentFormRepository.Delete(selected.Select(s => s.Id).ToList()))
            {
                NotificationHandler.ShowNotification("Success", "Selected forms deleted.");
                await GetSentForms();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Delete Forms", "See log for details.", expirationTime: -1);
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Delete Forms", e.Message, expirationTime: -1);
        }
    }

    /// <summary>
    /// Does not update SelectAllChecked; that property only changes through its own setter.
    /// </summary>
    public void SetAllChecked(bool value)
    {
        foreach (var f in SentForms)
        {
            f.IsSelected = value;
        }

        // Refresh raises a collection reset, because changing IsSelected on an item does not
        // notify the view by itself.
        SentForms.Refresh();
    }

    public void ToggleSelected(SentFormDto sentForm)
    {
        // A null argument is ignored, but the list is still refreshed.
        if (sentForm != null)
            sentForm.IsSelected = !sentForm.IsSelected;

        SentForms.Refresh();
    }

    private async Task GetSentForms()
    {
        try
        {
            var forms = await _sentFormRepository.GetByLocation(AppState.SelectedLocations);

            SentForms = new BindableCollection<SentFormDto>(forms);
        }
        catch (Exception e)
        {
            // Keeps any list already shown and only creates an empty one when nothing was loaded,
            // so SentForms is not left null for the view or for SetAllChecked.
            SentForms ??= new BindableCollection<SentFormDto>();
            NotificationHandler.ShowNotification("Unable to Load Forms", e.Message, expirationTime: -1);
        }
    }
}
