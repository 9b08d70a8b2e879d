/*
 * Gives a buyer's id, name and mailing address parts, enough to label or address a buyer.
 */
namespace Dispatch.Models
{
    public class VehicleBuyerNameModel
    {
        public string BuyerAddress1 { get; set; }

        public string BuyerCity { get; set; }

        public int BuyerId { get; set; }

        public string BuyerName { get; set; }

        public string BuyerState { get; set; }

        public string BuyerZip { get; set; }
    }
}
