/*
 * EmailAddressDto under a client-side name; it adds nothing.
 */
using Common.DTOs.EmailAddress;

namespace Dispatch.Models
{
    public class EmailAddressModel : EmailAddressDto
    {
    }
}
