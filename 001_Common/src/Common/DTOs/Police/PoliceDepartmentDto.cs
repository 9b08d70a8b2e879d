/*
 * Full contact record for one police department: address parts, a contact person's name and title,
 * and phone, fax and alternate fax numbers, tied to one location.
 */
namespace Common.DTOs.Police
{
    public class PoliceDepartmentDto
    {
        public string AlternateFax { get; set; }
        public string DeptAddress1 { get; set; }
        public string DeptAddress2 { get; set; }
        public string DeptCity { get; set; }
        public string DeptContactFirstName { get; set; }
        public string DeptContactLastName { get; set; }
        public string DeptContactTitle { get; set; }
        public string DeptFax { get; set; }
        public int DeptId { get; set; }
        public string DeptName { get; set; }
        public string DeptPhone { get; set; }
        public string DeptState { get; set; }
        public string DeptZip { get; set; }
        /// <summary>
        /// A plain location id, with no nested location object here.
        /// </summary>
        public int LocationId { get; set; }
    }
}
