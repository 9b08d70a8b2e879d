/*
 * Opens three modal dialogs from the main window: an ICC annual report, an on-hold migration and a
 * do-not-tow detail screen. Each command builds a new view model from services held by
 * MainViewModel, passes a null context, takes window settings from SetOwnerToThis, and awaits
 * until the dialog closes.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.Location;
using Dispatch.ViewModels.Reports;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Notification.Wpf;
using Refit;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using MaterialDesignThemes.Wpf;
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
			// Of the three dialogs, only this one receives the AutoMapper instance.
			await _windowManager.ShowDialogAsync(new MigrateOnHoldsViewModel(_httpClientFactory, _mapper), null, SetOwnerToThis());
		}
		public async Task DoNotTow()
		{
			// Unlike the other two dialogs, this view model also receives the window manager and
			// event aggregator.
			await _windowManager.ShowDialogAsync(new DoNotTowDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
		}
	}
}
