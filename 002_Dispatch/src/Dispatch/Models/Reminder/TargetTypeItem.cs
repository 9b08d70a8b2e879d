namespace Dispatch.Models.Reminder
{
    /// <summary>
    /// A TargetType as a recurring task's target list shows it.
    /// </summary>
    public class TargetTypeItem
    {
        public string DisplayName { get; set; }
        public string Name { get; set; }
        public int Value { get; set; }
    }
}
