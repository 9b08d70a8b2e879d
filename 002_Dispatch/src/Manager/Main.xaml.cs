using AutoUpdaterDotNET;
using Dispatch.Models;
using Dispatch.UI.Services;
using Microsoft.Extensions.DependencyInjection;
using System.Windows;
using Dispatch.Printing.Interface;
using Dispatch.Reports;
using Dispatch.Resources;
using Dispatch.UI.Settings;
using Dispatch.UI.Settings.Interface;
using MaterialDesignThemes.Wpf;

namespace Dispatch.UI.Main;

public partial class Main
{
    private readonly AutoUpdateService _autoUpdate;
    private readonly AutoMapper.IMapper _mapper;
    private readonly IOnlineSettingsManager _onlineSettings;
    private readonly SnackbarMessageQueue _snackbarMessageQueue;
}
