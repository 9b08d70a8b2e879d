/*
 * Plain data holder pairing a location and an account with a locator number, an address and an
 * inactive flag.
 */
namespace Common.DTOs.ELocate
{
    public class ELocateDto
    {
        public int AccountId { get; set; }
        public string Address { get; set; }
        public int ELocatorId { get; set; }
        public string ELocatorNumber { get; set; }
        public bool Inactive { get; set; }
        public int LocationId { get; set; }
    }
}
