// Stand-in for the QuestPDF package (not served here): named colours as "#RRGGBB" / "#AARRGGBB" strings,
// the Material Design palette shades that the callers name (Colors.Grey.Lighten2, Colors.LightBlue.Lighten5, ...).

namespace QuestPDF.Helpers
{
    public static class Colors
    {
        public const string White = "#FFFFFF";
        public const string Transparent = "#00FFFFFF";

        public static class Grey
        {
            public const string Lighten3 = "#EEEEEE";
            public const string Lighten2 = "#E0E0E0";
        }

        public static class LightBlue
        {
            public const string Lighten5 = "#E1F5FE";
        }

        public static class LightGreen
        {
            public const string Lighten5 = "#F1F8E9";
        }

        public static class Yellow
        {
            public const string Lighten4 = "#FFF9C4";
        }

        public static class Orange
        {
            public const string Lighten5 = "#FFF3E0";
        }
    }
}
