namespace ValdaTor.Logic.DTO
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class AddInstitutionDepartmentDTO
    {
        public long InstitutionFacultyId { get; set; }
        [Required]
        public List<long> DepartmentIds { get; set; }
    }
}
