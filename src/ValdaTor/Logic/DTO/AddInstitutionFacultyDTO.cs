namespace ValdaTor.Logic.DTO
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class AddInstitutionFacultyDTO
    {
        public Guid InstitutionId { get; set; }
        [Required]
        public List<long> FacultyIds { get; set; }
    }
}
