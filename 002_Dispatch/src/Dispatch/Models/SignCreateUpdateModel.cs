/*
 * Holds the fields sent when creating or updating a sign entry, referencing the account, location
 * and users only by integer ids; assignee, completer and completion time are nullable.
 */
using System;

namespace Dispatch.Models
{
    public class SignCreateUpdateModel
    {
        public int AccountId { get; set; }
        public int? AssignedTo { get; set; }
        public int? CompletedBy { get; set; }
        public DateTime? CompletedDateTime { get; set; }
        public string Description { get; set; }
        public int EnteredBy { get; set; }
        public DateTime EnteredDateTime { get; set; }
        public int Id { get; set; }
        public int LocationId { get; set; }
    }
}
