/*
 * One logged call, with when it came in, the phone number, the spot and the vehicle involved.
 */
namespace Common.DTOs.Visitor;

public class CallDetailDto
{
    public DateTime DateCalled { get; set; }
    public int Id { get; set; }
    public string? PhoneNumber { get; set; }
    public string? Spot { get; set; }
    public VehicleDetailDto? Vehicle { get; set; }
}
