/*
 * Nested enum classifying an attachment; Image is 0, so an unset value reads as Image.
 */
namespace Dispatch.Classes
{
    public static class FileAttachment
    {
        public enum Type
        {
            Image,
            Other,
            Unknown
        }
    }
}
