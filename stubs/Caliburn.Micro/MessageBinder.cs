// Stand-in for Caliburn.Micro (not served here): the special values ("$name") that an action's parameters may name,
// each read from the context of the action's event.
namespace Caliburn.Micro
{
    public static class MessageBinder
    {
        public static readonly Dictionary<string, Func<ActionExecutionContext, object>> SpecialValues = new();
    }

    public class ActionExecutionContext
    {
        public EventArgs EventArgs { get; set; }
    }
}
