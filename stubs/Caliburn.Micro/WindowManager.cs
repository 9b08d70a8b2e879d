// Stand-in for Caliburn.Micro (not served here): the window manager. Showing a view needs Windows and the
// real package; this stand-in activates the screen it is handed and reports a dialog closed without a result.
namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null);

        Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null);
    }

    public class WindowManager : IWindowManager
    {
        public async Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            await ShowWindowAsync(rootModel, context, settings);
            return null;
        }

        public async Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            if (rootModel is IActivate activate)
            {
                await activate.ActivateAsync();
            }
        }
    }
}
