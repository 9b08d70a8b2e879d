using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.Checklist;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.Manager;
using Dispatch.ViewModels.OnProperty;
using Dispatch.ViewModels.PropertyManagement;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.Tow;
using Dispatch.ViewModels.TowOnSight;
using Dispatch.ViewModels.TowRequest;
using Dispatch.ViewModels.Truck;
using Dispatch.ViewModels.User;
using Dispatch.ViewModels.VehicleBuyer;
using Dispatch.ViewModels.VehicleProcessing;
using Dispatch.ViewModels.VisitorCalls;
using Dispatch.ViewModels.YardList;
using System.Net.Http;
using System.Text.Json;
using Common.Classes;

namespace Dispatch.ViewModels;

public partial class MainViewModel(
    IWindowManager windowManager,
    IEventAggregator eventAggregator,
    IHttpClientFactory httpClientFactory)
    : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
{
}
