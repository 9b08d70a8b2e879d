/*
 * Opens the main view's lookup-type and maintenance windows as modal dialogs. Each dialog action
 * builds a fresh view model around the shared HTTP client factory. It hands that view model to the
 * window manager with the settings from SetOwnerToThis and waits until the dialog closes.
 * ManageTest instead sends a fixed phone model straight to the phone client.
 */
using Caliburn.Micro;
using System;
using System.Threading.Tasks;
using System.Windows;
using AsyncAwaitBestPractices.MVVM;
using Dispatch.ViewModels.Manager;
using AsyncAwaitBestPractices;
using Dispatch.LayoutProviders;
using Dispatch.ViewModels.Scheduling;
using Dispatch.Resources;
using Application = System.Windows.Application;
using System.Text.Json;
using MessageBox = System.Windows.MessageBox;
using Notification.Wpf;
using Common.Classes;
using System.IO.Pipes;
using Dispatch.Models;
using Dispatch.Utilities;
using Microsoft.Extensions.Configuration;
using Common.Database.Models;
using Common.Interfaces;
using Common.Search;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.JwtBearer;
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


        public async Task ManagePhoneTypes()
        {
            // A new view model is built on each call, so the dialog starts from fresh state every
            // time it opens.
            var viewModel = new PhoneTypesViewModel(_httpClientFactory);
            // The null context and the owner settings are passed by position to Caliburn.Micro's
            // ShowDialogAsync, and the task finishes only after the dialog closes.
            await _windowManager.ShowDialogAsync(viewModel, null, SetOwnerToThis());
        }

        public async Task ModifyImages()
        {
            await _windowManager.ShowDialogAsync(new PruneImagesViewModel(_httpClientFactory), null, SetOwnerToThis());
        }

        public async Task ManageUploadDocuments()
        {
            var viewModel = new ManageUploadDocumentTypesViewModel(_httpClientFactory);
            await _windowManager.ShowDialogAsync(viewModel, null, SetOwnerToThis());
        }

        public async Task DispatchLog()
        {
            // The report viewer from the Reports namespace is opened the same way as the lookup
            // editors.
            await _windowManager.ShowDialogAsync(new Reports.DispatchLogViewModel(_httpClientFactory), null, SetOwnerToThis());
        }
        public async Task ManageSpecialty()
        {
            var viewModel = new SpecialtyTypesViewModel(_httpClientFactory);
            await _windowManager.ShowDialogAsync(viewModel,null, SetOwnerToThis());
        }

        public async Task ManageTest()
        {
            // The country code and number are fixed strings here rather than values taken from
            // input.
            var pm = new PhoneModel()
            {
                country_code = "1",
                phone_number = "5550100100"
            };
            // The request goes through the factory's phone client, and because nothing catches
            // here, any exception from it propagates out of this task.
            var x = await _httpClientFactory.PhoneClient.ApiPhoneGetAsync(pm);
        }
    }
}
