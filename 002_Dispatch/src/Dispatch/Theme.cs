/*
 * Holds the current theme state and a name-sorted palette that is built once, when the class
 * initializes, from every Colors property not listed in _blacklist. Each palette entry is paired
 * with black or white text according to its perceived brightness. ChangeTheme sets the light or
 * dark base theme, looks up the named palette entry, applies its primary color through
 * PaletteHelper, and stores the resulting Color and TextColor brushes. ThemeColor is the type of
 * each palette entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;

namespace Dispatch
{
    public static class Theme
    {
        public static Brush Color { get; set; }
        public static ThemeColor SelectedTheme { get; set; }
        public static Brush TextColor { get; set; }
        public static string ThemeName { get; set; }

        private const string _colorBlack = "#FF000000";
        private const string _colorWhite = "#FFFFFFFF";

        /// <summary>
        /// Looks up themeName by exact, case-sensitive name; an unknown name returns before
        /// SetTheme, so neither the light/dark choice nor Color and TextColor change.
        /// </summary>
        public static void ChangeTheme(string themeName, bool darkTheme = false)
        {
            PaletteHelper paletteHelper = new PaletteHelper();
            ITheme theme = paletteHelper.GetTheme();
            IBaseTheme baseTheme = !darkTheme ? new MaterialDesignLightTheme() : (IBaseTheme)new MaterialDesignDarkTheme();
            theme.SetBaseTheme(baseTheme);

            var color = _themeColors.Find(t => t.ColorName == themeName);

            if (color == null) return;

            theme.SetPrimaryColor(color.PrimaryColor);
            // The color's ToString yields an #AARRGGBB string, which BrushConverter turns back
            // into a SolidColorBrush.
            Color = new BrushConverter().ConvertFromString(color.PrimaryColor.ToString()) as SolidColorBrush;
            TextColor = new SolidColorBrush(color.TextColor);

            theme.SetBaseTheme(baseTheme);
            paletteHelper.SetTheme(theme);
        }

        /// <summary>
        /// GetThemeColors skips these names. The list must stay declared above _themeColors,
        /// because static initializers run in textual order and would otherwise find it still null.
        /// </summary>
        public static List<string> _blacklist = new List<string>
        {"AliceBlue","AntiqueWhite","Aqua","Aquamarine","Azure","Beige","Bisque","BlanchedAlmond","BurlyWood",
        "Chartreuse","Coral","Cornsilk","Cyan","DarkGray","DarkKhaki","DarkOrange","DarkSalmon","DarkSeaGreen",
        "DarkTurquoise","DeepSkyBlue","FloralWhite","Fuchsia","Gainsboro","GhostWhite","Gold","Goldenrod","GreenYellow","Honeydew","Ivory",
        "Khaki","Lavender","LavenderBlush","LawnGreen","LemonChiffon","LightBlue","LightCyan","LightGoldenrodYellow","LightGray","LightGreen",
        "LightPink","LightSalmon","LightSkyBlue","LightSteelBlue","LightYellow","Lime","LimeGreen","Linen","MediumAquamarine","MediumPurple","MediumSpringGreen",
        "MediumTurquoise","MintCream","MistyRose","Moccasin","NavajoWhite","OldLace","Orange","PaleGoldenrod","PaleGreen","PaleTurquoise",
        "PaleVioletRed","PapayaWhip","PeachPuff","Pink","Plum","PowderBlue","RosyBrown","Salmon","SandyBrown","SeaShell","Silver","SkyBlue",
        "Snow","SpringGreen","Tan","Thistle","Transparent","Turquoise","Violet","Wheat","White","WhiteSmoke","Yellow","YellowGreen"};

        public static List<ThemeColor> GetThemeColors()
        {
            var themeColors = new List<ThemeColor>();

            var pCollection = typeof(System.Windows.Media.Colors).GetProperties().ToList();
            foreach (PropertyInfo item in pCollection)
            {
                if (_blacklist.Contains(item.Name)) continue;

                var primary = (System.Windows.Media.Color)item.GetValue(item, null);
                themeColors.Add(new ThemeColor()
                {
                    ColorName = item.Name,
                    PrimaryColor = primary,
                    TextColor = TextColorFor(primary)
                });

            }

            return themeColors.OrderBy(t => t.ColorName).ToList<ThemeColor>();
        }

        private static int Brightness(System.Windows.Media.Color c)
        {
            // Gives a weighted perceived brightness on a 0–255 scale. The weights sum to 1, so
            // white gives 255 and black gives 0; pure red (255,0,0) gives sqrt(15671), about 125.
            return (int)Math.Sqrt((c.R * c.R) * .241 +
                               (c.G * c.G) * .691 +
                               (c.B * c.B) * .068);
        }

        private static System.Windows.Media.Color TextColorFor(System.Windows.Media.Color c)
        {
            var black = (System.Windows.Media.Color)ColorConverter.ConvertFromString(_colorBlack);
            var white = (System.Windows.Media.Color)ColorConverter.ConvertFromString(_colorWhite);
            // With black at 0 and white at 255, this picks black text when brightness is above
            // 127.5, so red at 125 gets white text.
            return Brightness(c) - Brightness(black) > Brightness(white) - Brightness(c) ? black : white;
        }

        private static readonly List<ThemeColor> _themeColors = GetThemeColors();

    }

    public class ThemeColor
    {
        public string ColorName { get; set; }

        public System.Windows.Media.Color PrimaryColor { get; set; }
        public System.Windows.Media.Color TextColor { get; set; }
    }
}
