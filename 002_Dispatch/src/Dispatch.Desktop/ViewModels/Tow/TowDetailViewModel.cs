using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Models.AuditEntry;
using Dispatch.Models.RideshareUpload;
using Dispatch.Models.Shared;
using Dispatch.Models.TowDocument;
using Dispatch.Models.TowDocumentUpload;
using Dispatch.Models.TowHistory;
using Dispatch.Models.TowLocation;
using Dispatch.Models.TowNote;
using Dispatch.Models.TowRequestPhoto;
using Dispatch.Models.TowStatusUpdate;
using Dispatch.ViewModels.Communications;
using Dispatch.ViewModels.TowNote;
using Dispatch.ViewModels.TowRequest;
using Dispatch.CustomServices;
using MaterialDesignThemes.Wpf;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Refit;
using System;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using Dispatch.Services;
using Application = System.Windows.Application;
using DayOfWeek = Dispatch.Models.DataType.DayOfWeek;
using Dispatch.Infrastructure;
using Dispatch.Infrastructure.Validation;

namespace Dispatch.ViewModels.Tow
{
    public partial class TowDetailViewModel : Screen, IHandle<AppEvent>
    {
        private async Task ProcessingHistoryDetail(object sender)
        {
            await _windowManager.ShowDialogAsync(new ProcessingHistoryViewModel(Tow.TowId, _httpClientFactory), null, SetOwnerToThis());
        }

        private async Task OpenTowRequestDetail(object sender)
        {
            if (Tow?.TowRequestId == null)
                return;
            await _windowManager.ShowDialogAsync(new TowRequestDetailViewModel(Tow.TowRequestId.Value, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }



        private async Task OpenTowNoteDetail(TowNoteModel towNote)
        {
            if (towNote != null)
            {
                await _windowManager.ShowDialogAsync(new TowNoteViewModel(towNote.Id, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            }
        }
    }
}
