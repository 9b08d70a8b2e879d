/*
 * One text line from the reverse side of a pass, linked to it by pass id.
 */
namespace Common.DTOs.Passes
{
    public class PassReverseLineItemDto
    {
        public int PassReverseLineItemId { get; set; }    
        public int PassId { get; set; }
        public string LineText { get; set; }
    }
}
