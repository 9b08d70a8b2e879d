/*
 * Plain data holder for one logged email: its id, send time, subject and body, with the recipients
 * and the attachments each held as a single string.
 */
using System;

namespace Common.DTOs.EmailLog
{
    public class EmailLogDto
    {
        public string Attachments { get; set; }
        public string Body { get; set; }
        public DateTime DateSent { get; set; }
        public string Dispatcher { get; set; }
        public string EmailAddresses { get; set; }
        public int EmailLogId { get; set; }
        public string Subject { get; set; }
    }
}
