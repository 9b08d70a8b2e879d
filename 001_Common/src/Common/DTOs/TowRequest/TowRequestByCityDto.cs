/*
 * A city name paired with a count, one row of a grouped total.
 */
namespace Common.DTOs.TowRequest
{
    public class TowRequestByCityDto
    {
        public string City { get; set; }
        public int Count { get; set; }
    }
}
