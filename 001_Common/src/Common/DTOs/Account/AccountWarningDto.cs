/*
 * One warning on an account with an optional time window, plus two NotMapped display strings built
 * from that window.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.Account
{
    public class AccountWarningDto
    {
        public int AccountId { get; set; }
        public int AccountWarningId { get; set; }
        public string Description { get; set; }
        public DateTime? EndDateTime { get; set; }
        /// <summary>
        /// With a start set, a null end reads "UFN"; with no start, a null end reads as empty. A
        /// set end always formats as MM/dd/yy hh:mm tt.
        /// </summary>
        [NotMapped]
        public string EndDateTimeString => StartDateTime.HasValue 
            ? EndDateTime == null ? "UFN" : EndDateTime.Value.ToString("MM/dd/yy hh:mm tt") 
            : EndDateTime == null ? string.Empty : EndDateTime.Value.ToString("MM/dd/yy hh:mm tt");

        public DateTime? StartDateTime { get; set; }
        /// <summary>
        /// With no start, this shows "Until" when an end exists, so the pair reads "Until" followed
        /// by the end. It is empty when neither value exists.
        /// </summary>
        [NotMapped]
        public string StartDateTimeString => StartDateTime == null ? EndDateTime == null ? string.Empty : "Until" : StartDateTime.Value.ToString("MM/dd/yy hh:mm tt");
    }
}
