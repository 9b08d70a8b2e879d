namespace Dispatch.Models.Vehicle_Processing
{
    public class UpdateProcessingStatusManyModel
    {
        public List<TowLocation> Tows { get; set; }
        /// <summary>
        /// One status value shared by every entry in Tows.
        /// </summary>
        public int VehicleProcessingStatus { get; set; }
    }
}
