/*
 * TowYardNameDto under a client-side name, with nothing added.
 */
using Common.DTOs.TowYard;

namespace Dispatch.Models
{
    public class TowYardNameModel : TowYardNameDto
    {
    }
}
