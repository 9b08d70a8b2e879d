// Stand-in for the QuestPDF package (not served here): text style, written from the callers
// (TextStyle.Default.Size(10), DefaultTextStyle(t => t.FontSize(10))).

namespace QuestPDF.Infrastructure
{
    /// <summary>An immutable text style; each setter returns a new style. Unset values come from the enclosing style.</summary>
    public class TextStyle
    {
        internal float? FontSizeValue { get; private init; }
        internal bool? IsBold { get; private init; }
        internal bool? IsItalic { get; private init; }
        internal bool? IsUnderline { get; private init; }

        public static TextStyle Default => new TextStyle();

        public TextStyle Size(float value) => FontSize(value);

        public TextStyle FontSize(float value) => new TextStyle
        {
            FontSizeValue = value,
            IsBold = IsBold,
            IsItalic = IsItalic,
            IsUnderline = IsUnderline
        };

        internal TextStyle WithBold(bool value) => new TextStyle { FontSizeValue = FontSizeValue, IsBold = value, IsItalic = IsItalic, IsUnderline = IsUnderline };

        internal TextStyle WithItalic(bool value) => new TextStyle { FontSizeValue = FontSizeValue, IsBold = IsBold, IsItalic = value, IsUnderline = IsUnderline };

        internal TextStyle WithUnderline(bool value) => new TextStyle { FontSizeValue = FontSizeValue, IsBold = IsBold, IsItalic = IsItalic, IsUnderline = value };

        /// <summary>This style over <paramref name="parent"/>: values set here win, the rest come from the parent.</summary>
        internal TextStyle Over(TextStyle parent)
        {
            if (parent == null) return this;
            return new TextStyle
            {
                FontSizeValue = FontSizeValue ?? parent.FontSizeValue,
                IsBold = IsBold ?? parent.IsBold,
                IsItalic = IsItalic ?? parent.IsItalic,
                IsUnderline = IsUnderline ?? parent.IsUnderline
            };
        }
    }
}
