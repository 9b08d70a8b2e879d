namespace Dispatch.Models.User_Location
{
    public class SetUserLocationsModel
    {
        /// <summary>
        /// No initializer, so LocationIds is null until assigned; nothing here removes duplicates.
        /// </summary>
        public List<int> LocationIds { get; set; }
        public int UserId { get; set; }
    }
}
