/*
 * Declares four readonly fields of the partial class Main: an auto-update service, an AutoMapper
 * mapper, online settings and a snackbar message queue.
 */
using AutoUpdaterDotNET;
using Dispatch.Models;
using Microsoft.Extensions.DependencyInjection;
using System.Windows;
using Dispatch.Reports;
using MaterialDesignThemes.Wpf;

namespace Dispatch.UI.Main;

public partial class Main
{
    private readonly AutoUpdateService _autoUpdate;
    private readonly AutoMapper.IMapper _mapper;
    private readonly IOnlineSettingsManager _onlineSettings;
    private readonly SnackbarMessageQueue _snackbarMessageQueue;
}
