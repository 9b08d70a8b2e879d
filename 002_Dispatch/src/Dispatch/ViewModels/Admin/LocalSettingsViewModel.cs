/*
 * Backs an admin screen for local settings. It loads the shared path settings plus the current
 * location's default values and tow yards, lets the user pick storage, secondary storage and
 * template folders and an invoice printer, then saves. The constructor builds three repositories
 * over the injected HTTP client factory and starts loading without waiting. Each dialog choice is
 * written to both Paths and AppState.Paths at once. Save persists application settings, sends
 * Paths to the path repository, and on success replaces AppState.Paths and closes the window.
 */
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Properties;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.Admin
{
    public class LocalSettingsViewModel : Screen
    {
        private readonly DefaultValueRepository _defaultValueRepository;

        private readonly IEventAggregator _eventAggregator;

        private readonly System.Net.Http.IHttpClientFactory _httpClientFactory;

        private readonly PathRepository _pathRepository;

        private readonly TowYardRepository _towYardRepository;

        private readonly IWindowManager _windowManager;

        private DefaultValueModel _defaultValues;

        private PathModel _paths;

        private BindableCollection<TowYardModel> _towYards;

        public LocalSettingsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
            System.Net.Http.IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _httpClientFactory = httpClientFactory;
            _defaultValueRepository = new DefaultValueRepository(_httpClientFactory);
            _towYardRepository = new TowYardRepository(_httpClientFactory);
            _pathRepository = new PathRepository(_httpClientFactory);
            // The load is started but not awaited, so the constructor returns before data arrives.
            // Bound controls fill in as each setter below raises its change notification.
            GetDefaultValues();
        }

        public DefaultValueModel DefaultValues
        {
            get => _defaultValues;

            set
            {
                // Assigning a value equal to the current one raises no change event.
                if (Equals(_defaultValues, value)) return;
                _defaultValues = value;
                NotifyOfPropertyChange(() => DefaultValues);
            }
        }

        public PathModel Paths
        {
            get => _paths;

            set
            {
                if (Equals(_paths, value)) return;
                _paths = value;
                NotifyOfPropertyChange(() => Paths);
            }
        }

        public BindableCollection<TowYardModel> TowYards
        {
            get => _towYards;

            set
            {
                if (Equals(_towYards, value)) return;
                _towYards = value;
                NotifyOfPropertyChange(() => TowYards);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public void OpenSecondaryStoragePathDialog()
        {
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Paths.SecondaryStoragePath = dialog.SelectedPath;
                // Raising the change for the whole Paths property makes bindings to its members
                // re-read the folder that was just set.
                NotifyOfPropertyChange("Paths");
                // AppState is updated right away, so the new folder is visible elsewhere even if
                // Save later fails or is never called.
                AppState.Paths.SecondaryStoragePath = Paths.SecondaryStoragePath;
            }
        }

        public void OpenStoragePathDialog()
        {
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Paths.StoragePath = dialog.SelectedPath;
                NotifyOfPropertyChange("Paths");
                AppState.Paths.StoragePath = Paths.StoragePath;
            }
        }

        public void OpenTemplatePathDialog()
        {
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Paths.TemplatePath = dialog.SelectedPath;
                NotifyOfPropertyChange("Paths");
                AppState.Paths.TemplatePath = Paths.TemplatePath;
            }
        }

        public async Task Save()
        {
            // This runs before and apart from the server update, so local settings are kept even
            // when the update below returns false or throws.
            Settings.Default.Save();
            
            try
            {
                var result = await _pathRepository.Update(Paths);

                // On success, AppState is pointed at this screen's Paths, a notification is shown
                // and the window closes. A false result leaves the window open and shows an error
                // in its own notification area.
                if (result)
                {
                    AppState.Paths = Paths;
                    NotificationHandler.ShowNotification("Success", "Settings successfully updated.",
                        NotificationType.Success, null, 5000);
                    await TryCloseAsync();
                    return;
                }

                NotificationHandler.ShowNotification("Unable to Save Settings", "See log for details.",
                    NotificationType.Error,
                    "LocalSettingsNotificationArea",
                    -1);
            }
            catch (AppException e)
            {
                // Only AppException is handled here; its message is shown in the window's
                // notification area and the window stays open.
                NotificationHandler.ShowNotification("Unable to Save Settings", e.Message, NotificationType.Error,
                    "LocalSettingsNotificationArea",
                    -1);
            }
        }

        public void SelectDefaultPrinter()
        {
            var dialog = new System.Windows.Forms.PrintDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The printer name goes on Paths so that Save sends it with the folders, and it is
                // mirrored to AppState at once.
                Paths.InvoicePrinter = dialog.PrinterSettings.PrinterName;
                AppState.Paths.InvoicePrinter = Paths.InvoicePrinter;
            }
        }

        private async Task GetDefaultValues()
        {
            // Paths is set before the awaits, so the folder fields bind first. Both requests use
            // the logged-in user's LocationId, so AppState.Token must already be set.
            Paths = AppState.Paths;
            DefaultValues = await _defaultValueRepository.Get(AppState.Token.User.LocationId);
            var towYards = await _towYardRepository.GetByLocation(AppState.Token.User.LocationId);
            // The tow yards are wrapped in a BindableCollection so the bound list can track later
            // changes.
            TowYards = new BindableCollection<TowYardModel>(towYards);
        }
    }
}
