/*
 * Opens the email list dialogs and the role permissions window from the main view model. Each
 * method builds a fresh view model from the window manager, event aggregator, mapper and HTTP
 * client factory it holds, and passes SetOwnerToThis() as the window settings.
 */
using AutoMapper;
using AutoUpdaterDotNET;
using Caliburn.Micro;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Properties;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.Document;
using Dispatch.ViewModels.User;
using Dispatch.ViewModels.VisitorCalls;
using MailKit.Net.Smtp;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using NLog;
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using AutoCompleteTextBox.Helpers;
using Common.Classes;

#pragma warning disable CS0436 // Type conflicts with imported type

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        private async Task OpenAccountsEmailListAsync()
        {
            var vm = new EmailAddressSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory);
            // The dialog is modal, so this await finishes only when the user closes it.
            await _windowManager.ShowDialogAsync(vm, null, SetOwnerToThis());
        }
        private async Task OpenVisitorEmailsListAsync(int? id)
        {
            // With no id, nothing opens and the task completes at once.
            if (!id.HasValue)
            {
                return;
            }
            var vm = new EmailVisitorListViewModel(id.Value, _windowManager, _eventAggregator, _mapper, _httpClientFactory);
            await _windowManager.ShowDialogAsync(vm, null, SetOwnerToThis());
        }

        private async Task OpenRolePermissionsAsync()
        {
            var vm = new EmployeesViewModel(_httpClientFactory);
            // Unlike the email lists, this is a non-modal window, so the main window stays usable
            // while it is open.
            await _windowManager.ShowWindowAsync(vm, null, SetOwnerToThis());
        }

    }
}
