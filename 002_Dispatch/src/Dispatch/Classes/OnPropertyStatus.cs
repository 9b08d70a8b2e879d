/*
 * Four status values numbered 0 to 3; Open is 0, so an unassigned value reads as Open.
 */
namespace Dispatch.Classes
{
    public enum OnPropertyStatus
    {
        Open,
        Cancelled,
        Completed,
        NoneMoved
    }
}
