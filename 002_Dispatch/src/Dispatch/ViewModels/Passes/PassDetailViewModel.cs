/*
 * Backs a WPF screen for creating or editing one pass, using Caliburn.Micro for change
 * notification and closing. The choice of constructor sets the mode. Without an id, the screen
 * starts from an empty PassDto with a blank template. With an id, it fetches the pass through
 * PassRepository and sets _editing, which later makes Save call Update instead of Create. The
 * file-dialog methods write an image's bytes or a file path straight into the current Pass, then
 * announce a change to Pass. A successful save publishes a "PassUpdated" message and closes the
 * screen; a thrown exception shows an error notification instead.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using Caliburn.Micro;
using Common.DTOs.Account;
using Common.DTOs.Passes;
using Dispatch.Classes;
using Dispatch.Providers;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.Passes;

public class PassDetailViewModel : Caliburn.Micro.Screen
{
    #region Fields

    private readonly IEventAggregator _eventAggregator;
    private readonly PassRepository _passRepository;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Set only by the id constructor; Save reads it to choose Update over Create.
    /// </summary>
    private bool _editing;
    private PassDto _pass;
    private BindableCollection<PassTemplateDto> _passTemplates;
    private AccountNameDto? _selectedAccount;
    private AccountProvider _accountProvider = new();

    #endregion Fields

    #region Constructors

    public PassDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _passRepository = new PassRepository(httpClientFactory);
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        CreateTemplates();
        // A new pass starts with an empty template object, so Pass.Template is not null before
        // anything is loaded.
        Pass = new PassDto { Template = new PassTemplateDto() };
    }

    public PassDetailViewModel(int passId, IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _passRepository = new PassRepository(httpClientFactory);
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Must run before GetPass, which looks up the loaded pass's template in PassTemplates.
        CreateTemplates();
        // GetPass is not awaited, so the constructor returns before the pass arrives and Pass
        // stays unset until the fetch completes; a failed fetch leaves it unset.
        GetPass(passId);
        _editing = true;
    }

    #endregion Constructors

    #region Properties

    public AccountProvider AccountProvider
    {
        get => _accountProvider;
        set
        {
            if (Equals(_accountProvider, value))
                return;
            _accountProvider = value;
            NotifyOfPropertyChange(nameof(AccountProvider));
        }
    }

    public PassDto Pass
    {
        get => _pass;
        set
        {
            if (Equals(_pass, value))
                return;
            _pass = value;
            NotifyOfPropertyChange(nameof(Pass));
        }
    }

    public BindableCollection<PassTemplateDto> PassTemplates
    {
        get => _passTemplates;
        set
        {
            if (Equals(_passTemplates, value))
                return;
            _passTemplates = value;
            NotifyOfPropertyChange(nameof(PassTemplates));
        }
    }

    public AccountNameDto? SelectedAccount
    {
        get => _selectedAccount;
        set
        {
            if (Equals(_selectedAccount, value))
                return;
            _selectedAccount = value;
            NotifyOfPropertyChange(nameof(SelectedAccount));
        }
    }

    #endregion Properties

    #region Methods

    public void AddImage()
    {
        using var openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = "Image Files|*.jpg;*.jpeg;*.png";
        openFileDialog.Title = "Select an image";
        openFileDialog.RestoreDirectory = true;

        // Cancelling the dialog leaves Pass untouched.
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            // The whole file is read into memory and stored as bytes on the pass, unlike the upper
            // and lower images, which keep only a path.
            Pass.PassImage = File.ReadAllBytes(openFileDialog.FileName);
            // Changing a member of Pass does not go through the Pass setter, so the change is
            // announced explicitly for bindings on Pass to refresh.
            NotifyOfPropertyChange(() => Pass);
        }
    }
    public async Task Close()
    {
        await TryCloseAsync();
    }

    public void OpenLowerImmagePathDialog()
    {
        using var openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = "Image Files|*.jpg;*.jpeg;*.png";
        openFileDialog.Title = "Select an image";
        openFileDialog.RestoreDirectory = true;
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            // Only the chosen path is stored; the file itself is not read here.
            Pass.LowerImagePath = openFileDialog.FileName;
            NotifyOfPropertyChange(() => Pass);
        }
    }

    public void OpenUpperImmagePathDialog()
    {
        using var openFileDialog = new OpenFileDialog();

        openFileDialog.Filter = "Image Files|*.jpg;*.jpeg;*.png";
        openFileDialog.Title = "Select an image";
        openFileDialog.RestoreDirectory = true;
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            Pass.UpperImagePath = openFileDialog.FileName;
            NotifyOfPropertyChange(() => Pass);
        }
    }

    public async Task Save()
    {
        try
        {
            var result = false;

            if (_editing)
            {
                result = await _passRepository.Update(Pass);
            }
            else
            {
                // Only a new pass takes its account from the selection, and with nothing selected
                // AccountId becomes null; an edited pass keeps the AccountId it was loaded with.
                Pass.AccountId = SelectedAccount?.AccountId;
                var r = await _passRepository.Create(Pass);
                // Create returns a number, and any value above zero counts as success; a return of
                // 0 leaves result false, so the screen stays open and no message is shown.
                result = r > 0;
            }

            if (result)
            {
                // The message is the plain string "PassUpdated", so only handlers subscribed for
                // string messages receive it.
                await _eventAggregator.PublishOnBackgroundThreadAsync("PassUpdated");
                await TryCloseAsync();
            }
        }
        catch (Exception e)
        {
            // Any exception from Update or Create ends here, and the screen stays open with the
            // user's input intact.
            NotificationHandler.ShowNotification("Unable to save pass", e.Message,
                NotificationType.Error);
        }
    }

    private void CreateTemplates()
    {
        // Only one template is offered, with all five content flags set; its TemplateId is left at
        // its default value.
        PassTemplates = new BindableCollection<PassTemplateDto>
        {
            new()
            {
                Name = "TwoPassWithImageWithDatePanel",
                HasLine1 = true,
                HasLine2 = true,
                HasLine3 = true,
                HasUpperImage = true,
                HasLowerImage = true
            }
        };
    }

    private async Task GetPass(int passId)
    {
        try
        {
            Pass = await _passRepository.Get(passId);
            // Pairs the loaded pass with the entry in PassTemplates that has the same TemplateId;
            // with no match, Template becomes null.
            Pass.Template = PassTemplates.FirstOrDefault(t => t.TemplateId == Pass.TemplateId);
        }
        catch (Exception e)
        {
            NotificationHandler.ShowNotification("Unable to load pass", e.Message,
                NotificationType.Error);
        }
    }
    private dynamic SetOwnerToThis()
    {
        dynamic settings = new ExpandoObject();
        // Owner is null when the view is not a Window.
        settings.Owner = GetView() as Window;

        return settings;
    }
    #endregion Methods
}
