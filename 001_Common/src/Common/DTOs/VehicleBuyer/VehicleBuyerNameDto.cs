/*
 * Carries a buyer's id, name and mailing address; every text field may be null.
 */
namespace Common.DTOs.VehicleBuyer;

public class VehicleBuyerNameDto
{
    public string? BuyerAddress1 { get; set; }
    public string? BuyerCity { get; set; }
    public int BuyerId { get; set; }
    public string? BuyerName { get; set; }
    public string? BuyerState { get; set; }
    public string? BuyerZip { get; set; }
}
