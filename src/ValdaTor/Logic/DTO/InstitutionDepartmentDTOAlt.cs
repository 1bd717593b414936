/*
 * Minimal pair of id and department name.
 */
namespace ValdaTor.Logic.DTO
{
    public class InstitutionDepartmentDTOAlt
    {
        public long Id { get; set; }
        public string DepartmentName { get; set; }
    }
}
