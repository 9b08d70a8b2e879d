// Stand-in for the QuestPDF package (not served here): document metadata and settings, written from the callers
// (the reports' GetMetadata, PassViewModel's Settings.License = LicenseType.Community).

namespace QuestPDF.Infrastructure
{
    /// <summary>Metadata a report returns from its GetMetadata.</summary>
    public class DocumentMetadata
    {
        /// <summary>How many layout passes may run before the layout is given up as endless (kept; this layout always ends).</summary>
        public int DocumentLayoutExceptionThreshold { get; set; }
    }

    public enum LicenseType
    {
        Community
    }

    /// <summary>Library-wide settings.</summary>
    public static class Settings
    {
        public static LicenseType? License { get; set; }
    }
}
