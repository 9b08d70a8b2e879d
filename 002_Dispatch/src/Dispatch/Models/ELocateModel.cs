/*
 * ELocateDto under a client-side name; it adds no members.
 */
using Common.DTOs.ELocate;

namespace Dispatch.Models
{
    public class ELocateModel : ELocateDto
    {
    }
}
