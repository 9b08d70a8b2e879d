/*
 * Plain data holder pairing a date with a location id and shift number.
 */
namespace Dispatch.Models.Tow
{
    public class ShiftDateModel
    {
        public DateTime Date { get; set; }

        public int LocationId { get; set; }

        public int Shift { get; set; }
    }
}
