/*
 * Pairs a display name with an integer value for one tow request status.
 */
namespace Dispatch.ViewModels.TowRequest
{
    public class TowRequestStatusItem
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }
}
