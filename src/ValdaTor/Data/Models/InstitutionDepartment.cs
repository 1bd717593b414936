/*
 * Places a global department under one institution's faculty, which forms the
 * faculty-to-department hierarchy.
 */
namespace ValdaTor.Data.Models
{
    public class InstitutionDepartment : Entity
    {
        public long InstitutionFacultyId { get; set; }
        public InstitutionFaculty InstitutionFaculty { get; set; }
        public long DepartmentId { get; set; }
        public Department Department { get; set; }
    }
}
