/*
 * Plain vehicle descriptor with id, plate, make, model and color, and no change notification.
 */
namespace Dispatch.Models.Tow_On_Sight
{
    public class TowOnSightVehicleModel
    {
        public string Color { get; set; }

        public int Id { get; set; }

        public string Make { get; set; }

        public string Model { get; set; }

        public string Plate { get; set; }
    }
}
