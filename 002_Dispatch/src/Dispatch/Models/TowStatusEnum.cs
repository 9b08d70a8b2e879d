/*
 * Tow outcome codes numbered 1 to 6, so default 0 matches no member.
 */
namespace Dispatch.Models
{
    public enum TowStatusEnum
    {
        Owner = 1,
        Junked = 2,
        BilledToAccount = 3,
        NoCharge = 4,
        Surrendered = 5,
        Void = 6
    }
}
