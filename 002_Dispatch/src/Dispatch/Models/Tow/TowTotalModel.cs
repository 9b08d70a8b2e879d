/*
 * Per-driver tow counts split into heavy, medium and light, with Total set independently.
 */
namespace Dispatch.Models.Tow
{
    public class TowTotalModel
    {
        public int DriverId { get; set; }

        public string DriverName { get; set; }

        public int Heavy { get; set; }

        public int Light { get; set; }

        public int Medium { get; set; }

        public int Total { get; set; }
    }
}
