// Stand-in for Caliburn.Micro (not served here): Screen with its activation, deactivation and closing,
// written from the client's calls. A view is attached only where a window shows the screen.
namespace Caliburn.Micro
{
    public interface IActivate
    {
        bool IsActive { get; }

        Task ActivateAsync(CancellationToken cancellationToken = default);
    }

    public interface IDeactivate
    {
        Task DeactivateAsync(bool close, CancellationToken cancellationToken = default);
    }

    public class ViewAware : PropertyChangedBase
    {
        private static readonly object DefaultContext = new();

        /// <summary>The views showing this screen; none where no window shows it.</summary>
        protected IDictionary<object, object> Views { get; } = new Dictionary<object, object>();

        public virtual object GetView(object context = null) => Views.TryGetValue(context ?? DefaultContext, out var view) ? view : null;
    }

    public class Screen : ViewAware, IActivate, IDeactivate
    {
        private string _displayName;
        private bool _isActive;

        public Screen()
        {
            _displayName = GetType().FullName;
        }

        public virtual string DisplayName
        {
            get => _displayName;
            set => Set(ref _displayName, value);
        }

        public bool IsActive
        {
            get => _isActive;
            private set => Set(ref _isActive, value);
        }

        public Task ActivateAsync(CancellationToken cancellationToken = default)
        {
            IsActive = true;
            return Task.CompletedTask;
        }

        public async Task DeactivateAsync(bool close, CancellationToken cancellationToken = default)
        {
            if (IsActive)
            {
                IsActive = false;
                await OnDeactivateAsync(close, cancellationToken);
            }
        }

        public virtual async Task TryCloseAsync(bool? dialogResult = null)
        {
            await DeactivateAsync(true);
        }

        protected virtual Task OnDeactivateAsync(bool close, CancellationToken cancellationToken) => Task.CompletedTask;
    }
}
