namespace Dispatch.Models.Vehicle_Processing
{
    /// <summary>
    /// Pairs one tow id with one location id for batch status updates.
    /// </summary>
    public class TowLocation
    {
        public int LocationId { get; set; }
        public int TowId { get; set; }
    }
}
