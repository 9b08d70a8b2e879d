/*
 * Lets a tester change the current user's admin, dispatcher and manager flags and compare them
 * with what the AppState role checks report. The constructor copies the flags from
 * AppState.CurrentUser into the bindable properties. It then fills the *Method properties from
 * AppState.UserIsAdmin, UserIsManager and UserIsDispatcher. Update writes the edited flags back
 * into the shared current user and reruns those checks, so the two sets of properties show whether
 * the role methods follow the flags.
 */
using Caliburn.Micro;
using Dispatch.Static;

namespace Dispatch.ViewModels.Testing;

public class UserTestingViewModel : Screen
{
    private bool _isAdmin;
    /// <summary>
    /// These hold the results of the AppState role methods, kept apart from the raw flags so both
    /// can be shown side by side.
    /// </summary>
    private bool _isAdminMethod;
    private bool _isDispatcher;
    private bool _isDispatcherMethod;
    private bool _isManager;
    private bool _isManagerMethod;

    public UserTestingViewModel()
    {
        SetValues();
        UpdateMethods();
    }

    public bool IsAdmin
    {
        get => _isAdmin;
        set
        {
            // The setter skips the change notification when the value is unchanged, and the other
            // five properties follow the same pattern.
            if (_isAdmin == value)
            {
                return;
            }

            _isAdmin = value;
            NotifyOfPropertyChange(nameof(IsAdmin));
        }
    }

    public bool IsAdminMethod
    {
        get => _isAdminMethod;
        set
        {
            if (_isAdminMethod == value)
            {
                return;
            }

            _isAdminMethod = value;
            NotifyOfPropertyChange(nameof(IsAdminMethod));
        }
    }

    public bool IsDispatcher
    {
        get => _isDispatcher;
        set
        {
            if (_isDispatcher == value)
            {
                return;
            }

            _isDispatcher = value;
            NotifyOfPropertyChange(nameof(IsDispatcher));
        }
    }

    public bool IsDispatcherMethod
    {
        get => _isDispatcherMethod;
        set
        {
            if (_isDispatcherMethod == value)
            {
                return;
            }

            _isDispatcherMethod = value;
            NotifyOfPropertyChange(nameof(IsDispatcherMethod));
        }
    }

    public bool IsManager
    {
        get => _isManager;
        set
        {
            if (_isManager == value)
            {
                return;
            }

            _isManager = value;
            NotifyOfPropertyChange(nameof(IsManager));
        }
    }

    public bool IsManagerMethod
    {
        get => _isManagerMethod;
        set
        {
            if (_isManagerMethod == value)
            {
                return;
            }

            _isManagerMethod = value;
            NotifyOfPropertyChange(nameof(IsManagerMethod));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public void Update()
    {
        // Writes go straight into the shared AppState.CurrentUser, so anything else reading that
        // user sees the new flags, not just this screen.
        AppState.CurrentUser.IsDispatcher = IsDispatcher;
        AppState.CurrentUser.IsManager = IsManager;
        AppState.CurrentUser.IsAdmin = IsAdmin;

        // Runs after the writes so that the *Method properties reflect the flags just set.
        UpdateMethods();
    }

    private void SetValues()
    {
        IsAdmin = AppState.CurrentUser.IsAdmin;
        IsDispatcher = AppState.CurrentUser.IsDispatcher;
        IsManager = AppState.CurrentUser.IsManager;
    }

    private void UpdateMethods()
    {
        IsAdminMethod = AppState.UserIsAdmin();
        IsManagerMethod = AppState.UserIsManager();
        IsDispatcherMethod = AppState.UserIsDispatcher();
    }
}
