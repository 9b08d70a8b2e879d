/*
 * A do-not-tow list row with its account, comments, vehicle color and VIN added; the attribute
 * weaves property-change notification for binding.
 */
using Common.DTOs.Account;
using Common.DTOs.DoNotTow;
using PropertyChanged;

namespace Dispatch.Models
{
    [AddINotifyPropertyChangedInterface]
    public class DoNotTowModel : DoNotTowListDto
    {
        public AccountNameDto Account { get; set; }
        public string Comments { get; set; }
        public string VehicleColor { get; set; }
        public string Vin { get; set; }
    }
}
