/*
 * Fields sent to create or update an on-property record: contact, description, location, schedule,
 * status and notification flags.
 */
using Common.DTOs.User;
using System;

namespace Common.DTOs.OnProperty
{
    public class OnPropertyCreateUpdateDTO
    {
        public string ContactName { get; set; }
        public string ContactNumber { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nested user object for whoever entered the record, kept alongside the entry time.
        /// </summary>
        public UserNameDto EnteredByNavigation { get; set; }
        public DateTime EnteredDateTime { get; set; }
        public int LocationId { get; set; }
        public bool Notified { get; set; }
        public int OnPropId { get; set; }
        public string PropertyName { get; set; }
        public DateTime? ScheduledDateTime { get; set; }
        /// <summary>
        /// The Slack channel and message timestamp are both kept as strings.
        /// </summary>
        public string SlackChannel { get; set; }
        public string SlackTimestamp { get; set; }
        public int? Status { get; set; }
        public bool UpdateNotified { get; set; }
    }
}
