/*
 * Describes one action on one record (Entity plus EntityId), with the location and user ids it
 * concerns, a message and a notification flag.
 */
using System.Collections.Generic;

namespace Common.Classes;

public class ClientEvent
{
    public ActionType Action { get; set; }
    public Entity Entity { get; set; }
    public int EntityId { get; set; }
    public List<int> Locations { get; set; }
    public string Message { get; set; }

    /// <summary>
    /// Nullable, so "not given" stays distinct from SecondaryActionType.None.
    /// </summary>
    public SecondaryActionType? SecondaryAction { get; set; }

    public bool ShowNotification { get; set; }
    public List<int> UserIds { get; set; }
}
