using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.Models.Reminder;
using Dispatch.ViewModels.Checklist;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.Tow;
using System.Threading.Tasks;

namespace Dispatch.ViewModels;

public partial class MainViewModel : Screen,
    IHandle<AppEvent>,
    IHandle<ClientEvent>
{
    public async Task ShowChecklistCompletion(ChecklistModel checklistItem)
    {
        if (checklistItem == null)
        {
            return;
        }

        await _windowManager.ShowDialogAsync(new ChecklistCompletionViewModel(checklistItem, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }

#if REPEAT // NewTow in MainViewModel.NewRecords.cs opens the new tow request; CreateNewTow opens this tow form
    public async Task NewTow()
    {
        await _windowManager.ShowWindowAsync(new TowDetailViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }
#endif

    public async Task DeleteExpired()
    {
        await _windowManager.ShowDialogAsync(new DeleteExpiredViewModel(_httpClientFactory), null, SetOwnerToThis());
    }
}
