/*
 * Opens a modal editing dialog for one account-related item and, once that dialog closes, reloads
 * the matching list so the screen shows any change. Each dialog is owned via SetOwnerToThis and
 * shares this view model's window manager, event aggregator and HTTP client factory.
 */
using Dispatch.ViewModels.OnHold;
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.ViewModels.ELocate;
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
        public async void AddELocate(ELocateModel eLocate)
        {
            if (eLocate == null) return;
            // The reload on the next line runs only after the dialog has closed, because
            // ShowDialogAsync is awaited.
            await _windowManager.ShowDialogAsync(new ELocateDetailViewModel(eLocate.ELocatorId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
            await GetELocates();
        }

        public async Task AddEmail(EmailAddressModel email)
        {
            if (email == null) return;
            await _windowManager.ShowDialogAsync(new EmailAddressViewModel(email.EmailAddressId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
            await GetEmailAddresses();
        }

        private async Task AddNote(AccountNoteModel note)
        {
            // A null note returns before any dialog opens, so the notes list is not reloaded
            // either.
            if (note == null) return;
            await _windowManager.ShowDialogAsync(new AccountNoteViewModel(note.Id, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            await GetAccountNotes();
        }

        private async Task AddOnHold(Common.DTOs.OnHold.OnHoldDto onHold)
        {
            // Unlike the other dialogs, this one receives the whole DTO and the current Account
            // rather than only an id.
            await _windowManager.ShowDialogAsync(new OnHoldViewModel(onHold, Account, _windowManager, _mapper, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            await GetOnholds();
        }
    }
}
