using Caliburn.Micro;
using Common.Classes;
using Common.Classes.DTO.Reminder.Checklist;
using Dispatch.Models;
using Dispatch.Models.Checklist;
using Dispatch.ViewModels.Calendar;
using Dispatch.ViewModels.Checklist;
using Dispatch.ViewModels.Chemical;
using Dispatch.ViewModels.CompanyProperty;
using Dispatch.ViewModels.Contractor;
using Dispatch.ViewModels.Document;
using Dispatch.ViewModels.Document.MaterialBillOfLading;
using Dispatch.ViewModels.Document.Regulatory;
using Dispatch.ViewModels.Document.RentalCompany;
using Dispatch.ViewModels.Document.Review;
using Dispatch.ViewModels.Document.ReviewSubmission;
using Dispatch.ViewModels.Document.Unit34Report;
using Dispatch.ViewModels.Document.UnitCheck;
using Dispatch.ViewModels.DutyAssign;
using Dispatch.ViewModels.File;
using Dispatch.ViewModels.Invoice;
using Dispatch.ViewModels.Media;
using Dispatch.ViewModels.PropertyManagement;
using Dispatch.ViewModels.Rack;
using Dispatch.ViewModels.Reminder;
using Dispatch.ViewModels.SafetyClip;
using Dispatch.ViewModels.Sds;
using Dispatch.ViewModels.SelfService;
using Dispatch.ViewModels.Settings;
using Dispatch.ViewModels.Signal;
using Dispatch.ViewModels.User;
using MaterialDesignThemes.Wpf;
using Microsoft.AspNetCore.SignalR.Client;
using System.Threading.Tasks;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen,
        IHandle<AppEvent>,
        IHandle<ClientEvent>
    {
        public async Task OpenPropertyManagement()
        {
            await _windowManager.ShowWindowAsync(new PropertyManagementViewModel(_windowManager, _eventAggregator, _httpClientFactory, true), null, SetOwnerToThis());
        }

        public async Task ChangePassword()
        {
            await _windowManager.ShowDialogAsync(new UserChangePasswordViewModel(_windowManager, _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task OpenUserTheme()
        {
            await _windowManager.ShowWindowAsync(new UserThemeViewModel(_httpClientFactory), null, SetOwnerToThis());
        }
    }
}
