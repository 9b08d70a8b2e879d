using AutoMapper.Features;
using AutoUpdaterDotNET;
using Caliburn.Micro;
using Common.Classes;
using Common.Enummerations;
using Common.Uttilites;
using Dispatch.EventModels;
using Dispatch.Models;
using Dispatch.Models.App;
using Dispatch.Modules.ShipMapping;
using Dispatch.Services;
using Dispatch.Services.Provider;
using Dispatch.ViewModels.AccountClear;
using Dispatch.ViewModels.Dashboards;
using Dispatch.ViewModels.Delivery;
using Dispatch.ViewModels.IFAC;
using Dispatch.ViewModels.Inventory;
using Dispatch.ViewModels.Job;
using Dispatch.ViewModels.Manager;
using Dispatch.ViewModels.Pan;
using Dispatch.ViewModels.User;
using Dispatch.ViewModels.Utility;
using Dispatch.ViewModels.Utility.PasswordReset;
using Dispatch.Views;
using Dispatch.Views.AccountClear.ItemDetails;
using Dispatch.Views.AccountClear.JobAccountClear;
using Dispatch.Views.Delivery;
using Dispatch.Views.Delivery.Waive;
using Dispatch.Views.Inventory;
using Dispatch.Views.Job;
using Dispatch.Views.Job.BookingItemDetails;
using Dispatch.Views.Manager;
using Dispatch.Views.Pan;
using Dispatch.Views.Pan.Payment;
using Dispatch.Views.Pan.PickupAndDelivery;
using Dispatch.Views.Pan.PODHistory;
using Dispatch.Views.Pan.ShootingAgent.DriverTrip;
using Dispatch.Views.Pan.ShootingAgent.Events;
using Dispatch.Views.Pan.ShootingAgent.ShootingAgent;
using Dispatch.Views.User;
using MaterialDesignColors;
using MaterialDesignThemes.Wpf;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using NLog;
using Refit;
using System;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using Notification.Wpf;
using Dispatch.ViewModels.Job.BookingExcel;
using Dispatch.Views.Manager.Logs;
using Dispatch.ViewModels.Job.BookingItemDetails;
using Dispatch.Views.User.Department;
using Dispatch.ViewModels.Dashboards.MainDashboard;
using Dispatch.ViewModels.Pickup.PODHistory;
using Dispatch.ViewModels.Inventory.OnHand;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen,
        IHandle<AppEvent>,
        IHandle<ClientEvent>
    {

        private async Task ShowSendMessageView()
        {
            await _windowManager.ShowDialogAsync(new SendMessageViewModel(_eventAggregator), null, this.SetOwnerToThis());
        }

        private async Task ShowUserLocationsView()
        {
            await _windowManager.ShowDialogAsync(new UserLocationsViewModel(_eventAggregator, _httpClientFactory), null, this.SetOwnerToThis());
        }

        private async Task ShowAccountClearView()
        {
            await _windowManager.ShowDialogAsync(new AccountClearViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, this.SetOwnerToThis());
        }
    }
}
