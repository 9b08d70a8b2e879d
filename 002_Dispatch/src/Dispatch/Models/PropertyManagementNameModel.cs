/*
 * A lighter property-management record for picking from lists, with its location attached; the
 * PropertyChanged attribute makes each setter raise change notifications.
 */
using PropertyChanged;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    [AddINotifyPropertyChangedInterface]
    public class PropertyManagementNameModel
    {
        /// <summary>
        /// Selection state for the view only; NotMapped keeps it out of the database mapping.
        /// </summary>
        [NotMapped]
        public bool IsSelected { get; set; }
        public LocationNameModel Location { get; set; }
        public int LocationId { get; set; }
        public int ManagementId { get; set; }
        public string PropertyAddress1 { get; set; }
        public string PropertyCity { get; set; }
        public string PropertyCompany { get; set; }
        public string PropertyContactFirstName { get; set; }
        public string PropertyContactLastName { get; set; }
    }
}
