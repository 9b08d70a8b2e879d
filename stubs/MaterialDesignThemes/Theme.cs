// Stand-in for the theme types of the MaterialDesignThemes package (not served here), written from Dispatch.Theme
// (Theme.cs), which does:
//     ITheme theme = new PaletteHelper().GetTheme();
//     theme.SetBaseTheme(!darkTheme ? new MaterialDesignLightTheme() : (IBaseTheme)new MaterialDesignDarkTheme());
//     theme.SetPrimaryColor(color);  paletteHelper.SetTheme(theme);
// A theme here is a base (light or dark) and a primary colour; applying it writes the brushes the client's views name
// by {DynamicResource ...} into a resource dictionary. The colour values are the stand-in's own.
using System.Windows;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public enum BaseTheme
    {
        Light,
        Dark
    }

    public interface IBaseTheme
    {
        Color MaterialDesignPaper { get; }
        Color MaterialDesignBody { get; }
        Color MaterialDesignDarkDivider { get; }
    }

    public class MaterialDesignLightTheme : IBaseTheme
    {
        public Color MaterialDesignPaper { get; } = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
        public Color MaterialDesignBody { get; } = Color.FromArgb(0xDD, 0x00, 0x00, 0x00);
        public Color MaterialDesignDarkDivider { get; } = Color.FromArgb(0x1F, 0x00, 0x00, 0x00);
    }

    public class MaterialDesignDarkTheme : IBaseTheme
    {
        public Color MaterialDesignPaper { get; } = Color.FromArgb(0xFF, 0x30, 0x30, 0x30);
        public Color MaterialDesignBody { get; } = Color.FromArgb(0xDD, 0xFF, 0xFF, 0xFF);
        public Color MaterialDesignDarkDivider { get; } = Color.FromArgb(0x1F, 0xFF, 0xFF, 0xFF);
    }

    public interface ITheme
    {
        void SetBaseTheme(IBaseTheme baseTheme);

        void SetPrimaryColor(Color primaryColor);
    }

    internal sealed class Theme : ITheme
    {
        public Theme(IBaseTheme baseTheme, Color primaryColor)
        {
            Base = baseTheme;
            Primary = primaryColor;
        }

        // Until App.xaml's BundledTheme says otherwise: light and blue.
        public static Theme Default() => new Theme(new MaterialDesignLightTheme(), Colors.Blue);

        public IBaseTheme Base { get; private set; }
        public Color Primary { get; private set; }

        public void SetBaseTheme(IBaseTheme baseTheme) => Base = baseTheme;

        public void SetPrimaryColor(Color primaryColor) => Primary = primaryColor;

        public Theme Copy() => new Theme(Base, Primary);

        internal void ApplyTo(ResourceDictionary resources)
        {
            resources["MaterialDesignPaper"] = Brush(Base.MaterialDesignPaper);
            resources["MaterialDesignBody"] = Brush(Base.MaterialDesignBody);
            resources["MaterialDesignDarkDivider"] = Brush(Base.MaterialDesignDarkDivider);
            resources["MaterialDesignCheckBoxOn"] = Brush(Primary);
            resources["PrimaryHueLightBrush"] = Brush(Lighter(Primary));
            resources["PrimaryHueMidBrush"] = Brush(Primary);
            resources["PrimaryHueMidForegroundBrush"] = Brush(ForegroundOn(Primary));
        }

        private static SolidColorBrush Brush(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }

        // Half way from the colour to white.
        private static Color Lighter(Color c) =>
            Color.FromArgb(c.A, (byte)((c.R + 255) / 2), (byte)((c.G + 255) / 2), (byte)((c.B + 255) / 2));

        // Black text on a light colour, white text on a dark one.
        private static Color ForegroundOn(Color c) =>
            0.299 * c.R + 0.587 * c.G + 0.114 * c.B > 160 ? Colors.Black : Colors.White;
    }
}
