/*
 * A template's name and id, with flags for which of the four text lines and which of the upper and
 * lower images it has.
 */
namespace Common.DTOs.Passes
{
    public class PassTemplateDto
    {
        public bool HasLine1 { get; set; }
        public bool HasLine2 { get; set; }
        public bool HasLine3 { get; set; }
        public bool HasLine4 { get; set; }
        public bool HasLowerImage { get; set; }
        public bool HasUpperImage { get; set; }
        public string Name { get; set; }
        public int TemplateId { get; set; }
    }
}
