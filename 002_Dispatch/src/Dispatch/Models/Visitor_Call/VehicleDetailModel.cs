
/*
 * Vehicle details with its resident and a call count; IsEligible starts true until it is
 * explicitly set to false.
 */
namespace Dispatch.Models.Visitor_Call
{
    public class VehicleDetailModel
    {
        public int CallsInPeriod { get; set; }
        public string Color { get; set; }
        public int Id { get; set; }
        public bool IsEligible { get; set; } = true;
        public string Make { get; set; }
        public string Model { get; set; }
        public string Plate { get; set; }
        public ResidentCallModel Resident { get; set; }
    }
}
