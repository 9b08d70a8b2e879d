/*
 * An account id, a date and a flag, sent together as one query.
 */
using System;

namespace Common.DTOs.ExtendedStay
{
    public class ExtendedStaysByAccountDto
    {
        public int AccountId { get; set; }
        public DateTime Date { get; set; }
        public bool ReadyOnly { get; set; }
    }
}
