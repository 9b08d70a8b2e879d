/*
 * Plain note record linking a tow request and its note id to the entering dispatcher's id and
 * name.
 */
namespace Dispatch.Models.Tow_Request
{
    public class TowRequestNoteModel
    {
        public int DispatcherId { get; set; }

        public string DispatcherName { get; set; }

        public DateTime EnteredDateTime { get; set; }

        public string Note { get; set; }

        public int TowRequestId { get; set; }

        public int TowRequestNoteId { get; set; }
    }
}
