/*
 * ELocateDto again, for the search form, with no members of its own.
 */
using Common.DTOs.ELocate;

namespace Dispatch.Models
{
    public class ELocateSearchModel : ELocateDto
    {
    }
}
