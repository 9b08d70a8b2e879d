/*
 * Short police department record: its name, phone and both fax numbers, with its location given
 * both as an id and as a nested name object.
 */
using Common.DTOs.Location;

namespace Common.DTOs.Police
{
    public class PoliceDepartmentNameDto
    {
        public string AlternateFax { get; set; }
        public string DeptFax { get; set; }
        public int DeptId { get; set; }
        public string DeptName { get; set; }
        public string DeptPhone { get; set; }
        public LocationNameDto Location { get; set; }
        public int LocationId { get; set; }
    }
}
