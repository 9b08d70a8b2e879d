// Stand-in for the QuestPDF package (not served here): writes the document as an XPS package (GenerateXps).
// The pages are laid out and drawn as for the PDF; the drawn PDF is read back with PdfPig (served) and each
// page's shapes (shading, borders, lines) and words are written at the same places as XPS Path and Glyphs
// elements, the fonts (SystemFontResolver's files) going into the package. Images are not carried over.

using System.Globalization;
using System.IO.Compression;
using System.Text;
using System.Xml;
using QuestPDF.Elements;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Graphics.Colors;
using PigDocument = UglyToad.PdfPig.PdfDocument;

namespace QuestPDF.Drawing
{
    internal static class XpsWriter
    {
        #region Fields

        private const string XpsNamespace = "http://schemas.microsoft.com/xps/2005/06";
        private const string RelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";
        private const string RequiredResource = "http://schemas.microsoft.com/xps/2005/06/required-resource";

        /// <summary>XPS measures in 1/96 inch, PDF in points (1/72 inch).</summary>
        private const double Scale = 96.0 / 72.0;

        #endregion

        public static void Write(DocumentModel model, Stream stream)
        {
            var renderer = PdfWriter.Render(model);
            using var pdf = new MemoryStream();
            renderer.PdfDocument.Save(pdf, false);

            using var reader = PigDocument.Open(pdf.ToArray());
            using var package = new ZipArchive(stream, ZipArchiveMode.Create, true);

            WriteEntry(package, "[Content_Types].xml",
                "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                "<Default Extension=\"fdseq\" ContentType=\"application/vnd.ms-package.xps-fixeddocumentsequence+xml\"/>" +
                "<Default Extension=\"fdoc\" ContentType=\"application/vnd.ms-package.xps-fixeddocument+xml\"/>" +
                "<Default Extension=\"fpage\" ContentType=\"application/vnd.ms-package.xps-fixedpage+xml\"/>" +
                "<Default Extension=\"ttf\" ContentType=\"application/vnd.ms-opentype\"/>" +
                "</Types>");
            WriteEntry(package, "_rels/.rels",
                $"<Relationships xmlns=\"{RelationshipsNamespace}\">" +
                "<Relationship Id=\"R0\" Type=\"http://schemas.microsoft.com/xps/2005/06/fixedrepresentation\" Target=\"/FixedDocumentSequence.fdseq\"/>" +
                "</Relationships>");
            WriteEntry(package, "FixedDocumentSequence.fdseq",
                $"<FixedDocumentSequence xmlns=\"{XpsNamespace}\"><DocumentReference Source=\"/Documents/1/FixedDocument.fdoc\"/></FixedDocumentSequence>");

            var fonts = new Dictionary<string, string>();
            var document = new StringBuilder($"<FixedDocument xmlns=\"{XpsNamespace}\">");

            foreach (var page in reader.GetPages())
            {
                var width = page.Width * Scale;
                var height = page.Height * Scale;
                var pageFonts = new HashSet<string>();
                var content = new StringBuilder();
                using (var xml = XmlWriter.Create(content, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
                {
                    xml.WriteStartElement("FixedPage", XpsNamespace);
                    xml.WriteAttributeString("Width", Number(width));
                    xml.WriteAttributeString("Height", Number(height));
                    xml.WriteAttributeString("xml", "lang", null, "und");

                    var paths = page.Paths.Where(p => !p.IsClipping).ToList();
                    foreach (var path in paths.Where(p => p.IsFilled))
                        WritePath(xml, path, page.Height, true);
                    foreach (var path in paths.Where(p => p.IsStroked))
                        WritePath(xml, path, page.Height, false);

                    foreach (var word in page.GetWords())
                    {
                        var first = word.Letters[0];
                        var name = first.FontName ?? string.Empty;
                        // The face is chosen only by whether the PDF font name contains Bold,
                        // Italic or Oblique, so the font family set in the text style plays no
                        // part here, unlike QuestPDF, which draws with the family the style names.
                        var bold = name.Contains("Bold", StringComparison.OrdinalIgnoreCase);
                        var italic = name.Contains("Italic", StringComparison.OrdinalIgnoreCase) || name.Contains("Oblique", StringComparison.OrdinalIgnoreCase);
                        var file = SystemFontResolver.FaceFile(bold, italic);
                        // Text in a face for which SystemFontResolver gives no file is left off
                        // the page in this stub, whereas QuestPDF keeps that text in its XPS
                        // output.
                        if (file == null)
                            continue;
                        if (!fonts.TryGetValue(file, out var part))
                        {
                            part = $"/Resources/Fonts/{fonts.Count}.ttf";
                            fonts[file] = part;
                            var entry = package.CreateEntry(part.TrimStart('/'));
                            using var target = entry.Open();
                            using var source = File.OpenRead(file);
                            source.CopyTo(target);
                        }
                        pageFonts.Add(part);

                        var size = first.PointSize > 0 ? first.PointSize : first.FontSize;
                        xml.WriteStartElement("Glyphs", XpsNamespace);
                        xml.WriteAttributeString("FontUri", part);
                        xml.WriteAttributeString("FontRenderingEmSize", Number(size * Scale));
                        xml.WriteAttributeString("OriginX", Number(first.StartBaseLine.X * Scale));
                        xml.WriteAttributeString("OriginY", Number((page.Height - first.StartBaseLine.Y) * Scale));
                        xml.WriteAttributeString("UnicodeString", word.Text.StartsWith("{") ? "{}" + word.Text : word.Text);
                        xml.WriteAttributeString("Fill", Color(first.FillColor ?? first.Color));
                        xml.WriteEndElement();
                    }

                    xml.WriteEndElement();
                }

                var pagePart = $"Documents/1/Pages/{page.Number}.fpage";
                WriteEntry(package, pagePart, content.ToString());
                WriteEntry(package, $"Documents/1/Pages/_rels/{page.Number}.fpage.rels",
                    $"<Relationships xmlns=\"{RelationshipsNamespace}\">" +
                    string.Concat(pageFonts.Select((f, i) => $"<Relationship Id=\"F{i}\" Type=\"{RequiredResource}\" Target=\"{f}\"/>")) +
                    "</Relationships>");
                document.Append($"<PageContent Source=\"/{pagePart}\" Width=\"{Number(width)}\" Height=\"{Number(height)}\"/>");
            }

            document.Append("</FixedDocument>");
            WriteEntry(package, "Documents/1/FixedDocument.fdoc", document.ToString());
        }

        private static void WritePath(XmlWriter xml, UglyToad.PdfPig.Graphics.PdfPath path, double pageHeight, bool fill)
        {
            var data = new StringBuilder();
            string Point(PdfPoint p) => $"{Number(p.X * Scale)},{Number((pageHeight - p.Y) * Scale)}";

            foreach (var subpath in path)
            {
                foreach (var command in subpath.Commands)
                {
                    switch (command)
                    {
                        case PdfSubpath.Move move:
                            data.Append("M ").Append(Point(move.Location)).Append(' ');
                            break;
                        case PdfSubpath.Line line:
                            data.Append("L ").Append(Point(line.To)).Append(' ');
                            break;
                        case PdfSubpath.BezierCurve curve:
                            foreach (var segment in curve.ToLines(8))
                                data.Append("L ").Append(Point(segment.To)).Append(' ');
                            break;
                        case PdfSubpath.Close:
                            data.Append("Z ");
                            break;
                    }
                }
            }

            if (data.Length == 0)
                return;

            xml.WriteStartElement("Path", XpsNamespace);
            xml.WriteAttributeString("Data", data.ToString().Trim());
            if (fill)
            {
                xml.WriteAttributeString("Fill", Color(path.FillColor));
            }
            else
            {
                xml.WriteAttributeString("Stroke", Color(path.StrokeColor));
                xml.WriteAttributeString("StrokeThickness", Number(Math.Max(path.LineWidth, 0.1) * Scale));
            }
            xml.WriteEndElement();
        }

        private static string Color(IColor color)
        {
            if (color == null)
                return "#FF000000";
            var (r, g, b) = color.ToRGBValues();
            byte Byte(double v) => (byte)Math.Clamp(Math.Round(v * 255), 0, 255);
            return $"#FF{Byte(r):X2}{Byte(g):X2}{Byte(b):X2}";
        }

        private static string Number(double value) => value.ToString("0.###", CultureInfo.InvariantCulture);

        private static void WriteEntry(ZipArchive package, string name, string text)
        {
            var entry = package.CreateEntry(name);
            using var writer = new StreamWriter(entry.Open(), new UTF8Encoding(false));
            writer.Write(text);
        }
    }
}
