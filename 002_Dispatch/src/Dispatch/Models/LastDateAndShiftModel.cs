/*
 * Holds a date and a shift number; if unset, they are DateTime.MinValue and 0.
 */
using System;

namespace Dispatch.Models
{
    public class LastDateAndShiftModel
    {
        public DateTime Date { get; set; }
        public int Shift { get; set; }
    }
}
