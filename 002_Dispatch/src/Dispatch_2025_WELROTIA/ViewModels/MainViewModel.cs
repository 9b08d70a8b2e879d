using Caliburn.Micro;
using System;
using System.Threading.Tasks;
using System.Windows;
using Dispatch.ViewModels.Manager;
using Application = System.Windows.Application;
using System.Text.Json;
using MessageBox = System.Windows.MessageBox;
using Notification.Wpf;
using Common.Classes;
using System.IO.Pipes;
using Dispatch.Models;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Refit;
using NLog;
using FluentValidation;


namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {


#if NOT_IN_SOURCE // job 54: PhoneTypesViewModel, ManageUploadDocumentTypesViewModel, SpecialtyTypesViewModel and the PhoneClient exist nowhere
        public async Task ManagePhoneTypes()
        {
            var viewModel = new PhoneTypesViewModel(_httpClientFactory);
            await _windowManager.ShowDialogAsync(viewModel, null, SetOwnerToThis());
        }
#endif

        public async Task ModifyImages()
        {
            await _windowManager.ShowDialogAsync(new PruneImagesViewModel(_httpClientFactory), null, SetOwnerToThis());
        }

#if NOT_IN_SOURCE // job 54: PhoneTypesViewModel, ManageUploadDocumentTypesViewModel, SpecialtyTypesViewModel and the PhoneClient exist nowhere
        public async Task ManageUploadDocuments()
        {
            var viewModel = new ManageUploadDocumentTypesViewModel(_httpClientFactory);
            await _windowManager.ShowDialogAsync(viewModel, null, SetOwnerToThis());
        }
#endif

        public async Task DispatchLog()
        {
            await _windowManager.ShowDialogAsync(new Reports.DispatchLogViewModel(_httpClientFactory), null, SetOwnerToThis());
        }
#if NOT_IN_SOURCE // job 54: PhoneTypesViewModel, ManageUploadDocumentTypesViewModel, SpecialtyTypesViewModel and the PhoneClient exist nowhere
        public async Task ManageSpecialty()
        {
            var viewModel = new SpecialtyTypesViewModel(_httpClientFactory);
            await _windowManager.ShowDialogAsync(viewModel,null, SetOwnerToThis());
        }
#endif

#if NOT_IN_SOURCE // job 54: PhoneTypesViewModel, ManageUploadDocumentTypesViewModel, SpecialtyTypesViewModel and the PhoneClient exist nowhere
        public async Task ManageTest()
        {
            var pm = new PhoneModel()
            {
                country_code = "1",
                phone_number = "5550100100"
            };
            var x = await _httpClientFactory.PhoneClient.ApiPhoneGetAsync(pm);
        }
#endif
    }
}
