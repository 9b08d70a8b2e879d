// Stand-in for MaterialDesignThemes.Wpf.BundledTheme (MaterialDesignThemes package, not served here): the resource
// dictionary an App.xaml merges to get the theme brushes the views name by {DynamicResource ...}
// (MaterialDesignPaper, MaterialDesignBody, MaterialDesignDarkDivider, MaterialDesignCheckBoxOn,
// PrimaryHueLightBrush, PrimaryHueMidBrush, PrimaryHueMidForegroundBrush), for example
//     <materialDesign:BundledTheme BaseTheme="Light" PrimaryColor="Blue" SecondaryColor="Lime" />
// Here PrimaryColor and SecondaryColor are WPF colours (a name such as "Blue" or "#FF2196F3"). SecondaryColor is
// taken (App.xaml sets it for the real package) but no view names a brush made from it.
using System.Windows;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public class BundledTheme : ResourceDictionary
    {
        public BundledTheme()
        {
            Theme = Theme.Default();
            Theme.ApplyTo(this);
        }

        internal Theme Theme { get; private set; }

        public BaseTheme BaseTheme
        {
            get => Theme.Base is MaterialDesignDarkTheme ? BaseTheme.Dark : BaseTheme.Light;
            set
            {
                Theme.SetBaseTheme(value == BaseTheme.Dark ? new MaterialDesignDarkTheme() : new MaterialDesignLightTheme());
                Theme.ApplyTo(this);
            }
        }

        public Color PrimaryColor
        {
            get => Theme.Primary;
            set
            {
                Theme.SetPrimaryColor(value);
                Theme.ApplyTo(this);
            }
        }

        public Color SecondaryColor { get; set; }

        internal void SetTheme(Theme theme)
        {
            Theme = theme.Copy();
            Theme.ApplyTo(this);
        }
    }
}
