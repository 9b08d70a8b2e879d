// Stand-in for the QuestPDF package (not served here): text and its styling, written from the callers
// (Text("..").FontSize(11).Bold().Underline(), Text(t => { t.Span(".."); t.CurrentPageNumber(); t.TotalPages(); })).

using QuestPDF.Elements;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent
{
    /// <summary>Styles the text it was returned for.</summary>
    public class TextSpanDescriptor
    {
        internal TextSpanDescriptor(TextSpan span)
        {
            Span = span;
        }

        internal TextSpan Span { get; }

        public TextSpanDescriptor FontSize(float value)
        {
            Span.Style = Span.Style.FontSize(value);
            return this;
        }

        public TextSpanDescriptor Size(float value) => FontSize(value);

        public TextSpanDescriptor Bold()
        {
            Span.Style = Span.Style.WithBold(true);
            return this;
        }

        /// <summary>Semi-bold; drawn bold, the fonts at hand having no semi-bold face.</summary>
        public TextSpanDescriptor SemiBold() => Bold();

        public TextSpanDescriptor Italic()
        {
            Span.Style = Span.Style.WithItalic(true);
            return this;
        }

        public TextSpanDescriptor Underline()
        {
            Span.Style = Span.Style.WithUnderline(true);
            return this;
        }

        /// <summary>Puts <paramref name="style"/> over the span's style.</summary>
        public TextSpanDescriptor Style(TextStyle style)
        {
            if (style != null)
                Span.Style = style.Over(Span.Style);
            return this;
        }
    }

    /// <summary>Builds one block of text from spans and page numbers.</summary>
    public class TextDescriptor
    {
        internal TextDescriptor(TextElement text)
        {
            Text = text;
        }

        internal TextElement Text { get; }

        public TextSpanDescriptor Span(string text) => Add(SpanKind.Text, text);

        /// <summary>The number of the page the text is drawn on.</summary>
        public TextSpanDescriptor CurrentPageNumber() => Add(SpanKind.PageNumber, null);

        /// <summary>The number of pages of the document.</summary>
        public TextSpanDescriptor TotalPages() => Add(SpanKind.TotalPages, null);

        private TextSpanDescriptor Add(SpanKind kind, string text)
        {
            var span = new TextSpan { Kind = kind, Text = text };
            Text.Spans.Add(span);
            return new TextSpanDescriptor(span);
        }
    }
}
