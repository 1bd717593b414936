/*
 * Institution department view with its faculty link id and the department name flattened in.
 */
namespace ValdaTor.Logic.DTO
{
    public class InstitutionDepartmentDTO
    {
        public long Id { get; set; }
        public long InstitutionFacultyId { get; set; }
        public long DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public bool Active { get; set; }
    }
}
