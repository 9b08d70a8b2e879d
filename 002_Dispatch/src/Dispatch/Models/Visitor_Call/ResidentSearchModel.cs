/*
 * One resident search hit with account name, address, unit, name and id.
 */
namespace Dispatch.Models.Visitor_Call
{
    public class ResidentSearchModel
    {
        public string AccountName { get; set; }

        public string Address { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }
    }
}
