/*
 * Pairs a city's numeric id with its name.
 */
namespace Dispatch.Models
{
    public class CityModel
    {
        public int CityId { get; set; }
        public string CityName { get; set; }
    }
}
