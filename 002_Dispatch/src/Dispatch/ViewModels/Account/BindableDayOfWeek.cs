/*
 * Holds a name paired with an integer value, both settable.
 */
namespace Dispatch.ViewModels.Account
{
    public class BindableDayOfWeek
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }
}
