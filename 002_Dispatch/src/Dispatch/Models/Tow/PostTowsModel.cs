/*
 * Carries a post date, shift number and tow id list; TowIds starts empty.
 */
namespace Dispatch.Models.Tow
{
    public class PostTowsModel
    {
        public DateTime PostDate { get; set; }
        public int PostShift { get; set; }
        public List<int> TowIds { get; set; } = new List<int>();
    }
}
