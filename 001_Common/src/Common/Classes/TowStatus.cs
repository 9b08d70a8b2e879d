/*
 * Names the states a tow record can be in, each stored as an integer value.
 */
namespace Common.Classes;

public enum TowStatus
{
    Active = 0,
    Void = 6,
    /// <summary>
    /// Voided is a second name for 6, so Void and Voided compare equal.
    /// </summary>
    Voided = Void,
    /// <summary>
    /// Numbering continues from the alias: ActiveCall is 7, AtAuction 8, and so on up to Valuation
    /// at 23; the values 1 to 5 have no name.
    /// </summary>
    ActiveCall,
    AtAuction,
    Completed,
    Created,
    Deleted,
    Dispatched,
    Impounded,
    InAuction,
    InYard,
    Note,
    Redeemed,
    Scrapped,
    SoldRedispatch,
    Storage,
    Surplus,
    Unclaimed,
    Valuation
}
