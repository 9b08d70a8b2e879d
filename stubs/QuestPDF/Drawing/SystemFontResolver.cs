// Stand-in for the QuestPDF package (not served here): finds the font files the PDF is drawn with. Every family
// the layout asks for is drawn with the first sans-serif set found among the system fonts: Arial (Windows),
// Liberation Sans, or DejaVu Sans (on Linux under /usr/share/fonts/truetype/dejavu).

using PdfSharpCore.Fonts;

namespace QuestPDF.Drawing
{
    internal sealed class SystemFontResolver : IFontResolver
    {
        #region Fields

        private static readonly string[][] _candidates =
        {
            new[] { "arial.ttf", "arialbd.ttf", "ariali.ttf", "arialbi.ttf" },
            new[] { "LiberationSans-Regular.ttf", "LiberationSans-Bold.ttf", "LiberationSans-Italic.ttf", "LiberationSans-BoldItalic.ttf" },
            new[] { "DejaVuSans.ttf", "DejaVuSans-Bold.ttf", "DejaVuSans-Oblique.ttf", "DejaVuSans-BoldOblique.ttf" }
        };

        private static readonly object _lock = new object();
        private static string[] _faces;

        #endregion

        public string DefaultFontName => MigraDocLayout.FontName;

        /// <summary>Installs the resolver (when system fonts were found; else PdfSharpCore's own stays).</summary>
        public static void Install()
        {
            lock (_lock)
            {
                if (!(GlobalFontSettings.FontResolver is SystemFontResolver) && Faces() != null)
                    GlobalFontSettings.FontResolver = new SystemFontResolver();
            }
        }

        /// <summary>The font file for a face: regular, bold, italic, bold italic; null when none was found.</summary>
        public static string FaceFile(bool bold, bool italic) => Faces()?[(bold ? 1 : 0) + (italic ? 2 : 0)];

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) => new FontResolverInfo(FaceFile(isBold, isItalic));

        public byte[] GetFont(string faceName) => File.ReadAllBytes(faceName);

        private static string[] Faces()
        {
            lock (_lock)
            {
                if (_faces != null)
                    return _faces;

                var folders = new[]
                {
                    Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                    "/usr/share/fonts",
                    "/usr/local/share/fonts",
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts")
                };
                var files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var folder in folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
                {
                    try
                    {
                        foreach (var file in Directory.EnumerateFiles(folder, "*.ttf", SearchOption.AllDirectories))
                            files.TryAdd(Path.GetFileName(file), file);
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                    }
                }

                foreach (var set in _candidates)
                {
                    if (files.ContainsKey(set[0]))
                    {
                        // A missing style falls back to the regular face.
                        _faces = set.Select(name => files.TryGetValue(name, out var path) ? path : files[set[0]]).ToArray();
                        break;
                    }
                }
                return _faces;
            }
        }
    }
}
