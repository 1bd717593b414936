namespace ValdaTor.Logic.DTO
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class AddInstitutionProgrammeDTO
    {
        public Guid InstitutionId { get; set; }
        [Required]
        public List<long> ProgrammeIds { get; set; }
    }
}
