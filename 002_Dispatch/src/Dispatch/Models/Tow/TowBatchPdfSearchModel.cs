/*
 * Search criteria of a start-to-end date range plus location ids; Locations starts null.
 */
namespace Dispatch.Models.Tow
{
    public class TowBatchPdfSearchModel
    {
        public DateTime EndDate { get; set; }
        public List<int> Locations { get; set; }
        public DateTime StartDate { get; set; }
    }
}
