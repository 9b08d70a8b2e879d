/*
 * TowOnSightMobileDto under a client-side name, adding nothing.
 */
using Common.DTOs.TowOnSight;

namespace Dispatch.Models
{
    public class TowOnSightModel : TowOnSightMobileDto
    {
    }
}
