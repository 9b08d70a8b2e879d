using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Input;
using AutoMapper;
using Caliburn.Micro;
using Dispatch.DataAccess;
using Dispatch.Mapping;
using Dispatch.Static;
using Dispatch.ViewModels.User;
using Microsoft.Extensions.DependencyInjection;
using NLog;

namespace Dispatch
{
    /// <summary>
    /// Starts the program: one window manager, event aggregator, mapper and logger, the named HTTP clients the
    /// repositories ask for, and the login window first.
    /// </summary>
    public class Bootstrapper : BootstrapperBase
    {
        private IServiceProvider _container;

        public Bootstrapper()
        {
            // Initialize runs Configure, so the container exists before any view model is
            // resolved.
            Initialize();
        }

        protected override void Configure()
        {
            var services = new ServiceCollection();
            AppServices.Configure(services);
            _container = services.BuildServiceProvider();
            // Lets XAML actions pass $pressedkey as the pressed Key. It is null when the event
            // args are not KeyEventArgs.
            MessageBinder.SpecialValues.Add("$pressedkey", c => (c.EventArgs as KeyEventArgs)?.Key);
        }

        protected override object GetInstance(Type service, string key)
        {
            // The key is ignored, and an unregistered type throws instead of returning null.
            return _container.GetRequiredService(service);
        }

        protected override async void OnStartup(object sender, StartupEventArgs e)
        {
            // The login screen is the first window, and the later screens are opened from there.
            await DisplayRootViewForAsync<UserLoginViewModel>();
        }
    }

    /// <summary>
    /// What the container hands out: one window manager, event aggregator, mapper and logger, and the named HTTP
    /// clients the repositories ask for ("api" sends the logged-in user's token).
    /// </summary>
    public static class AppServices
    {
        public static void Configure(IServiceCollection services)
        {
            services.AddSingleton<IWindowManager, WindowManager>();
            services.AddSingleton<IEventAggregator, EventAggregator>();
            // The mapper is built once at startup from Maps, and IoC.Get<IMapper> callers share
            // it.
            services.AddSingleton<IMapper>(new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper());
            services.AddSingleton<ILogger>(LogManager.GetLogger("Dispatch"));
            // Must be transient because the HTTP client factory builds a fresh handler for each
            // pipeline it creates.
            services.AddTransient<BearerTokenHandler>();
            // ENV.ConnectionString must be an absolute URI. It is parsed when a client is created,
            // and a bad value throws there.
            services.AddHttpClient("api", c => c.BaseAddress = new Uri(ENV.ConnectionString))
                .AddHttpMessageHandler<BearerTokenHandler>();
            // No token handler is attached, so clickApi calls carry no Authorization header.
            services.AddHttpClient("clickApi", c => c.BaseAddress = new Uri(Properties.Settings.Default.ClickApiAddress));
            services.AddTransient<UserLoginViewModel>();
        }

        /// <summary>
        /// Sends the logged-in user's token with each call to the API.
        /// </summary>
        public class BearerTokenHandler : DelegatingHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // The token is read on every request, so a login after the client was created is
                // still picked up. With no token, the header is left unset.
                if (!string.IsNullOrEmpty(AppState.Token?.Token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AppState.Token.Token);
                }

                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
