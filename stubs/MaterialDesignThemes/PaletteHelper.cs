// Stand-in for MaterialDesignThemes.Wpf.PaletteHelper (MaterialDesignThemes package, not served here), written from
// Dispatch.Theme.ChangeTheme: `new PaletteHelper()`, `GetTheme()` (an ITheme to change) and `SetTheme(theme)`.
// The theme lives in the application's resources: the BundledTheme merged there (App.xaml), else the application's
// own dictionary. Without a running Application, GetTheme gives the default light theme and SetTheme keeps nothing.
using System.Windows;

namespace MaterialDesignThemes.Wpf
{
    public class PaletteHelper
    {
        /// <summary>
        /// The real PaletteHelper throws from GetTheme and SetTheme when no application runs; this
        /// stub does not.
        /// </summary>
        public ITheme GetTheme()
        {
            var bundled = FindBundledTheme(Application.Current?.Resources);
            return bundled != null ? bundled.Theme.Copy() : Theme.Default();
        }

        public void SetTheme(ITheme theme)
        {
            var resources = Application.Current?.Resources;
            if (resources == null || theme is not Theme applied) return;

            var bundled = FindBundledTheme(resources);
            if (bundled != null)
            {
                bundled.SetTheme(applied);
            }
            else
            {
                applied.ApplyTo(resources);
            }
        }

        private static BundledTheme FindBundledTheme(ResourceDictionary resources)
        {
            if (resources == null) return null;
            if (resources is BundledTheme bundled) return bundled;

            foreach (var merged in resources.MergedDictionaries)
            {
                var found = FindBundledTheme(merged);
                if (found != null) return found;
            }

            return null;
        }
    }
}
