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

    public interface IViewAware
    {
        void AttachView(object view, object context = null);

        object GetView(object context = null);
    }

    public class ViewAware : PropertyChangedBase, IViewAware
    {
        public static readonly object DefaultContext = new();

        protected IDictionary<object, object> Views { get; } = new Dictionary<object, object>();

        public virtual void AttachView(object view, object context = null) => Views[context ?? DefaultContext] = view;

        public virtual object GetView(object context = null) => Views.TryGetValue(context ?? DefaultContext, out var view) ? view : null;
    }

    public class Screen : ViewAware, IActivate, IDeactivate
    {
        private string _displayName;
        private bool _isActive;
        private bool _isInitialized;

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

        public async Task ActivateAsync(CancellationToken cancellationToken = default)
        {
            if (IsActive)
            {
                return;
            }

            if (!_isInitialized)
            {
                _isInitialized = true;
                await OnInitializeAsync(cancellationToken);
            }

            IsActive = true;
            await OnActivateAsync(cancellationToken);
        }

        public async Task DeactivateAsync(bool close, CancellationToken cancellationToken = default)
        {
            if (IsActive)
            {
                IsActive = false;
                await OnDeactivateAsync(close, cancellationToken);
            }
        }

        public virtual Task<bool> CanCloseAsync(CancellationToken cancellationToken = default) => Task.FromResult(true);

        public virtual async Task TryCloseAsync(bool? dialogResult = null)
        {
            if (!await CanCloseAsync())
            {
                return;
            }

            await DeactivateAsync(true);
        }

        protected virtual Task OnInitializeAsync(CancellationToken cancellationToken) => Task.CompletedTask;

        protected virtual Task OnActivateAsync(CancellationToken cancellationToken) => Task.CompletedTask;

        protected virtual Task OnDeactivateAsync(bool close, CancellationToken cancellationToken) => Task.CompletedTask;
    }
}
