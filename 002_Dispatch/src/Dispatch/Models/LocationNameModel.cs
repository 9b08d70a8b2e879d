/*
 * A location name with an unmapped IsSelected flag whose changes are raised, so checklists can
 * bind it.
 */
using Common.DTOs.Location;
using PropertyChanged;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    [AddINotifyPropertyChangedInterface]
    public class LocationNameModel : LocationNameDto
    {
        [NotMapped]
        public bool IsSelected { get; set; }
    }
}
