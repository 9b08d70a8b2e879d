/*
 * A yard belonging to a location: id, name, and a postal address in two lines plus city, state and
 * zip.
 */
namespace Dispatch.Models
{
    public class TowYardModel
    {
        public int LocationId { get; set; }
        public string YardAddress1 { get; set; }
        public string YardAddress2 { get; set; }
        public string YardCity { get; set; }
        public int YardId { get; set; }
        public string YardName { get; set; }
        public string YardState { get; set; }
        public string YardZip { get; set; }
    }
}
