using Common.DTOs.Account;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    /// <summary>
    /// An account as it is sent to be created or updated: the server's AccountCreateUpdateDto, with the management
    /// company as the screens hold it.
    /// </summary>
    public class AccountCreateUpdateModel : AccountCreateUpdateDto
    {
        [NotMapped]
        public bool IsNewPropertyMangement { get; set; }

        public new PropertyManagementNameModel PropertyManagement { get; set; }
    }
}
