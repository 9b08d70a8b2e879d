// Stand-in for Caliburn.Micro (not served here): the event aggregator. A published message reaches each
// subscriber that implements IHandle<T> for the message's type; subscribers are held weakly.
using System.Reflection;

namespace Caliburn.Micro
{
    public interface IHandle<TMessage>
    {
        Task HandleAsync(TMessage message, CancellationToken cancellationToken);
    }

    public interface IEventAggregator
    {
        void Subscribe(object subscriber, Func<Func<Task>, Task> marshal);

        void Unsubscribe(object subscriber);

        Task PublishAsync(object message, Func<Func<Task>, Task> marshal, CancellationToken cancellationToken = default);
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly List<(WeakReference Subscriber, Func<Func<Task>, Task> Marshal)> _handlers = new();

        public void Subscribe(object subscriber, Func<Func<Task>, Task> marshal)
        {
            ArgumentNullException.ThrowIfNull(subscriber);

            lock (_handlers)
            {
                if (_handlers.All(h => !ReferenceEquals(h.Subscriber.Target, subscriber)))
                {
                    _handlers.Add((new WeakReference(subscriber), marshal));
                }
            }
        }

        /// <summary>
        /// A null subscriber is not rejected here; only dead entries are dropped. Caliburn.Micro
        /// throws ArgumentNullException.
        /// </summary>
        public void Unsubscribe(object subscriber)
        {
            lock (_handlers)
            {
                _handlers.RemoveAll(h => !h.Subscriber.IsAlive || ReferenceEquals(h.Subscriber.Target, subscriber));
            }
        }

        public async Task PublishAsync(object message, Func<Func<Task>, Task> marshal, CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(message);

            List<(object Subscriber, Func<Func<Task>, Task> Marshal)> targets;
            lock (_handlers)
            {
                _handlers.RemoveAll(h => !h.Subscriber.IsAlive);
                targets = _handlers.Select(h => (h.Subscriber.Target, h.Marshal)).Where(h => h.Target != null).ToList();
            }

            foreach (var (subscriber, subscriberMarshal) in targets)
            {
                foreach (var handler in subscriber.GetType().GetInterfaces()
                             .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IHandle<>)
                                         && i.GetGenericArguments()[0].IsInstanceOfType(message)))
                {
                    var method = handler.GetMethod(nameof(IHandle<object>.HandleAsync));
                    Task Invoke() => (Task)method!.Invoke(subscriber, new[] { message, (object)cancellationToken });
                    // Handlers run one after another here, under the subscriber's marshal if it
                    // has one, else the publisher's, else directly. Caliburn.Micro throws on a
                    // null marshal, runs the subscriber's marshal inside the publisher's, and
                    // awaits the handlers together.
                    await (subscriberMarshal ?? marshal ?? (f => f()))(Invoke);
                }
            }
        }
    }

    public static class EventAggregatorExtensions
    {
        public static void SubscribeOnPublishedThread(this IEventAggregator eventAggregator, object subscriber) =>
            eventAggregator.Subscribe(subscriber, f => f());

        public static void SubscribeOnBackgroundThread(this IEventAggregator eventAggregator, object subscriber) =>
            eventAggregator.Subscribe(subscriber, f => Task.Run(f));

        public static void SubscribeOnUIThread(this IEventAggregator eventAggregator, object subscriber) =>
            eventAggregator.Subscribe(subscriber, OnUIThreadAsync);

        public static Task PublishOnCurrentThreadAsync(this IEventAggregator eventAggregator, object message, CancellationToken cancellationToken = default) =>
            eventAggregator.PublishAsync(message, f => f(), cancellationToken);

        public static Task PublishOnBackgroundThreadAsync(this IEventAggregator eventAggregator, object message, CancellationToken cancellationToken = default) =>
            eventAggregator.PublishAsync(message, f => Task.Run(f), cancellationToken);

        public static Task PublishOnUIThreadAsync(this IEventAggregator eventAggregator, object message, CancellationToken cancellationToken = default) =>
            eventAggregator.PublishAsync(message, OnUIThreadAsync, cancellationToken);

        private static Task OnUIThreadAsync(Func<Task> action)
        {
            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            return dispatcher == null || dispatcher.CheckAccess() ? action() : dispatcher.InvokeAsync(action).Task.Unwrap();
        }
    }
}
