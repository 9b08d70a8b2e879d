using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.Interfaces;
using Dispatch.Classes;
using Dispatch.Common;
using Dispatch.Models;
using Dispatch.Models.Interfaces.Settings;
using Dispatch.Services.Interfaces;
using Dispatch.Services.RemoteServices.Notifications;
using Dispatch.Services.RemoteServices.Notifications.Interfaces;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.ActiveRides;
using Dispatch.ViewModels.Administration;
using Dispatch.ViewModels.Chase;
using Dispatch.ViewModels.Decline;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.Exceptions;
using Dispatch.ViewModels.Fleet;
using Dispatch.ViewModels.Invoice;
using Dispatch.ViewModels.Location;
using Dispatch.ViewModels.Member;
using Dispatch.ViewModels.News;
using Dispatch.ViewModels.On_Hold;
using Dispatch.ViewModels.PendingPickup;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.ReviewAccount;
using Dispatch.ViewModels.Security;
using Dispatch.ViewModels.Spotting;
using Dispatch.ViewModels.Survey;
using Dispatch.ViewModels.Todo;
using Dispatch.ViewModels.Tools;
using Dispatch.ViewModels.VehicleMapping;
using Dispatch.ViewModels.Violations;
using Dispatch.ViewModels.VirtualGate;
using Dispatch.ViewModels.Warranty;
using Dispatch.Widgets;
using Dispatch.Widgets.Integrations;
using Dispatch.Widgets.RideSharing;
using MaterialDesignThemes.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Notification.Wpf;
using Refit;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using MessageBox = System.Windows.MessageBox;

namespace Dispatch.ViewModels
{
	public partial class MainViewModel :
	Caliburn.Micro.Screen,
	Caliburn.Micro.IHandle<AppEvent>,
	Caliburn.Micro.IHandle<ClientEvent>
	{
		public async Task IccAnnualReport()
		{
			await _windowManager.ShowDialogAsync(new IccAnnualViewModel(_httpClientFactory), null, SetOwnerToThis());
		}
		public async Task MigrateOnHolds()
		{
			await _windowManager.ShowDialogAsync(new MigrateOnHoldsViewModel(_httpClientFactory, _mapper), null, SetOwnerToThis());
		}
		public async Task DoNotTow()
		{
			await _windowManager.ShowDialogAsync(new DoNotTowDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
		}
	}
}
