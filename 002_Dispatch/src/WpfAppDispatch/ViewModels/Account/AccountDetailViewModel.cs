using AutoMapper;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Models.Account;
#if ELOCATE_SCREENS
using Dispatch.ViewModels.ELocate;
#endif
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Caliburn.Micro.Screen, IHandle<AppEvent>
    {
#if ELOCATE_SCREENS
        private async void AddELocate(ELocateModel eLocate)
        {
            if (eLocate == null) return;
            await _windowManager.ShowDialogAsync(new ELocateDetailViewModel(eLocate.ELocatorId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
            await GetELocates();
        }
#endif

        private async Task AddEmail(EmailAddressModel email)
        {
            if (email == null) return;
            await _windowManager.ShowDialogAsync(new EmailAddressViewModel(email.EmailAddressId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
            await GetEmailAddresses();
        }

        private async Task AddNote(AccountNoteModel note)
        {
            if (note == null) return;
            await _windowManager.ShowDialogAsync(new AccountNoteViewModel(note.Id, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            await GetAccountNotes();
        }

#if ONHOLD_SCREENS
        private async Task AddOnHold(Common.DTOs.OnHold.OnHoldDto onHold)
        {
            await _windowManager.ShowDialogAsync(new AccountOnHoldViewModel(onHold, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
            await GetOnholds();
        }
#endif
    }
}
