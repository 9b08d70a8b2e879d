/*
 * One note on a tow-on-sight record, with its entry time and the dispatcher who entered it.
 */
using Common.DTOs.User;
using System;

namespace Common.DTOs.TowOnSightNote
{
    public class TowOnSightNoteDto
    {
        /// <summary>
        /// Virtual, so a subclass or proxy can override it.
        /// </summary>
        public virtual UserNameDto Dispatcher { get; set; }
        public DateTime EnteredDateTime { get; set; }
        public string Note { get; set; }
        public int TowOnSightId { get; set; }
        public int TowOnSightNoteId { get; set; }
    }
}
