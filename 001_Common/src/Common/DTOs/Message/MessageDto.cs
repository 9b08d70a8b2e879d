/*
 * Plain data holder for one message: its id, text and entry date.
 */
using System;

namespace Common.DTOs.Message
{
    public class MessageDto
    {
        public DateTime DateEntered { get; set; }
        public int MessageId { get; set; }
        public string MessageText { get; set; }
    }
}
