/*
 * Read-side view of a sign entry, carrying the account and location name objects next to their
 * ids, with a completion time that may be null.
 */
using Common.DTOs.Account;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    public class SignModel
    {
        public AccountNameDto Account { get; set; }
        public int AccountId { get; set; }
        public DateTime? CompletedDateTime { get; set; }
        public string Description { get; set; }
        public DateTime EnteredDateTime { get; set; }
        public int Id { get; set; }
        public LocationNameModel Location { get; set; }
        public int LocationId { get; set; }
    }
}
