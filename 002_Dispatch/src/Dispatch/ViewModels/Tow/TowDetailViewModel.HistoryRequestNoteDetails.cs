/*
 * Opens modal dialogs for the current tow's processing history, its linked tow request and a
 * chosen tow note. Each handler builds a fresh view model from the tow or note id plus this
 * screen's shared services, then awaits ShowDialogAsync with SetOwnerToThis() so the dialog is
 * owned by this screen.
 */
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Models.TowNote;
using Dispatch.ViewModels.TowNote;
using Dispatch.ViewModels.TowRequest;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Refit;
using System;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using Dispatch.Services;
using MaterialDesignThemes.Wpf;
using Application = System.Windows.Application;

namespace Dispatch.ViewModels.Tow
{
    public partial class TowDetailViewModel : Screen, IHandle<AppEvent>
    {
        private async Task ProcessingHistoryDetail(object sender)
        {
            await _windowManager.ShowDialogAsync(new ProcessingHistoryViewModel(Tow.TowId, _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task OpenTowRequestDetail(object sender)
        {
            // Covers both an unloaded Tow and a tow with no linked request, so the .Value read
            // below cannot throw.
            if (Tow?.TowRequestId == null)
                return;
            await _windowManager.ShowDialogAsync(new TowRequestDetailViewModel(Tow.TowRequestId.Value, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }



        public async Task OpenTowNoteDetail(TowNoteModel towNote)
        {
            // A null note does nothing.
            if (towNote != null)
            {
                await _windowManager.ShowDialogAsync(new TowNoteViewModel(towNote.Id, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            }
        }
    }
}
