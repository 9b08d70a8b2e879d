/*
 * Plain data holder linking one stored file path to a form id.
 */
namespace Common.DTOs.Form
{
    public class AttachmentDto
    {
        public int AttachmentId { get; set; }
        public int FormId { get; set; }
        public string Path { get; set; }
    }
}
