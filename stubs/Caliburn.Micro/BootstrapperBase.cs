// Stand-in for Caliburn.Micro (not served here): the bootstrapper base. It hooks the application's start
// and hands IoC the container of the derived bootstrapper.
using System.Windows;

namespace Caliburn.Micro
{
    public abstract class BootstrapperBase
    {
        public void Initialize()
        {
            IoC.GetInstance = GetInstance;
            Configure();

            if (Application.Current != null)
            {
                Application.Current.Startup += (sender, e) => OnStartup(sender, e);
            }
        }

        protected virtual void Configure()
        {
        }

        protected virtual object GetInstance(Type service, string key) => Activator.CreateInstance(service);

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }

        protected Task DisplayRootViewForAsync<TViewModel>(IDictionary<string, object> settings = null) =>
            IoC.Get<IWindowManager>().ShowWindowAsync(IoC.Get<TViewModel>(), null, settings);
    }
}
